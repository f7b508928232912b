/*
 * Runs the skin selection dialog, which holds a scrollable list of SkinItem cells, a two-sided
 * preview of the selected skin, a gold counter, and buttons to choose, buy or open the shop.
 * SuperAwake caches child objects by path and subscribes to gold updates. OnBeginShow gives each
 * list cell its 1-based id and then selects the skin currently in use. RefreshSelect is the
 * central step: it records currentSelectId, asks every cell to redraw its highlight, and sets the
 * price tip, the three buttons and both preview sprites from the SkinTemplate for that id.
 * OnClickUse and OnClickBuy change GameData and then call RefreshSelect again, so the view follows
 * the saved state.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

public class SkinDialog : DialogBase
{
    private SkinPanelLastUI _lastUi;

    private GameObject _top;
    private GameObject _center;

    private RectTransform _loopScrollViewRectTrans;
    private GameObject _scrollView;

    public static SkinDialog Instance { get; private set; }
    /// <summary>
    /// When this is true, OnClickGoBack ignores the click, so the dialog cannot be closed from that
    /// button.
    /// </summary>
    private bool _isLock;

    private Text textGold;
    private Text textPrice;
    private SpriteRenderer leftSkin;
    private SpriteRenderer rightSkin;
    private GameObject chooseButton;
    private GameObject currentButton;
    private GameObject buyButton;
    private Text buyButtonText;
    private GameObject tips;

    /// <summary>
    /// Buy button tint when the gold covers the price; the grey below is used when it does not.
    /// </summary>
    private readonly Color EnoughMoneyToUnlockColor = new Color(20.00f / 255.0f, 173.0f / 255.0f, 112.0f / 255.0f);
    private readonly Color NotEnoughMoneyToUnlockColor = new Color(171.0f / 255.0f, 171.0f / 255.0f, 171.0f / 255.0f);
    /// <summary>
    /// Id of the skin shown in the preview; the use and buy handlers act on this id. Ids start at
    /// 1, matching child index plus one in OnBeginShow.
    /// </summary>
    private int currentSelectId;
    private Animator goldAnimator;
    private SkeletonAnimator fingerSkeletonAnimator;

    protected override void SuperAwake()
    {
        base.SuperAwake();
        Instance = this;

        _top = transform.Find("Top").gameObject;
        _center = transform.Find("content").gameObject;

        textGold = transform.Find("Top/Gold/TextGold").GetComponent<Text>();
        goldAnimator = transform.Find("Top/Gold").GetComponent<Animator>();
        // The animator is stopped and disabled so its Gold state plays only once OnClickBuy
        // enables it for lack of gold.
        goldAnimator.StopPlayback();
        goldAnimator.enabled = false;
        // The gold counter is visible only when GameData reports the life or gold version.
        goldAnimator.gameObject.SetActive(GameData.IsLifeVersion() || GameData.IsGoldVersion());
        textPrice = transform.Find("content/SkinRoot/Tips/textGoldRequired").GetComponent<Text>();
        leftSkin = transform.Find("content/SkinRoot/Skin/xian/SkeletonUtility-Root/root/all/l/L_Sprite").GetComponent<SpriteRenderer>();
        rightSkin = transform.Find("content/SkinRoot/Skin/xian/SkeletonUtility-Root/root/all/r/R_Sprite").GetComponent<SpriteRenderer>();
        chooseButton = transform.Find("content/SkinRoot/chooseButton").gameObject;
        currentButton = transform.Find("content/SkinRoot/currentButton").gameObject;
        buyButton = transform.Find("content/SkinRoot/buyButton").gameObject;
        buyButtonText = transform.Find("content/SkinRoot/buyButton/buyButtonText").GetComponent<Text>();
        tips = transform.Find("content/SkinRoot/Tips").gameObject;
        fingerSkeletonAnimator=transform.Find("content/SkinRoot/Skin/xian").GetComponent<SkeletonAnimator>();
        // RefreshGold must run after textGold is found, since it dereferences it. RefreshSelect
        // waits for OnBeginShow, where the items get their ids.
        RefreshGold();

        _scrollView = transform.Find("content/Scroll View").gameObject;
        _loopScrollViewRectTrans = _scrollView.GetComponent<RectTransform>();
        // A gold change only rewrites the counter; price colours and the buy tint update on the
        // next RefreshSelect.
        GameData.OnGoldCountUpdate += OnGoldCountUpdate;

        DoUIAdaption();
    }

    private void DoUIAdaption()
    {
        if (Common.IsIphoneXSeries())
        {
            RectTransform topRectTrans = this._top.GetComponent<RectTransform>();
            Vector3 topRawPos = topRectTrans.anchoredPosition3D;
            // This adds -80 to the prefab position, whereas ShopDialog sets an absolute position.
            topRectTrans.anchoredPosition3D = topRawPos + new Vector3(0.0f, -80.0f, 0.0f);

            RectTransform centerRectTrans = this._center.GetComponent<RectTransform>();
            Vector3 centerRawPos = centerRectTrans.anchoredPosition3D;
            centerRectTrans.anchoredPosition3D = centerRawPos + new Vector3(0.0f, -80.0f, 0.0f);
        }
    }

    #region static function

    public static void ShowDialog()
    {
        GameObject loadObj = Resources.Load("UI/Prefab/SkinDialog") as GameObject;
        GameObject go = Instantiate(loadObj);
        if (null != go)
        {
            // Local scale and position are reset after reparenting under the first object named
            // Canvas.
            go.transform.SetParent(GameObject.Find("Canvas").transform);
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;

            SkinDialog skinDialog=go.GetComponent<SkinDialog>();
            if(null!=skinDialog){
                skinDialog.Show(null, DialogBase.DialogPopupMode.ShowOnlyWithMove);
            }
        }
    }
    #endregion

    private void OnGoldCountUpdate(int count)
    {
        RefreshGold();
    }
    private void OnDestroy()
    {
        GameData.OnGoldCountUpdate -= OnGoldCountUpdate;
    }
    protected override void OnBeginShow()
    {
        base.OnBeginShow();
        RefreshGold();
        // These are reset on every show, so an animation started by an unaffordable purchase does
        // not carry into the next opening.
        goldAnimator.StopPlayback();
        goldAnimator.enabled = false;
        Transform container = this._scrollView.transform.Find("Content");
        if (null != container)
        {
            for (int i = 0; i < container.childCount; i++)
            {
                SkinItem skinItem = container.GetChild(i).GetComponent<SkinItem>();
                if (null != skinItem)
                {
                    // Cell ids start at 1, so child 0 is skin 1. A child without a SkinItem is
                    // skipped but still uses up its index, so later ids stay tied to child
                    // position.
                    skinItem.RefreshSkinItem(i+1);
                }
            }
        }
        // This must run after the loop, since each cell's RefreshSelectStatus compares against the
        // id the loop just stored.
        RefreshSelect(GameData.GetCurrentSkinId());
    }
    public void SetLastUI(SkinPanelLastUI lastUi)
    {
        this._lastUi = lastUi;
    }
    public void SetLockUI(bool isLock)
    {
        this._isLock = isLock;
    }

    private void RefreshGold()
    {
        textGold.text = GameData.GetGoldCount().ToString();
    }
    public int GetCurrentSelectId()
    {
        return currentSelectId;
    }
    public void RefreshSelect(int id)
    {
        // The nested null checks skip the preview animation when any link of the Spine animator
        // chain is missing; otherwise "aniStart" replays on every selection.
        if (null != fingerSkeletonAnimator)
        {
            if (null != fingerSkeletonAnimator.Translator)
            {
                if (null != fingerSkeletonAnimator.Translator.Animator)
                {
                    fingerSkeletonAnimator.Translator.Animator.Play("aniStart");
                }
            }
        }
        currentSelectId=id;
        Transform container=_scrollView.transform.Find("Content");
        if(null!=container){
            for(int i=0;i<container.childCount;i++){
                SkinItem skinItem=container.GetChild(i).GetComponent<SkinItem>();
                if(null!=skinItem){
                    skinItem.RefreshSelectStatus(id);
                }
            }
        }
        // An id without a template stops here, after the cells' highlights are already updated,
        // leaving the buttons and preview as they were.
        SkinTemplate skinTemplate = SkinTemplate.Tem(new object[]{id});
        if (skinTemplate == null)
        {
            return;
        }
        bool isOwned = GameData.GetIsOwnedSkin(id);
        tips.SetActive(!isOwned);
        if (!isOwned)
        {
            textPrice.text = skinTemplate.SkinPrice;
            // SkinPrice is a string parsed on each use, and a non-numeric value makes int.Parse
            // throw. For a price of "500", 499 gold shows red and 500 gold shows black, because
            // equality counts as affordable.
            if (GameData.GetGoldCount() >= int.Parse(skinTemplate.SkinPrice))
            {
                textPrice.color = Color.black;
            }
            else
            {
                textPrice.color = Color.red;
            }
        }
        // Exactly one button ends up active: an owned skin shows Current if it is in use and
        // Choose otherwise, while an unowned skin shows Buy tinted green or grey by affordability.
        bool isCurrentSkin = GameData.GetCurrentSkinId() == id;
        if (isOwned)
        {
            chooseButton.SetActive(!isCurrentSkin);
            currentButton.SetActive(isCurrentSkin);
            buyButton.SetActive(false);
        }
        else
        {
            chooseButton.SetActive(false);
            currentButton.SetActive(false);
            buyButton.SetActive(true);
            if (GameData.GetGoldCount() >= int.Parse(skinTemplate.SkinPrice))
            {
                buyButton.GetComponent<Image>().color = this.EnoughMoneyToUnlockColor;
            }
            else
            {
                buyButton.GetComponent<Image>().color = this.NotEnoughMoneyToUnlockColor;
            }
        }
        // Both halves of the preview get the same sprite, loaded from Resources under UI/SkinIcon
        // using the template's SkinPath.
        leftSkin.sprite = Resources.Load<Sprite>("UI/SkinIcon/" + skinTemplate.SkinPath);
        rightSkin.sprite = Resources.Load <Sprite>("UI/SkinIcon/" + skinTemplate.SkinPath);
    }

    #region event

    public void OnClickGoBack()
    {
        if (this._isLock)
        {
            return;
        }
        Common.PlaySoundEffect("Common:button");

        Hide(null, true);
    }

    public void OnClickUse()
    {
        Common.PlaySoundEffect("Common:button");

        // No ownership check is made here; the RefreshSelect that follows swaps Choose for
        // Current.
        GameData.SetCurrentSkinId(currentSelectId);
        RefreshSelect(currentSelectId);
    }

    public void OnClickBuy()
    {
        Common.PlaySoundEffect("Common:button");

        SkinTemplate skinTemplate = SkinTemplate.Tem(new object[]{currentSelectId});
        if (skinTemplate == null)
        {
            return;
        }
        // Equal gold is enough to buy. With too little gold the purchase stops: the counter's Gold
        // animation is enabled and played, and the shop opens on top.
        if (GameData.GetGoldCount() < int.Parse(skinTemplate.SkinPrice))
        {
            // 金币不足时跳转到商城
            goldAnimator.enabled = true;
            goldAnimator.Play("Gold");
            ShopDialog.ShowDialog();
        }
        else
        {
            // Gold is deducted before RefreshSelect, so the price colours are computed from the
            // new balance; the skin is then marked owned and equipped at once.
            GameData.ModGoldCount(-int.Parse(skinTemplate.SkinPrice));
            GameData.SetOwnedSkin(currentSelectId);
            GameData.SetCurrentSkinId(currentSelectId);
            RefreshGold();
            RefreshSelect(currentSelectId);
        }
    }

    public void OnClickShop()
    {
        Common.PlaySoundEffect("Common:button");
        ShopDialog.ShowDialog();
    }
    #endregion

    public enum SkinPanelLastUI
    {
        LoginPanel = 0,
        GamePlayMain = 1,
    }
}
