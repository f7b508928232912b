using SuperScrollView;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level select screen at Canvas/LevelPanel, the normal-level counterpart of StoryLevelPanel:
/// the normal levels in chapters of 12 on a recycling list view, one LevelChapterItem per
/// chapter holding twelve LevelItem tiles. Item widgets are reused, so every visible item must be
/// refreshed explicitly.
/// </summary>
public class LevelPanel : MonoBehaviour
{
    LoopListView2 _loopScrollView;
    RectTransform _loopScrollViewRectTrans;
    GameObject _scrollView;
    GameObject _top;
    Text textTotalCrownCount;
    Text textTotalStarCount;
    private bool _isLock = false;

    private Vector2 offsetMinAd = new Vector2(0, 110);
    private Vector2 offsetMinNoAd = new Vector2(0, 0);

    void Awake()
    {
        _top = transform.Find("Top").gameObject;
        textTotalCrownCount = transform.Find("Top/Crown/textCrownCount").GetComponent<Text>();
        textTotalStarCount = transform.Find("Top/Star/textStarCount").GetComponent<Text>();

        _scrollView = transform.Find("Scroll View").gameObject;
        _loopScrollViewRectTrans = _scrollView.GetComponent<RectTransform>();

        _loopScrollView = _scrollView.GetComponent<LoopListView2>();
        _loopScrollView.InitListView(Mathf.CeilToInt(BLevelCutTemplate.Dic().Count / 12f), OnGetItemByIndex);

        RefreshCrownAndStar();

        RefreshContentPosition(int.Parse(GameManager.CurrentLevel.Replace("Level", string.Empty)));
        DoUIAdaption();
    }

    LoopListViewItem2 OnGetItemByIndex(LoopListView2 listView, int index)
    {
        if (index < 0)
        {
            return null;
        }

        LoopListViewItem2 item = listView.NewListViewItem("LevelChapterItem");
        // Chapter numbers are 1-based while list indices are 0-based; chapter 2 holds levels 13 to 24.
        int pageNo = index + 1;
        ChapterTemplate chapterTemplate = ChapterTemplate.Tem(pageNo.ToString());
        if (chapterTemplate != null)
        {
            item.transform.Find("Title/Chapter_theme").GetComponent<Text>().text = chapterTemplate.titleTheme;
        }

        LevelItem[] items = item.GetComponentsInChildren<LevelItem>();
        for (int i = 0; i < items.Length; ++i)
        {
            items[i].RefreshLevel((pageNo - 1) * 12 + i + 1);
        }

        return item;
    }

    void RefreshCrownAndStar()
    {
        textTotalCrownCount.text = GameData.GetTotalCrownCount().ToString();
        textTotalStarCount.text = GameData.GetTotalStarCount().ToString();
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

    /// <summary>
    /// Scrolls to the chapter of the level, 12 levels per chapter: level 13 gives ceil(13/12) - 1 = 1,
    /// the second chapter.
    /// </summary>
    private void RefreshContentPosition(int level)
    {
        int pageNo = Mathf.CeilToInt(level / 12f) - 1;

        _loopScrollView.MovePanelToItemIndex(pageNo, 0);
    }

    void OnEnable()
    {
        API.HideNewCrossHop();
        // Reserves 110 units at the bottom of the list for a banner unless ads were removed.
        _loopScrollViewRectTrans.offsetMin = GameData.GetNoAds() ? offsetMinNoAd : offsetMinAd;
        // The panel wakes with the scene, before GameManager has set its Instance.
        Slicer2DController gameCtrl = GameManager.Instance != null ? GameManager.Instance.GetGameController() : null;
        if (gameCtrl != null)
        {
            gameCtrl.SetEnableClick(false);
        }
    }

    /// <summary>
    /// Re-reads the progress shown; with resetPos the list also moves to the chapter of the level
    /// being played.
    /// </summary>
    public void RefreshPanel(bool resetPos = true)
    {
        RefreshCrownAndStar();

        if (resetPos)
        {
            RefreshContentPosition(int.Parse(GameManager.CurrentLevel.Replace("Level", string.Empty)));
        }

        if (_loopScrollView != null)
        {
            for (int i = 0; i < _loopScrollView.ShownItemCount; ++i)
            {
                LoopListViewItem2 item = _loopScrollView.GetShownItemByIndex(i);
                LevelItem[] items = item.GetComponentsInChildren<LevelItem>();
                for (int j = 0; j < items.Length; ++j)
                {
                    items[j].RefreshLevelStatus();
                }
            }
        }
    }

    public void SetLockUI(bool isLock)
    {
        _isLock = isLock;
    }

    public bool GetIsLockUI()
    {
        return _isLock;
    }

    /// <summary>
    /// Brings the chapter that the last pass opened, the one of the max playable level, into view.
    /// </summary>
    public void ShowUnlockNewChapter()
    {
        RefreshContentPosition(GameData.GetMaxPlayableLevel());
        Common.PlaySoundEffect("SFX:unlockStage");
    }

    /// <summary>
    /// While the UI is locked, the back button is ignored.
    /// </summary>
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
            GameManager.Instance.ShowLoginPanelFromLevelPanel();
        }
    }
}
