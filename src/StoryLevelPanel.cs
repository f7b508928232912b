/*
 * Shows the story map as a virtualized list of chapters using SuperScrollView's LoopListView2,
 * with star and crown totals at the top. Awake caches children by path, creates one row per
 * chapter plus a final coming-soon row, and scrolls to the current level's chapter. The list calls
 * OnGetItemByIndex to build rows only as they come into view. RefreshPanel rereads the totals and
 * refreshes each StoryLevelItem in the rows on screen. While enabled, the panel blocks slicing
 * input and sizes the list for the ad state.
 */
using DG.Tweening;
using SuperScrollView;
using UnityEngine;
using UnityEngine.UI;


public class StoryLevelPanel : MonoBehaviour
{
    GameObject maskBg;
    LoopListView2 _loopScrollView;
    RectTransform _loopScrollViewRectTrans;
    GameObject _scrollView;
    GameObject _top;
    Text textTotalCrownCount;
    Text textTotalStarCount;
    private bool _isLock = false;

    /// <summary>
    /// Bottom margin that leaves 110 units of space when ads are on.
    /// </summary>
    private Vector2 offsetMinAd = new Vector2(0, 110);
    private Vector2 offsetMinNoAd = new Vector2(0, 0);
    private GameObject blockOperationPanel;

    void Awake()
    {
        _top = transform.Find("Top").gameObject;
        maskBg = transform.Find("MaskBg").gameObject;
        textTotalCrownCount = transform.Find("Top/Crown/textCrownCount").GetComponent<Text>();
        textTotalStarCount = transform.Find("Top/Star/textStarCount").GetComponent<Text>();

        _scrollView = transform.Find("Scroll View").gameObject;
        _loopScrollViewRectTrans = _scrollView.GetComponent<RectTransform>();
        blockOperationPanel = transform.Find("BlockOperationPanel").gameObject;
        blockOperationPanel.SetActive(false);

        _loopScrollView = _scrollView.GetComponent<LoopListView2>();
        // Count + 1 keeps the last index for the coming-soon row.
        _loopScrollView.InitListView(StoryChapterTemplate.Dic().Count + 1, OnGetItemByIndex);

        //刷新皇冠和星星
        RefreshCrownAndStar();

        RefreshContentPosition();
        DoUIAdaption();
    }

    LoopListViewItem2 OnGetItemByIndex(LoopListView2 listView, int index)
    {
        if (index < 0)
        {
            // Returning null gives the list no item at this index.
            return null;
        }

        if (index == StoryChapterTemplate.Dic().Count)
        {
            return listView.NewListViewItem("StoryChapterItemComingSoon");
        }

        StoryChapterTemplate itemData = StoryChapterTemplate.Lis()[index];

        
        if (itemData == null)
        {
            return null;
        }
        LoopListViewItem2 item = listView.NewListViewItem("StoryChapterItem");
        StoryChapterItem itemScript = item.GetComponent<StoryChapterItem>();
        // Items are pooled and reused, so Init runs once per instance, while SetItemData runs on
        // every bind.
        if (item.IsInitHandlerCalled == false)
        {
            item.IsInitHandlerCalled = true;
            itemScript.Init();
        }
        // Chapters are numbered from 1, so index 0 becomes chapter 1.
        itemScript.SetItemData(index + 1);

        return item;
    }

    void Update()
    {
        // Runs on one frame in every targetFrameRate frames, e.g. about once a second at 60.
        if(Time.frameCount % Application.targetFrameRate == 0)
        {
            API.HideNewCrossHop();
        }
    }

    void RefreshCrownAndStar()
    {
        textTotalCrownCount.text = GameData.GetTotalStoryCrownCount().ToString();
        textTotalStarCount.text = GameData.GetTotalStoryStarCount().ToString();
    }

    void DoUIAdaption()
    {
        if (Common.IsIphoneXSeries())
        {
            var top_tf = _top.GetComponent<RectTransform>();
            var pos = top_tf.anchoredPosition3D;
            top_tf.anchoredPosition3D = pos + new Vector3(0, -80, 0);

            top_tf = _scrollView.GetComponent<RectTransform>();
            pos = top_tf.anchoredPosition3D;
            top_tf.anchoredPosition3D = pos + new Vector3(0, -80, 0);
        }
    }


    private void RefreshContentPosition()
    {
        int curLevel = int.Parse(GameManager.CurrentLevel.Replace("Level", string.Empty));
        // Each chapter holds six levels: 10007 gives ceil(7/6) - 1 = 1, the second row, and 10006
        // gives 0.
        int pageNo = Mathf.CeilToInt((curLevel - 10000) / 6f) - 1;

        _loopScrollView.MovePanelToItemIndex(pageNo, 0);
    }

    void OnEnable()
    {
        API.HideNewCrossHop();
        // With no ads the list reaches the bottom edge; otherwise the 110-unit margin is kept.
        _loopScrollViewRectTrans.offsetMin = GameData.GetNoAds() ? offsetMinNoAd : offsetMinAd;
        Slicer2DController gameCtrl = GameManager.Instance != null ? GameManager.Instance.GetGameController() : null;
        if (gameCtrl != null)
        {
            gameCtrl.SetEnableClick(false);
        }
    }

    public void HideBlockOperationPanel()
    {
        blockOperationPanel.SetActive(false);
    }

    /// <summary>
    /// With resetPos false the current scroll position is kept and only the data is refreshed.
    /// </summary>
    public void RefreshPanel(bool resetPos = true)
    {
        RefreshCrownAndStar();

        if (resetPos)
        {
            RefreshContentPosition();
        }

        if (_loopScrollView != null)
        {
            for (int i = 0; i < _loopScrollView.ShownItemCount; ++i)
            {
                LoopListViewItem2 item = _loopScrollView.GetShownItemByIndex(i);
                // Each shown chapter row holds several StoryLevelItem children, and every one
                // rereads its saved state.
                StoryLevelItem[] items = item.GetComponentsInChildren<StoryLevelItem>();
                for (int j = 0; j < items.Length; ++j)
                {
                    items[j].RefreshLevelStatus();
                }
            }
        }
    }

    /// <summary>
    /// While locked, OnClickGoBack ignores presses; other code reads the flag through GetIsLockUI.
    /// </summary>
    public void SetLockUI(bool isLock)
    {
        _isLock = isLock;
    }

    public bool GetIsLockUI()
    {
        return _isLock;
    }

    public void OnClickGoBack()
    {
        if (_isLock)
        {
            return;
        }

        Singleton<TipsPanel>.Instance.HideTips();
        Common.PlaySoundEffect("Common:button");
        if (GameManager.Instance != null)
        {
            GameManager.Instance.ShowLoginPanelFromStoryLevelPanel();
        }
    }
}
