/*
 * Receives a scroll cell index, renames the cell after it, and binds its SkinItem to skin id index
 * plus one.
 */
using UnityEngine;




public class SkinPanelScrollIndexCallback : MonoBehaviour
{
    #region event

    private void ScrollCellIndex(int index)
    {
        this.gameObject.name = "Skin " + (index + 1);
        SkinItem skinItem = this.gameObject.GetComponent<SkinItem>();
        if (null != skinItem)
        {
            skinItem.RefreshSkinItem(index+1);
        }
    }

    #endregion
}
