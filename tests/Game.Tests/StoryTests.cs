/*
 * Drives the game through a Boot harness that runs scripted taps, drags and waits, then checks the
 * text from "show", the scene objects and GameData to cover story mode: the level panel, its
 * tiles, starting and unlocking levels, saving results and chapter-end dialogs. Most tests write
 * story stars into GameData first and only then run the ToStory script, so the panel built by that
 * script sees the saved progress. Tile finds a tile by its position among the panel's
 * StoryLevelItem children, so it depends on the tiles being created in level order from 10001.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StoryTests
{
    /// <summary>Group b and the debug unlock past level 12, then the home screen's story button.</summary>
    private static readonly string[] ToStory = { "tap LoginPanel OnClickSwitchAB", "tap LoginPanel OnClickUnlockLevel", "tap BtnStartStory OnClickStartStory", "wait 1" };

    /// <summary>The story panel with the story levels before `passed` passed.</summary>
    private static Boot OpenStory(int passed = 10001)
    {
        var boot = new Boot();
        // With the default passed of 10001 the loop runs zero times and no level is passed;
        // OpenStory(10004) gives three stars to 10001, 10002 and 10003.
        for (int level = 10001; level < passed; level++)
        {
            GameData.SetSingleStoryLevelStar(level, 3);
        }
        boot.Run(ToStory);
        return boot;
    }

    private static StoryLevelItem Tile(int level)
    {
        // The index is the level minus 10001, so Tile(10001) is element 0 and Tile(10007) is
        // element 6; only tiles under Canvas/StoryLevelPanel are searched.
        return GameObject.Find("Canvas").transform.Find("StoryLevelPanel").GetComponentsInChildren<StoryLevelItem>()[level - 10001];
    }

    [Fact]
    public void PanelShowsTheStoryTotalsAndChaptersAndGoesBackHome()
    {
        using var boot = OpenStory();
        string panel = boot.Run("show");
        Assert.Contains("screen: StoryLevelPanel", panel);
        // With no level passed, the star total shows 0.
        Assert.Contains("StoryLevelPanel/Top/Star/textStarCount: 0", panel);
        Assert.Contains("Title/Chapter_theme: BFF", panel);
        Assert.Contains("Title/Chapter_theme: UNEXPECTED LUNCH", panel);
        // Four parents up from a tile is the container holding the chapter items; it must have
        // four children, with the coming-soon item last.
        Transform content = Tile(10001).transform.parent.parent.parent.parent;
        Assert.Equal(4, content.childCount);
        Assert.Equal("StoryChapterItemComingSoon(Clone)", content.GetChild(3).name);
        // Every tile must sit inside the panel rather than be left as a scene root.
        Assert.DoesNotContain(EngineHost.Roots(), root => root.name.StartsWith("StoryLevelItem"));
        Assert.Contains("screen: LoginPanel", boot.Run("tap StoryLevelPanel OnClickGoBack", "wait 1", "show"));
    }

    [Fact]
    public void TilesShowNumberStarsCrownLockAndVideoMask()
    {
        using var boot = new Boot();
        GameData.SetSingleStoryLevelStar(10001, 3);
        GameData.SetSingleStoryLevelCrown(10001, 1);
        GameData.SetSingleStoryLevelStar(10002, 2);
        GameData.SetSingleStoryLevelStar(10003, 1);
        boot.Run(ToStory);
        // Eighteen tiles in all; Tile(10007) shows "7", its level minus 10000.
        Assert.Equal(18, GameObject.Find("Canvas").GetComponentsInChildren<StoryLevelItem>().Length);
        Assert.Equal("7", Tile(10007).textLevel.text);
        // The active star icons match the saved stars, 3 for 10001 and 2 for 10002, and the crown
        // shows only where a crown was saved.
        Assert.Equal(3, Tile(10001).starsIcon.Count(s => s.activeSelf));
        Assert.True(Tile(10001).crown.activeSelf);
        Assert.Equal(2, Tile(10002).starsIcon.Count(s => s.activeSelf));
        Assert.False(Tile(10002).crown.activeSelf);
        // 10004 is opened by a video once 10003 is passed; 10005 is still closed.
        Assert.True(Tile(10004).watchVideoMask.activeSelf);
        Assert.False(Tile(10004).levelLock.activeSelf);
        // The closed level 10005 shows its lock and the lock's first child, and hides its level
        // icon and video mask.
        Assert.True(Tile(10005).levelLock.activeSelf);
        Assert.True(Tile(10005).levelLock.transform.GetChild(0).gameObject.activeSelf);
        Assert.False(Tile(10005).levelIcon.gameObject.activeSelf);
        Assert.False(Tile(10005).watchVideoMask.activeSelf);
    }

    [Fact]
    public void TilesStartOpenLevelsUnlockVideoLevelsAndRefuseClosedOnes()
    {
        using var boot = OpenStory(10004);
        // Tap targets with (n) are counted from zero, so StoryLevelItem(4) is level 10005; with
        // 10001 to 10003 passed it is closed and only opens a message dialog.
        Assert.Contains("lblMsg: " + StringsTemplate.Tem("@1016").text, boot.Run("tap StoryLevelItem(4) OnClickItem", "wait 1", "show"));
        string started = boot.Run("tap MessageDialog OnClickOk", "tap StoryLevelItem(2) OnClickItem", "wait 1", "show");
        Assert.Contains("Top/Text_LevelId: Level 3", started);
        Assert.Equal(25, GameData.GetLivesCount());

        // StoryLevelItem(3) is level 10004: tapping it plays the unlock video, starts Level 4 and
        // saves its video unlock.
        string video = boot.Run("tap GamePlayMainUI OnClickQuit", "wait 1", "tap StoryLevelItem(3) OnClickItem", "wait 3", "show");
        Assert.Contains("WJUtils.PlayGetFreeRewardVideo(UnlockStoryLevel)", video);
        Assert.Contains("Top/Text_LevelId: Level 4", video);
        Assert.True(GameData.GetWatchVideoLevelUnlock(10004));

        // A video level whose previous level is not passed is closed: no video.
        string closed = boot.Run("tap GamePlayMainUI OnClickQuit", "wait 1", "tap StoryLevelItem(6) OnClickItem", "wait 1", "show");
        // StoryLevelItem(6) is level 10007, and its previous level is not passed.
        Assert.Contains("dialogs: MessageDialog", closed);
        Assert.DoesNotContain("PlayGetFreeRewardVideo", closed);
    }

    [Fact]
    public void PassingSavesTheStoryAndQuitReturnsToThePanel()
    {
        using var boot = OpenStory();
        // The untagged name taps the first tile, level 10001; the drag is a vertical swipe from
        // (0, 4) to (0, -4), and the wait lets the result be saved.
        boot.Run("tap StoryLevelItem OnClickItem", "wait 1", "drag 0 4 0 -4", "wait 6");
        Assert.Equal(3, GameData.GetSingleStoryLevelStar(10001));
        Assert.Equal(1, GameData.GetSingleStoryLevelCrown(10001));
        // Passing 10001 raises the highest playable story level to 10002.
        Assert.Equal(10002, GameData.GetMaxPlayableStoryLevel());
        string panel = boot.Run("tap GamePlayMainUI OnClickQuit", "wait 1", "show");
        Assert.Contains("screen: StoryLevelPanel", panel);
        Assert.Contains("StoryLevelPanel/Top/Crown/textCrownCount: 1", panel);
        Assert.Contains("StoryLevelItem (1)/textLevel: 2", panel);
    }

    [Fact]
    public void RevertOnAStoryLevelReloadsItsOwnShape()
    {
        using var boot = OpenStory();
        // Revert on a story level must not log an exception and must reload the Level10001 piece
        // with its area of 16.
        string reverted = boot.Run("tap StoryLevelItem OnClickItem", "wait 1", "tap GamePlayMainUI OnClickRevert", "wait 1", "show");
        Assert.DoesNotContain("[Exception]", reverted);
        Assert.Contains("piece Level10001(Clone): area 16", reverted);
    }

    [Fact]
    public void NextOffersTheVideoLevelByDialog()
    {
        using var boot = OpenStory(10003);
        // With 10001 and 10002 passed, StoryLevelItem(2) plays 10003; after it is passed, Next
        // reaches the video level 10004, so it shows UnlockStoryDialog instead of starting.
        boot.Run("tap StoryLevelItem(2) OnClickItem", "wait 1", "drag 0 4 0 -4", "wait 6");
        Assert.Contains("dialogs: UnlockStoryDialog", boot.Run("tap GamePlayMainUI OnClickNextLevel", "wait 1", "show"));
        string closed = boot.Run("tap UnlockStoryDialog OnClickClose", "wait 1", "show");
        Assert.DoesNotContain("dialogs: UnlockStoryDialog", closed);
        // Closing the dialog keeps the current level at Level10003; only Ok plays the video and
        // starts Level 4.
        Assert.Equal("Level10003", GameManager.CurrentLevel);
        string started = boot.Run("tap GamePlayMainUI OnClickNextLevel", "wait 1", "tap UnlockStoryDialog OnClickOk", "wait 3", "show");
        Assert.Contains("Top/Text_LevelId: Level 4", started);
        Assert.True(GameData.GetWatchVideoLevelUnlock(10004));
    }

    [Fact]
    public void ChapterEndShowsStoryCompleteOnceAndTheLastLevelReturnsToItsChapter()
    {
        using var boot = OpenStory(10006);
        // OpenStory(10006) passes 10001 to 10005, so passing StoryLevelItem(5), level 10006, shows
        // the story complete dialog for BFF.
        string done = boot.Run("tap StoryLevelItem(5) OnClickItem", "wait 1", "drag 0 4 0 -4", "wait 6", "show");
        Assert.Contains("content/Panel/textStoryName: BFF", done);
        boot.Run("tap StoryCompleteDialog OnClickOk", "wait 1", "tap GamePlayMainUI OnClickQuit", "wait 1");
        // Passing the same level again must not show the dialog a second time.
        Assert.DoesNotContain("dialogs: StoryCompleteDialog", boot.Run("tap StoryLevelItem(5) OnClickItem", "wait 1", "drag 0 4 0 -4", "wait 6", "show"));

        // Sets the current level directly to 10018, the last of the 18 tiles, and starts it
        // without tapping the panel.
        GameManager.CurrentLevel = "Level10018";
        GameManager.Instance.StartLevelFromStoryLevelPanel();
        boot.Run("wait 1", "drag 0 4 0 -4", "wait 6", "tap StoryCompleteDialog OnClickOk", "wait 1");
        // Next on the last level returns to the story panel instead of starting another level.
        Assert.Contains("screen: StoryLevelPanel", boot.Run("tap GamePlayMainUI OnClickNextLevel", "wait 1", "show"));
        RectTransform chapter3 = (RectTransform)Tile(10018).transform.parent.parent.parent;
        Assert.True(chapter3.anchoredPosition.y < 0);
        // The scroll container's y offset must be the exact negative of chapter 3's y position.
        Assert.Equal(-chapter3.anchoredPosition.y, ((RectTransform)chapter3.parent).anchoredPosition.y);
    }

    [Fact]
    public void PassingLevel12OffersTheStoryMode()
    {
        using var boot = new Boot();
        // Group "b", stars on levels 1 to 11 and a highest playable level of 12 put the player on
        // level 12, whose pass and gift collection lead to StoryModeOpenDialog.
        GameData.SetAbType("b");
        for (int level = 1; level < 12; level++)
        {
            GameData.SetSingleLevelStar(level, 1);
        }
        GameData.SetMaxPlayableLevel(12);
        boot.Run("tap LoginPanel OnClickStartGameButton", "wait 2", "drag 0 4 0 -4", "wait 6", "tap collectButton MoveGiftHintButton", "wait 1");
        Assert.Contains("dialogs: StoryModeOpenDialog", boot.Run("show"));
        Assert.Contains("screen: StoryLevelPanel", boot.Run("tap StoryModeOpenDialog OnClickEnter", "wait 1", "show"));

        // Showed directly with 10001, then closed, the dialog must leave StoryLevelPanel as the
        // screen.
        StoryModeOpenDialog.ShowDialog(10001);
        string closed = boot.Run("tap StoryModeOpenDialog OnClickClose", "wait 1", "show");
        Assert.DoesNotContain("dialogs: StoryModeOpenDialog", closed);
        Assert.Contains("screen: StoryLevelPanel", closed);
    }
}
