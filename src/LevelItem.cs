using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One level tile of the level select screen, the normal-level counterpart of StoryLevelItem.
/// </summary>
public class LevelItem : MonoBehaviour
{
    public Text textLevel;
    public GameObject crown;
    public GameObject levelLock;
    public GameObject[] starsIcon;

    protected int mLevel;

    public void RefreshLevel(int level)
    {
        mLevel = level;
        // Named after its level, so that the tile of a level can be found by name ("Level13").
        gameObject.name = "Level" + level;
        textLevel.text = level.ToString();

        RefreshLevelStatus();
    }

    /// <summary>
    /// Re-reads stars, crown and lock for the level bound to this tile. The number shows only on
    /// an open tile; a closed one shows the lock.
    /// </summary>
    public void RefreshLevelStatus()
    {
        // Stars are shown cumulatively: with 2 stars, icons 0 and 1 are active.
        int level_star = GameData.GetSingleLevelStar(mLevel);
        for (int i = 0; i < starsIcon.Length; i++)
        {
            starsIcon[i].SetActive(level_star > i);
        }
        crown.SetActive(GameData.GetSingleLevelCrown(mLevel) == 1);

        bool is_level_unlock = IsUnlocked();
        textLevel.gameObject.SetActive(is_level_unlock);
        levelLock.SetActive(!is_level_unlock);
    }

    /// <summary>
    /// Level 1 is always open; any other level once the level before it has stars, up to the max
    /// playable level.
    /// </summary>
    public bool IsUnlocked()
    {
        return mLevel == 1 || (GameData.GetSingleLevelStar(mLevel - 1) > 0 && mLevel <= GameData.GetMaxPlayableLevel());
    }

    /// <summary>
    /// Starts the level, opens the add-life dialog when a life-only player has none left, or shows
    /// the locked message. Ignored while the panel is locked.
    /// </summary>
    public void OnClickItem()
    {
        if (GameManager.Instance.GetLevelPanel().GetIsLockUI())
        {
            return;
        }

        Singleton<TipsPanel>.Instance.HideTips();
        if (!IsUnlocked())
        {
            MessageDialog.ShowDialog(StringsTemplate.Tem("@1016").text);
        }
        else if (GameData.IsOnlyLifeVersion() && GameData.GetLivesCount() == 0)
        {
            AddLifeDialog.ShowDialog(AddLifeDialog.EnumAddLifeSource.levelSelectPage);
        }
        else
        {
            Common.PlaySoundEffect("Common:button");
            GameManager.CurrentLevel = "Level" + mLevel;
            RenveVanHelper.Level = mLevel;
            // 2: started from the level panel (1 from the home screen, 3 from the next button).
            RenveVanHelper.Track("levelStart", 2);
            GameManager.Instance.StartLevelFromLevelPanel();
        }
    }
}
