/*
 * Tests the level panel from a saved state in which levels 1 to 12 have three stars, level 1 has a
 * crown and level 13 is the max playable level. BootWithChapterOnePassed writes that data after
 * booting, so it only shows on screens opened later, and Tile finds a level's LevelItem once the
 * panel is open. The tests check the totals, which tiles are shown and unlocked, starting levels,
 * the scroll to a newly opened chapter, and the life dialog for group "b" players without lives.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelPanelTests
{
    /// <summary>Chapter 1 passed (level 1 with a crown), so level 13 is the max playable level.</summary>
    private static Boot BootWithChapterOnePassed()
    {
        // The data is written after the boot, so the home screen already shown keeps its old
        // totals; the level panel reads it when it opens.
        var boot = new Boot();
        for (int i = 1; i <= 12; i++)
        {
            GameData.SetSingleLevelStar(i, 3);
        }
        GameData.SetSingleLevelCrown(1, 1);
        GameData.SetMaxPlayableLevel(13);
        return boot;
    }

    private static LevelItem Tile(int level)
    {
        // First throws when no tile has that name, so it can only be used while the panel is open
        // and the tile exists.
        return GameObject.Find("Canvas").transform.Find("LevelPanel").GetComponentsInChildren<LevelItem>().First(t => t.name == "Level" + level);
    }

    [Fact]
    public void PanelShowsProgressStartsOpenLevelsAndShowsTheNewChapter()
    {
        using var boot = BootWithChapterOnePassed();
        string panel = boot.Run("tap LoginPanel OnClickStartGameButton", "wait 1", "tap GamePlayMainUI OnClickQuit", "tap Level12 OnClickItem", "wait 1", "show");
        Assert.Contains("screen: LevelPanel", panel);
        Assert.Contains("Top/Crown/textCrownCount: 1", panel);
        // Twelve levels with three stars each add up to 36.
        Assert.Contains("Top/Star/textStarCount: 36", panel);
        Assert.Contains("LevelChapterItem(Clone)/Title/Chapter_theme: NEWBIE", panel);
        // Tiles stop at the max playable level: 13 is shown and 14 is not.
        Assert.Contains("Panel/Level13/textLevel: 13", panel);
        Assert.DoesNotContain("Panel/Level14/textLevel", panel);
        Assert.DoesNotContain("levelStart.2", panel);
        Assert.True(Tile(1).crown.activeSelf);
        Assert.Equal(3, Tile(2).starsIcon.Count(s => s.activeSelf));
        Assert.False(Tile(2).crown.activeSelf);

        Assert.Contains("lblMsg: Complete previous level to unlock.", boot.Run("tap Level14 OnClickItem", "wait 1", "show"));
        // Closing the message and tapping an open level starts it and tracks the start event.
        Assert.Contains("RenveVanHelper.Track levelStart.2 (level 12)", boot.Run("tap MessageDialog OnClickOk", "tap Level12 OnClickItem", "wait 1"));
        Assert.Equal("Level12", GameManager.CurrentLevel);

        // Quitting the last level of chapter 1 while chapter 2 is new comes back showing chapter 2.
        string unlock = boot.Run("tap GamePlayMainUI OnClickQuit", "wait 2", "show");
        Assert.Contains("screen: LevelPanel", unlock);
        Assert.Contains("WJSound2D play effect unlockStage", unlock);
        // The chapter item sits three levels above a tile, and its parent is the scrolled content.
        RectTransform chapter2 = (RectTransform)Tile(13).transform.parent.parent.parent;
        // The content is scrolled by minus the chapter's own y, which puts chapter 2 at the top of
        // the view.
        Assert.Equal(-chapter2.anchoredPosition.y, ((RectTransform)chapter2.parent).anchoredPosition.y);
        Assert.True(chapter2.anchoredPosition.y < 0);

        Assert.Contains("screen: LoginPanel", boot.Run("tap LevelPanel OnClickGoBack", "wait 1", "show"));
    }

    [Fact]
    public void OpenLevelsStopAtTheMaxAndLifeOnlyPlayersWithoutLivesGetTheLifeDialog()
    {
        using var boot = BootWithChapterOnePassed();
        GameData.SetSingleLevelStar(13, 1);
        GameData.SetAbType("b");
        boot.Run("tap LoginPanel OnClickStartGameButton", "wait 1", "tap GamePlayMainUI OnClickQuit", "wait 1");
        // Level 13 now has a star, but tile 14 stays locked because the max playable level is
        // still 13.
        Assert.False(Tile(14).IsUnlocked());

        GameData.ModLivesCount(-GameData.GetLivesCount());
        string tap = boot.Run("tap Level2 OnClickItem", "wait 1", "show");
        Assert.Contains("dialogs: AddLifeDialog", tap);
        Assert.Contains("screen: LevelPanel", tap);
        // The current level stays at the one entered from the home screen, so tapping level 2
        // started nothing.
        Assert.Equal("Level13", GameManager.CurrentLevel);
    }
}
