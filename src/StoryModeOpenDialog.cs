/*
 * Popup shown when story mode opens. Enter hides it and goes to the story level panel; Close hides
 * it and shows the gameplay UI's cross promo.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class StoryModeOpenDialog : DialogBase
{
	public Text lblMsg;
	private int _unlockLevel;

    public static void ShowDialog(int unlockLevel)
    {
        var obj = Common.InstantiatePrefab("UI/Prefab/StoryModeOpenDialog", GameObject.Find("Canvas"));
        var dialog = obj.GetComponent<StoryModeOpenDialog>();
        dialog.Init(unlockLevel);
        dialog.Show(null);
    }

    protected void Init(int unlockLevel)
    {
        _unlockLevel = unlockLevel;
    }
    public void OnClickEnter()
    {
        Common.PlaySoundEffect("Common:button");
        Hide(null);
        API.HideNewCrossHop();
		if(GameManager.Instance != null)
        {
            // Sets the level on RenveVanHelper before tracking "chooseStory" with the highest
            // playable story level, then navigates.
            RenveVanHelper.Level = GameData.GetMaxPlayableLevel();
            RenveVanHelper.Track("chooseStory", 1, GameData.GetMaxPlayableStoryLevel());
            GameManager.Instance.BackToStoryLevelPanel();
        }
    }
	public void OnClickClose()
    {
		Hide(null);
        var gameMainUI = GameManager.Instance.GetGamePlayMainUI();
        if (gameMainUI != null)
        {
            gameMainUI.ShowCrossPromo();
        }
    }
}
