/*
 * Drives one level button on the story map: number, icon, chapter color, stars, crown and lock
 * state. RefreshLevel binds it to a level id and chapter page, and RefreshLevelStatus rereads
 * saved progress for that stored level. Ids start at 10001. A level opens when the previous one
 * has a star or, for levels marked for video, once its video unlock is saved. OnClickItem starts
 * the level, offers the ad, or shows a locked message.
 */
using System.Globalization;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;


public class StoryLevelItem : MonoBehaviour
{
    public Text textLevel;
    public Image levelIcon;
    public GameObject crown;
    public Image imageCircle;
    public GameObject levelLock;
    public Image imgLevelLock;
    public GameObject bgChapterGift;
    public GameObject bgChapterChallenge;

    /// <summary>
    /// Zero until RefreshLevel runs; RefreshLevelStatus uses that to skip the state refresh.
    /// </summary>
    protected int mLevel;
    protected int mPageNo;
    protected bool mIsPassed = false;
    protected bool mIsUnclok = false;
    public Animator animator;

    [HideInInspector]
    public GameObject unlockAnimationNode;

    public GameObject[] starsIcon;
    public GameObject watchVideoMask;

    public void RefreshLevel(int level, int pageNo)
    {
        mPageNo = pageNo;
        mLevel = level;
        // Ids carry a 10000 offset, e.g. 10012 is shown as 12.
        textLevel.text = (level - 10000).ToString();
        
        string fileName = "UI/Texture/LevelIcon/" + level;

        // Resources.Load returns null for a missing sprite, which leaves the Image empty.
        levelIcon.sprite = (Resources.Load(fileName, typeof(Sprite)) as Sprite);

        ChapterTemplate chapterTem = ChapterTemplate.Tem(pageNo.ToString());
        if (chapterTem != null)
        {
            // levelColor is an eight-digit hex string read by HexToColor.
            imageCircle.color = HexToColor(chapterTem.levelColor);
        }


        if (animator != null)
        {
            // The animator is switched off so it cannot override the states set below.
            animator.StopPlayback();
            animator.enabled = false;
        }

        //刷新星星星星状态
        InitStarStatus(level);
        InitLockStatus(level);
    }

    private void InitLockStatus(int level)
    {
        bool hasWatchVideoLock = StoryLevelCutTemplate.Tem($"Level{level}").WatchVideoToUnlock;

        int prevLevelStar = GameData.GetSingleStoryLevelStar(level - 1);// 此参数已经 -1
        // One star or more on the previous level opens this one; level 10001 is handled below as
        // always open.
        bool is_level_unlock = prevLevelStar > 0;
        imgLevelLock.color = Color.white;

        if (level == 10001)
        {
            levelIcon.gameObject.SetActive(true);
            levelLock.SetActive(false);
            levelLock.transform.GetChild(0).gameObject.SetActive(false);
            textLevel.gameObject.SetActive(true);
            // The video mask shows only for a level that is reachable, needs a video, and has no
            // saved video unlock.
            watchVideoMask.SetActive(is_level_unlock && hasWatchVideoLock && !GameData.GetWatchVideoLevelUnlock(level));
        }
        else
        {
            levelIcon.gameObject.SetActive(is_level_unlock);
            levelLock.SetActive(!is_level_unlock);
            levelLock.transform.GetChild(0).gameObject.SetActive(!is_level_unlock);
            // The level number stays hidden while the level is locked.
            textLevel.gameObject.SetActive(prevLevelStar > 0);
            watchVideoMask.SetActive(is_level_unlock && hasWatchVideoLock && !GameData.GetWatchVideoLevelUnlock(level));
        }

        // This overrides the per-child state set above. Every lock child is shown only when the
        // previous level has no stars.
        for (int i = 0; i < levelLock.transform.childCount; i++)
        {
            var node = levelLock.transform.GetChild(i).gameObject;
            if (node != null)
            {
                node.transform.localScale = Vector3.one;
                node.SetActive(prevLevelStar == 0);
                node.GetComponent<Image>().color = Color.white;
            }
        }
    }

