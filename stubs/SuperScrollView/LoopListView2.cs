// Stands in for SuperScrollView's LoopListView2 component: a plain top-to-bottom list that builds
// every item at once through the game's callback and keeps them all shown. Item prefabs are the
// engine's placeholders, loaded by the name the game asks for.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SuperScrollView
{
    public class LoopListView2 : MonoBehaviour
    {
        private readonly List<ItemPrefabConfData> mItemPrefabDataList = new List<ItemPrefabConfData>();
        private readonly List<LoopListViewItem2> shownItems = new List<LoopListViewItem2>();
        private readonly List<float> itemOffsets = new List<float>();
        private int itemTotalCount;

        public int ShownItemCount
        {
            get { return shownItems.Count; }
        }

        /// <summary>
        /// Builds items 0..itemTotalCount-1 through onGetItemByIndex and stacks them down the
        /// content; an index for which the callback gives null is left out.
        /// </summary>
        public void InitListView(int itemTotalCount, Func<LoopListView2, int, LoopListViewItem2> onGetItemByIndex)
        {
            this.itemTotalCount = itemTotalCount;
            shownItems.Clear();
            itemOffsets.Clear();
            float offset = 0f;
            for (int i = 0; i < itemTotalCount; i++)
            {
                itemOffsets.Add(offset);
                LoopListViewItem2 item = onGetItemByIndex(this, i);
                if (item == null)
                {
                    continue;
                }
                shownItems.Add(item);
                RectTransform rect = item.transform as RectTransform;
                if (rect != null)
                {
                    rect.anchoredPosition = new Vector2(rect.anchoredPosition.x, -offset);
                    offset += rect.rect.height;
                }
            }
        }

        /// <summary>
        /// A new item under the content, cloned from the item prefab named itemPrefabName: a
        /// placeholder that carries the game's component of that name when there is one.
        /// </summary>
        public LoopListViewItem2 NewListViewItem(string itemPrefabName)
        {
            GameObject go = Instantiate(PrefabConf(itemPrefabName).mItemPrefab, Content(), false);
            go.SetActive(true);
            LoopListViewItem2 item = go.GetComponent<LoopListViewItem2>();
            if (item == null)
            {
                item = go.AddComponent<LoopListViewItem2>();
            }
            return item;
        }

        public LoopListViewItem2 GetShownItemByIndex(int index)
        {
            if (index < 0 || index >= shownItems.Count)
            {
                return null;
            }
            return shownItems[index];
        }

        /// <summary>
        /// Scrolls the content so that item itemIndex stands offset below its top; an index outside
        /// the list is ignored.
        /// </summary>
        public void MovePanelToItemIndex(int itemIndex, float offset)
        {
            if (itemIndex < 0 || itemIndex >= itemTotalCount)
            {
                return;
            }
            RectTransform content = Content() as RectTransform;
            if (content != null)
            {
                content.anchoredPosition = new Vector2(content.anchoredPosition.x, itemOffsets[itemIndex] - offset);
            }
        }

        private ItemPrefabConfData PrefabConf(string itemPrefabName)
        {
            foreach (ItemPrefabConfData conf in mItemPrefabDataList)
            {
                if (conf.mItemPrefab.name == itemPrefabName)
                {
                    return conf;
                }
            }
            ItemPrefabConfData created = new ItemPrefabConfData();
            created.mItemPrefab = Resources.Load<GameObject>(itemPrefabName);
            mItemPrefabDataList.Add(created);
            return created;
        }

        private Transform Content()
        {
            Transform content = transform.Find("Viewport/Content");
            return content != null ? content : transform;
        }
    }
}
