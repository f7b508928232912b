/*
 * Checks template lookups: Tem joins its parts with a colon and returns the same object as the
 * joined key, unknown keys give null, and Lis matches only whole key parts.
 */
using Xunit;

public class TemplateTests
{
    [Fact]
    public void TemJoinsItsPartsAndLisMatchesWholeKeyParts()
    {
        Assert.Equal("SFX:cut", SoundTemplate.Tem("SFX", "cut").key);
        Assert.Same(SoundTemplate.Tem("SFX:cut"), SoundTemplate.Tem("SFX", "cut"));
        Assert.Null(SoundTemplate.Tem("SFX:getreward"));
        Assert.Contains(SoundTemplate.Lis("SFX"), t => t.key == "SFX:cut");
        // "SF" is only the start of "SFX", not a whole part, so nothing matches.
        Assert.Empty(SoundTemplate.Lis("SF"));
        Assert.Single(BLevelCutTemplate.Lis("Level1"));
        Assert.Equal("levels26", BLevelCutTemplate.Tem("Level26").SpritePath);
        Assert.Null(StringsTemplate.Tem("@9999"));
    }
}
