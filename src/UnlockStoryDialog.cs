/*
 * Offers to unlock a story level by watching a rewarded ad, and shows that level's sprite from
 * Resources.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UnlockStoryDialog : DialogBase
{
    public Text lblMsg;
    private int _unlockLevel;
    public Image _unlockLevelImage;
    public static void ShowDialog(int unlockLevel)
    {
        var obj = Common.InstantiatePrefab("UI/Prefab/UnlockStoryDialog", GameObject.Find("Canvas"));
        var dialog = obj.GetComponent<UnlockStoryDialog>();
        dialog.Init(unlockLevel);
        dialog.Show(null);
    }

    protected void Init(int unlockLevel)
    {
        _unlockLevel = unlockLevel;
        // Level 10007 loads "LevelSprite/level10007"; a missing sprite leaves the image empty.
        _unlockLevelImage.sprite = Resources.Load<Sprite>("LevelSprite/level" + unlockLevel);

    }
    public void OnClickOk()
    {
        Common.PlaySoundEffect("Common:button");
        Hide(null);
        var gameMainUI = GameManager.Instance.GetGamePlayMainUI();
        // The cross promo is shown only if the gameplay UI exists and is active.
        if (gameMainUI != null && gameMainUI.gameObject.activeSelf)
        {
            gameMainUI.ShowCrossPromo();
        }
        RenveVanHelper.VideoLevel = GameData.GetMaxPlayableLevel();
        // Nothing changes unless the ad reports success. Then the unlock is saved, CurrentLevel is
        // set in the "Level" + number form that StoryCompleteDialog parses, the level starts, and
        // the start is tracked.
        AdsManager.ShowRewardAds(AdsManager.ERewardVideoType.UnlockStoryLevel, success =>
        {
            if (success)
            {
                GameData.SetWatchVideoLevelUnlock(_unlockLevel);
                GameManager.CurrentLevel = "Level" + _unlockLevel;
                GameManager.Instance.StartLevelFromStoryLevelPanel();
                RenveVanHelper.Level = _unlockLevel;
                RenveVanHelper.Track("storyStart");
                EventTrackingHelper.TrackEvent("rewarded_watch");
            }
        });
    }
	public void OnClickClose()
    {
        Hide(null);
        var gameMainUI = GameManager.Instance.GetGamePlayMainUI();
        if (gameMainUI != null && gameMainUI.gameObject.activeSelf)
        {
            gameMainUI.ShowCrossPromo();
        }
    }
}
