/*
 * Fills one story chapter page that holds six level slots. Init must be called first, because it
 * caches the child nodes and disables the animator. SetItemData then stores the page number,
 * colors and titles the header from StoryChapterTemplate, loads the level prefab once, and
 * refreshes six StoryLevelItem slots with level ids derived from the page. PlayUnlockAnimation
 * enables the animator and plays the unlock clip from its start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StoryChapterItem : MonoBehaviour {
    #region Private Variables
    private GameObject prefabItem;
    #endregion

    #region Public Variables
    protected int mPageNo;
    #endregion

    #region UI
    private GameObject _chapterLevelPanel;
    private Transform _levelParentTransform;

    private Text textTheme;
    private Image imageTitleBg;

    private GameObject _titlePanel;
    private Text _titlePanelChapter;
    private Image _leftTitleBg;
    private Image _rightTitleBg;
    private Animator _animator;
    private GameObject _unlockNew;
    #endregion

    #region Protected Variables
    protected bool mIsUnlock = true;
    #endregion
    // Use this for initialization
    public void Init(){
        _chapterLevelPanel = transform.Find("Panel_1").gameObject;
        _levelParentTransform = transform.Find("Panel_1/Panel");
        _titlePanel = transform.Find("Title").gameObject;
        textTheme = transform.Find("Title/Chapter_theme").GetComponent<Text>();
        imageTitleBg = transform.Find("Title/ChapterBg").GetComponent<Image>();
        _animator = GetComponent<Animator>();
        _unlockNew = transform.Find("unlockNew").gameObject;

        // The animator stays off until PlayUnlockAnimation enables it, so no clip plays when the
        // item is created.
        _animator.enabled = false;
    }

    public void SetItemData(int pageNo)
    {
        mPageNo = pageNo;
        // InitIsUnlocked returns false for page 1 and true for every other page.
        mIsUnlock = InitIsUnlocked();

        SetPanelStatus();
        // Templates are keyed by the page number as a string; a missing template leaves the
        // previous color and title text in place.
        StoryChapterTemplate chapterTemplate = StoryChapterTemplate.Tem(pageNo + "");
        if (chapterTemplate != null){
            imageTitleBg.color = HexToColor(chapterTemplate.levelColor);
            textTheme.text = chapterTemplate.titleTheme;
        }
        
        
        InitChapterTitle(pageNo);

        InitPrefab();
        InitChapter();
    }

    public int GetChapterId()
    {
        return mPageNo;
    }
    
    public void PlayUnlockAnimation(){
        _animator.enabled = true;
        _animator.Play("unlockNewStage", 0, 0f);
    }
    
    private void InitPrefab()
    {
        // The prefab is loaded once and reused on later SetItemData calls.
        if (prefabItem == null)
            prefabItem = Resources.Load("UI/Prefab/StoryLevelItem") as GameObject;
    }
    
        
    /// <summary>
    /// Inits the chapter.
    /// </summary>
    private void InitChapter()
    {
        for (var i = 1; i <= 6; i++)
        {
            // Level ids are 10000 + (page - 1) * 6 + i, so page 3 fills slots 0 to 5 with levels
            // 10013 to 10018.
            ShowLevelItems((10000 + (mPageNo - 1) * 6 + i), i - 1);
        }
    }

    private void SetPanelStatus()
    {
        _chapterLevelPanel.SetActive(true);
        _titlePanel.SetActive(true);
    }

    protected void InitChapterTitle(int pageNo){
    }

    /// <summary>
    /// Colors the changes.
    /// </summary>
    /// <returns>The changes.</returns>
    /// <param name="hex">Hex.</param>
    public Color HexToColor(string hex)
    {
        // The hex string must have at least eight characters in RRGGBBAA order, or Substring
        // throws. For example, "FF800080" gives r 1, g 128/255 ≈ 0.502, b 0 and a ≈ 0.502.
        byte br=byte.Parse(hex.Substring(0,2),System.Globalization.NumberStyles.HexNumber);
        byte bg=byte.Parse(hex.Substring(2,2),System.Globalization.NumberStyles.HexNumber);
        byte bb=byte.Parse(hex.Substring(4,2),System.Globalization.NumberStyles.HexNumber);
        byte ba=byte.Parse(hex.Substring(6,2),System.Globalization.NumberStyles.HexNumber);
        float r=br/255f;
        float g=bg/255f;
        float b=bb/255f;
        float a=ba/255f;
        return new Color(r,g,b,a);
    }
    
    /// <summary>
    /// Inits the is unlocked.
    /// </summary>
    /// <returns><c>true</c>, if is unlocked was initited, <c>false</c> otherwise.</returns>
    protected bool InitIsUnlocked()
    {
        bool isUnlocked = true;
        if (mPageNo == 1) return false;

        return isUnlocked;
    }
    /// <summary>
    /// Shows the level items.
    /// </summary>
    /// <param name="level">Level.</param>
    /// <param name="index">Index.</param>
    private void ShowLevelItems(int level, int index)
    {
        // When exactly six children exist, the existing slot is reused. Otherwise a new instance
        // is created under the panel, so the panel fills up to six.
        GameObject go = (_levelParentTransform.childCount == 6) ? _levelParentTransform.GetChild(index).gameObject : Instantiate(prefabItem, _levelParentTransform);
        if (go != null)
        {
            // Only children that carry a StoryLevelItem are refreshed; any other child is left as
            // it is.
            StoryLevelItem storyItem = go.GetComponent<StoryLevelItem>();
            if (storyItem != null)
            {
                storyItem.RefreshLevel(level, mPageNo);
            }
        }
        
    }

    /// <summary>
    /// 解锁段位音效
    /// </summary>
    public void PlayUnlockSound(){
        Common.PlaySoundEffect("SFX:unlockStage");
    }
}
