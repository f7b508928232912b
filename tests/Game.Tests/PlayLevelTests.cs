/*
 * Plays levels through Boot.StartLevel with a level number and an optional group, then drags cut
 * lines in world coordinates and waits for the result. The tests check shown percentages, result
 * banners, fail reasons, saved stars, crowns, fail counts and gold, and compare how groups "a" and
 * "b" rate the same split. Fail reasons are looked up through StringsTemplate rather than written
 * out. The last test calls Slicer2D directly on a hand-built shape without booting the game.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class PlayLevelTests
{
    [Fact]
    public void HalvesPassWithTheCrownAndNextStartsLevel2()
    {
        using Boot boot = Boot.StartLevel(1);
        Assert.Contains("hud: cuts 1, pieces 2", boot.Run("show"));
        // A vertical cut at x = 0 splits the shape into two equal halves, which earns the crown,
        // opens level 2 and gives 40 gold.
        string settled = boot.Run("drag 0 4 0 -4", "wait 6", "show");
        Assert.Contains("Text_Area(Clone): 50%", settled);
        Assert.Contains("playing Canvas/GamePlayMainUI/ResultBannerPerfect", settled);
        Assert.Equal(1, GameData.GetSingleLevelCrown(1));
        Assert.Equal(2, GameData.GetMaxPlayableLevel());
        Assert.Equal(40, GameData.GetGoldCount());
        Assert.Contains("Top/Text_LevelId: Level 2", boot.Run("tap GamePlayMainUI OnClickNextLevel", "wait 2", "show"));
    }

    [Fact]
    public void AFarLargerPieceFailsWithItsReasonAndTheLevelRestarts()
    {
        using Boot boot = Boot.StartLevel(1);
        // An off-centre cut at x = 1 leaves one piece far larger than the other, so the level
        // fails, records a fail and no stars.
        string failed = boot.Run("drag 1 4 1 -4", "wait 3.3", "show");
        Assert.Contains("Text_FailReason: " + StringsTemplate.Tem("@1011").text, failed);
        Assert.Equal(0, GameData.GetSingleLevelStar(1));
        Assert.Equal(1, GameData.GetLevelFailCount(1));
        // Two seconds later the level restarts with a single piece of the full area 16.
        Assert.Contains("piece levels1(Clone): area 16", boot.Run("wait 2", "show"));
    }

    [Fact]
    public void RevertOnATwoCutLevelRestartsTheShape()
    {
        using Boot boot = Boot.StartLevel(26);
        // Level 26 needs two cuts; after the first, half the area, 8, remains in a piece until the
        // revert restores the whole shape.
        Assert.Contains("area 8", boot.Run("drag 0 4 0 -4", "wait 1", "show"));
        string reverted = boot.Run("tap GamePlayMainUI OnClickRevert", "wait 1", "show");
        Assert.Contains("piece levels26(Clone): area 16", reverted);
        Assert.DoesNotContain("area 8", reverted);
    }

    [Fact]
    public void InGroupBASecondCutsLineMeetsThePiecesOfTheFirst()
    {
        using Boot boot = Boot.StartLevel(26, "b");
        boot.Run("drag 0 4 0 -4", "wait 1");
        Assert.DoesNotContain("[Exception]", boot.Run("drag -2.8 0.1 2.8 0.1"));
        // The line across both halves meets each of them twice.
        FieldInfo points = typeof(Slicer2DController).GetField("_intersectPoint", BindingFlags.NonPublic | BindingFlags.Instance);
        Assert.Equal(4, ((List<Vector2f>)points.GetValue(Object.FindObjectOfType<Slicer2DController>())).Count);
    }

    [Fact]
    public void TheSpreadIsRatedAgainstTheRemarkTableOfTheGroup()
    {
        // A 51/49 split is 3 stars under the first rule and the crown under the new one.
        using (Boot boot = Boot.StartLevel(2))
        {
            // The 0.04 offset gives about a 51/49 split: three stars but no crown in group "a",
            // the crown in group "b".
            boot.Run("drag 0.04 4 0.04 -4", "wait 6");
            Assert.Equal(3, GameData.GetSingleLevelStar(2));
            Assert.Equal(0, GameData.GetSingleLevelCrown(2));
        }
        using (Boot boot = Boot.StartLevel(2, "b"))
        {
            boot.Run("drag 0.04 4 0.04 -4", "wait 6");
            Assert.Equal(1, GameData.GetSingleLevelCrown(2));
        }
    }

    [Fact]
    public void ThirdsAddUpTo100AndAWrongPieceCountScoresNothing()
    {
        using (Boot boot = Boot.StartLevel(66))
        {
            // Cuts at plus and minus two thirds give three equal pieces, shown as 34%, 33% and 33%
            // so the total is 100.
            string settled = boot.Run("drag -0.6667 4 -0.6667 -4", "wait 1", "drag 0.6667 4 0.6667 -4", "wait 6", "show");
            Assert.Contains("Text_Area(Clone): 34%", settled);
            // Splitting on the text yields one more part than there are matches, so subtracting 1
            // counts the 33% labels.
            Assert.Equal(2, settled.Split("Text_Area(Clone): 33%").Length - 1);
            Assert.Equal(1, GameData.GetSingleLevelCrown(66));
        }
        using (Boot boot = Boot.StartLevel(26))
        {
            // Level 26 cut at plus and minus 1 gives three pieces, which the game scores as a
            // failure with no stars.
            string failed = boot.Run("drag -1 4 -1 -4", "wait 1", "drag 1 4 1 -4", "wait 4.5", "show");
            Assert.Contains("Text_FailReason: " + StringsTemplate.Tem("@1013").text, failed);
            Assert.Equal(0, GameData.GetSingleLevelStar(26));
        }
    }

    [Fact]
    public void ALineCrossingAConcaveOutlineTwiceGivesThreePieces()
    {
        // The engine is reset on a temp directory instead of booting the game, so only the slicer
        // is exercised.
        EngineHost.Reset(System.IO.Path.GetTempPath());
        var shape = new GameObject("U");
        // A U shape: a 4 by 4 square with a notch from x = -1 to 1 above y = 0.
        shape.AddComponent<PolygonCollider2D>().SetPath(0, new[]
        {
            new Vector2(-2, -2), new Vector2(2, -2), new Vector2(2, 2), new Vector2(1, 2),
            new Vector2(1, 0), new Vector2(-1, 0), new Vector2(-1, 2), new Vector2(-2, 2)
        });
        shape.AddComponent<Slicer2D>();
        // The line at y = 1 crosses both arms and passes through the notch, leaving the left arm
        // top, the right arm top and the joined lower part as three polygons in one slice.
        List<Slice2D> slices = Slicer2D.LinearSliceAll(new Pair2f(new Vector2f(-3, 1), new Vector2f(3, 1)), Slice2DLayer.Create());
        Assert.Single(slices);
        Assert.Equal(3, slices[0].polygons.Count);
    }
}
