/*
 * Serializable per-prefab scroll-item settings: prefab, padding, initial instance count and start
 * offset.
 */
namespace SuperScrollView
{
    using UnityEngine;
    using UnityEngine.Events;

    [System.Serializable]
    public class ItemPrefabConfData
    {
        public GameObject mItemPrefab;
        public float mPadding;
        public int mInitCreateCount = 0;
        public float mStartPosOffset = 0;
    }
}
