/*
 * Displays the player's gold total in the shop dialog and keeps the label matching GameData.
 * ShowDialog loads the prefab from Resources, places it under the scene object named Canvas and
 * shows it. SuperAwake then registers the static Instance, subscribes to GameData's gold-update
 * event and fills the label. OnDestroy undoes both the Instance and the subscription. On iPhone X
 * series devices, the Top and content panels are moved to a fixed position 80 units down.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ShopDialog : DialogBase
{
    // 当前屏幕显示的金币总数
    private Text lblCoinCount;

    public static ShopDialog Instance { get; private set; }

    // 跳转到商城的来源
    [HideInInspector]
    public GotoIAPSource IAPSource;

    protected override void SuperAwake()
    {
        base.SuperAwake();
        Instance = this;
        // This subscription is paired with the removal in OnDestroy, so the event never keeps
        // calling a destroyed dialog.
        GameData.OnGoldCountUpdate += OnGoldCountUpdate;

        // 金币个数
        lblCoinCount = transform.Find("Top/coinBg/lblCoinCount").GetComponent<Text>();
        // 初始化
        InitCoinData();
        // 界面适配
        DoUIAdaption();
    }

    private void OnDestroy()
    {
        Instance = null;
        GameData.OnGoldCountUpdate -= OnGoldCountUpdate;
    }

    private void DoUIAdaption()
    {
        if (Common.IsIphoneXSeries())
        {
            Transform topTrans = transform.Find("Top");
            RectTransform topRectTrans = topTrans.GetComponent<RectTransform>();
            // This is an absolute position, not an offset: any anchored position set in the prefab
            // is replaced by (0, -80, 0).
            topRectTrans.anchoredPosition3D = new Vector3(0.0f, -80.0f, 0.0f);

            Transform contentTrans = transform.Find("content");
            RectTransform contentRectTrans = contentTrans.GetComponent<RectTransform>();
            contentRectTrans.anchoredPosition3D = new Vector3(0.0f, -80.0f, 0.0f);
        }
    }

    // 初始化屏幕金币显示
    private void InitCoinData()
    {
        if (null != lblCoinCount)
        {
            lblCoinCount.text = GameData.GetGoldCount().ToString();
        }
    }

    // 当内存中的数据发生变化时回调的函数
    private void OnGoldCountUpdate(int count)
    {
        if (null != lblCoinCount)
        {
            lblCoinCount.text = GameData.GetGoldCount().ToString();
        }
    }

    #region static function
    public static void ShowDialog()
    {
        GameObject loadObj = Resources.Load("UI/Prefab/ShopDialog") as GameObject;
        GameObject go = Instantiate(loadObj);
        if (null != go)
        {
            // SetParent keeps the world position by default, so local scale and position are reset
            // afterwards to put the dialog at the canvas origin at unit size.
            go.transform.SetParent(GameObject.Find("Canvas").transform);
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;

            ShopDialog shopDialog = go.GetComponent<ShopDialog>();
            if (null != shopDialog)
            {
                shopDialog.Show(null, DialogBase.DialogPopupMode.ShowOnlyWithMove);
            }
        }
    }
    #endregion

    #region event
    public void OnClickClose()
    {
        Hide(null, true);
    }
    #endregion

    public enum GotoIAPSource
    {
        SettlementUI = 0,
        TurnTableUI = 1,
    }
}
