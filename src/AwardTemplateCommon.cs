/// <summary>
/// Plain record of one prize wheel slot, filled from an AwardTemplate or CAwardTemplate row.
/// AwardType is 1 for gold, 2 for free hints and 3 for lives; Value is how many.
/// </summary>
public class AwardTemplateCommon
{
    public string key;
    public int AwardType;
    public int Weight;
    public int Value;
    public string Icon;
    public int Team;
}
