/*
 * Checks GameData's stored progress without booting the game. Each test points EngineHost at an
 * empty temporary folder, so every value starts at its default, and deletes the folder afterwards.
 * The tests cover the lives count and its event, best-only stars and crowns and their totals, max
 * playable levels that only rise, values read back from PlayerPrefs and the A/B group flags.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The game keeps its state in statics (GameData's events, PlayerPrefs, the engine), so no two
// tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameDataTests : IDisposable
{
    private readonly string _dataPath;

    public GameDataTests()
    {
        _dataPath = Path.Combine(Path.GetTempPath(), "GameDataTests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(_dataPath);
        // With a fresh folder the tests see the defaults asserted below: 25 lives, max level 1,
        // story level 10001 and group a.
        EngineHost.Reset(_dataPath);
    }

    public void Dispose()
    {
        Directory.Delete(_dataPath, true);
    }

    [Fact]
    public void LivesStayWithinBoundsAndTheEventCarriesTheNewTotal()
    {
        List<int> totals = new List<int>();
        Action<int> onLives = totals.Add;
        // OnLivesUpdate is static, so the handler is removed in finally; if left attached, it
        // would keep collecting totals during later tests.
        GameData.OnLivesUpdate += onLives;
        try
        {
            Assert.Equal(25, GameData.GetLivesCount());

            GameData.ModLivesCount(5);
            GameData.ModLivesCount(-30);
            GameData.ModLivesCount(-1);
            GameData.ModLivesCount(3);

            // Traced from 25: +5 stays at 25, -30 stops at 0, -1 stays at 0, and +3 gives 3; the
            // event fires on every call, even when the total does not change.
            Assert.Equal(new[] { 25, 0, 0, 3 }, totals);
            Assert.Equal(3, GameData.GetLivesCount());
        }
        finally
        {
            GameData.OnLivesUpdate -= onLives;
        }
    }

    [Fact]
    public void AWorseReplayNeverLowersStarsOrCrown()
    {
        // A perfect pass as GameManager stores it: crown 1 and star 4, kept as 3 stars.
        GameData.SetSingleLevelCrown(5, 1);
        GameData.SetSingleLevelStar(5, 4);
        GameData.SetSingleLevelCrown(5, 0);
        GameData.SetSingleLevelStar(5, 1);

        // The worse replay changed nothing; the star is kept as 3, while the gold star level still
        // reports the 4 that was written.
        Assert.Equal(1, GameData.GetSingleLevelCrown(5));
        Assert.Equal(3, GameData.GetSingleLevelStar(5));
        Assert.Equal(4, GameData.GetSingleLevelGoldStarLevel(5));

        // A better replay adds only its gain to the totals.
        GameData.SetSingleLevelStar(6, 1);
        GameData.SetSingleLevelStar(6, 2);
        // Level 5's 3 stars, plus level 6's 1 and then its gain of 1, make 5; only level 5 has a
        // crown.
        Assert.Equal(5, GameData.GetTotalStarCount());
        Assert.Equal(1, GameData.GetTotalCrownCount());

        // Story levels, numbered from 10001, follow the same best-only rule with totals of their
        // own, untouched by the 5 stars above.
        GameData.SetSingleStoryLevelCrown(10001, 1);
        GameData.SetSingleStoryLevelStar(10001, 3);
        GameData.SetSingleStoryLevelCrown(10001, 0);
        GameData.SetSingleStoryLevelStar(10001, 2);
        Assert.Equal(1, GameData.GetSingleStoryLevelCrown(10001));
        Assert.Equal(3, GameData.GetSingleStoryLevelStar(10001));
        Assert.Equal(3, GameData.GetTotalStoryStarCount());
        Assert.Equal(1, GameData.GetTotalStoryCrownCount());
    }

    [Fact]
    public void TheMaxPlayableLevelOnlyRises()
    {
        Assert.Equal(1, GameData.GetMaxPlayableLevel());
        GameData.SetMaxPlayableLevel(5);
        // Writing 3 after 5 is ignored.
        GameData.SetMaxPlayableLevel(3);
        Assert.Equal(5, GameData.GetMaxPlayableLevel());

        Assert.Equal(10001, GameData.GetMaxPlayableStoryLevel());
        GameData.SetMaxPlayableStoryLevel(10003);
        GameData.SetMaxPlayableStoryLevel(10002);
        Assert.Equal(10003, GameData.GetMaxPlayableStoryLevel());
    }

    [Fact]
    public void ProgressWrittenByOtherCodeOrClearedIsReadBack()
    {
        GameData.SetMaxPlayableLevel(7);
        // GameData reads this PlayerPrefs key on every call rather than keeping its own copy, so
        // the 40 written behind its back is what comes back.
        PlayerPrefs.SetInt("FiftyFifty_MaxPlayableLevel", 40);
        Assert.Equal(40, GameData.GetMaxPlayableLevel());

        GameData.ModLivesCount(-10);
        // After DeleteAll, both values fall back to their defaults.
        PlayerPrefs.DeleteAll();
        Assert.Equal(1, GameData.GetMaxPlayableLevel());
        Assert.Equal(25, GameData.GetLivesCount());
    }

    [Theory]
    [InlineData("a")]
    [InlineData("b")]
    [InlineData("c")]
    public void TheGoldLifeAndLifeOnlyVariantsExcludeEachOther(string abType)
    {
        GameData.SetAbType(abType);

        // In each group, exactly one of the three economies is on.
        int economies = (GameData.IsGoldVersion() ? 1 : 0) + (GameData.IsLifeVersion() ? 1 : 0) + (GameData.IsOnlyLifeVersion() ? 1 : 0);
        Assert.Equal(1, economies);
        Assert.False(GameData.IsPlayInterstitialBeforeShowButtons() && GameData.IsPlayInterstitialAfterPressButtons());
    }

    [Fact]
    public void SwitchingTheGroupBetweenAAndBTurnsTheVariantsOver()
    {
        Assert.Equal("a", GameData.GetAbType());
        bool[] groupA = Variants();
        GameData.SetAbType("b");
        bool[] groupB = Variants();

        for (int i = 0; i < groupA.Length; i++)
        {
            // Every flag in Variants differs between groups a and b.
            Assert.NotEqual(groupA[i], groupB[i]);
        }
    }

    /// <summary>
    /// Only flags that groups a and b set oppositely belong here; adding one that both groups share
    /// makes the test above fail.
    /// </summary>
    private static bool[] Variants()
    {
        return new[]
        {
            GameData.IsGoldVersion(),
            GameData.IsOnlyLifeVersion(),
            GameData.IsStoryLevelVersion(),
            GameData.IsWatchVideoUnlockVersion(),
            GameData.Is3StarPopupWatchVideo(),
            GameData.IsNewFirst32Levels(),
            GameData.IsNewRemarkRule(),
            GameData.IsShowIntersectPointVersion(),
            GameData.IsEarlyInsertVideoVersion(),
            GameData.IsPlayInterstitialBeforeShowButtons(),
            GameData.IsShowInterstitialAfterApplicationFocus(),
        };
    }
}
