/*
 * Draws one cell of the skin list and forwards clicks on it to the open SkinDialog.
 * RefreshSkinItem binds the cell to a skin id and sets its lock, price, icon and in-use mark from
 * SkinTemplate and GameData. RefreshSelectStatus later redraws the highlight and ownership state
 * against that stored id, so it depends on RefreshSkinItem having run first.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkinItem : MonoBehaviour
{
    public Text textPrice;

    public Image imageSkin;

    public GameObject goLock;

    public GameObject goTouch;

    public GameObject goUsing;

    public GameObject priceNode;

    /// <summary>
    /// Holds the skin id set by RefreshSkinItem; it is 0 until that runs.
    /// </summary>
    private int mId;
    // sprite 从 resources 读取
    public void RefreshSkinItem(int id)
    {
        mId = id;
        SkinTemplate skinTemplate = SkinTemplate.Tem(new object[]{id});
        // mId is stored before this check, so a cell with an unknown id still reports that id when
        // clicked, while its visuals keep whatever they showed before.
        if (skinTemplate == null)
        {
            return;
        }
        bool isOwned = GameData.GetIsOwnedSkin(id);
        this.goLock.SetActive(!isOwned);
        priceNode.SetActive(!isOwned);
        if (!isOwned)
        {
            this.textPrice.text = skinTemplate.SkinPrice;
            // Red means the price is above the current gold; equal gold counts as affordable.
            if (GameData.GetGoldCount() >= int.Parse(skinTemplate.SkinPrice))
            {
                this.textPrice.color = Color.black;
            }
            else
            {
                this.textPrice.color = Color.red;
            }
        }
        this.imageSkin.sprite = Resources.Load<Sprite>("UI/SkinIcon/" + skinTemplate.SkinPath);
        bool isSkinUsing = GameData.GetCurrentSkinId() == id;
        this.goUsing.SetActive(isSkinUsing);
    }

    public void RefreshSelectStatus(int id)
    {
        // goTouch marks the cell selected in the dialog, and goUsing marks the skin equipped in
        // GameData; both can be on for the same cell.
        bool isCurrentSkin = mId == id;
        this.goTouch.SetActive(isCurrentSkin);
        this.goUsing.SetActive(GameData.GetCurrentSkinId() == mId);
        this.priceNode.SetActive(!GameData.GetIsOwnedSkin(mId));
        this.goLock.SetActive(!GameData.GetIsOwnedSkin(mId));
        if (!GameData.GetIsOwnedSkin(mId))
        {
            // The price is re-read and recoloured here so that a gold change since RefreshSkinItem
            // shows up on the next selection.
            SkinTemplate temp = SkinTemplate.Tem(new object[]{mId});
            this.textPrice.text = temp.SkinPrice;
            if (GameData.GetGoldCount() >= int.Parse(temp.SkinPrice))
            {
                this.textPrice.color = Color.black;
            }
            else
            {
                this.textPrice.color = Color.red;
            }
        }
    }

    #region event

    public void OnClickItem()
    {
        // Clicks do nothing unless a SkinDialog has set Instance.
        if (null != SkinDialog.Instance)
        {
            SkinDialog.Instance.RefreshSelect(mId);
        }
    }

    #endregion
}