    /// <summary>
    /// For N saved stars the first N icons show, e.g. 2 stars with three icons shows the first two.
    /// The crown appears only when its saved value is 1.
    /// </summary>
    private void InitStarStatus(int level)
    {
        int level_star = GameData.GetSingleStoryLevelStar(level);
        for (int i = 0; i < starsIcon.Length; i++)
        {
            starsIcon[i].SetActive(level_star > i);
        }

        int level_crown = GameData.GetSingleStoryLevelCrown(level);
        crown.SetActive(level_crown == 1);
    }

    public void RefreshLevelStatus()
    {
        if (mLevel != 0)
        {
            InitStarStatus(mLevel);
            InitLockStatus(mLevel);
        }


        if (unlockAnimationNode != null)
        {
            unlockAnimationNode.SetActive(false);
        }


        string fileName = string.Empty;
        // While GameData.IsNewFirst32Levels() is true and mLevel is 32 or less, the "s"-prefixed
        // sprite is used.
        if (GameData.IsNewFirst32Levels() && mLevel <= 32)
        {
            fileName = "UI/Texture/LevelIcon/s" + mLevel;
        }
        else
        {
            fileName = "UI/Texture/LevelIcon/" + mLevel;
        }
        levelIcon.sprite = (Resources.Load(fileName, typeof(Sprite)) as Sprite);
        
    }

    public void OnClickItem()
    {
        Singleton<TipsPanel>.Instance.HideTips();
        bool hasWatchVideoLevelLock = StoryLevelCutTemplate.Tem($"Level{mLevel}").WatchVideoToUnlock;
        bool isLastLevelPass = GameData.GetSingleStoryLevelStar(mLevel - 1) > 0;

        bool isLevelUnlock = false;
        // A video-marked level other than 10001 opens only once its unlock is saved, even if the
        // previous level has stars.
        if (hasWatchVideoLevelLock)
        {
            if (mLevel == 10001)
            {
                isLevelUnlock = true;
            }
            else
            {
                isLevelUnlock = GameData.GetWatchVideoLevelUnlock(mLevel);
            }
        }
        else
        {
            isLevelUnlock = mLevel == 10001 || isLastLevelPass;
        }


        if (isLevelUnlock)
        {
            GameManager.CurrentLevel = "Level" + mLevel;
            GameManager.Instance.StartLevelFromStoryLevelPanel();

            RenveVanHelper.Level = mLevel;
            RenveVanHelper.Track("storyStart");
        }
        else if (hasWatchVideoLevelLock && isLastLevelPass)
        {
            RenveVanHelper.VideoLevel = GameData.GetMaxPlayableLevel();
            AdsManager.ShowRewardAds(AdsManager.ERewardVideoType.UnlockStoryLevel, (success) =>
            {
                if (success)
                {
                    GameData.SetWatchVideoLevelUnlock(mLevel);
                    GameManager.CurrentLevel = "Level" + mLevel;
                    GameManager.Instance.StartLevelFromStoryLevelPanel();

                    RenveVanHelper.Level = mLevel;
                    RenveVanHelper.Track("storyStart");
                    EventTrackingHelper.TrackEvent("rewarded_watch");
                }
            });
        }
        else
        {
            // Every other case shows the locked message from the strings table.
            MessageDialog.ShowDialog(StringsTemplate.Tem("@1016").text);
        }
    }
    /// <summary>
    /// Reads "RRGGBBAA" and divides each byte by 255, e.g. "FF800080" gives (1, 0.502, 0, 0.502).
    /// Substring throws on strings under eight characters, and byte.Parse throws on non-hex digits.
    /// </summary>
    public Color HexToColor(string hex)
    {
        byte br = byte.Parse(hex.Substring(0, 2), NumberStyles.HexNumber);
        byte bg = byte.Parse(hex.Substring(2, 2), NumberStyles.HexNumber);
        byte bb = byte.Parse(hex.Substring(4, 2), NumberStyles.HexNumber);
        byte ba = byte.Parse(hex.Substring(6, 2), NumberStyles.HexNumber);

        float r = br / 255f;
        float g = bg / 255f;
        float b = bb / 255f;
        float a = ba / 255f;

        return new Color(r, g, b, a);
    }

    public void HideUnlockAnimationNode()
    {
        if (unlockAnimationNode != null)
        {
            unlockAnimationNode.SetActive(false);
        }
    }
}
