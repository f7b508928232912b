/// <summary>
/// Plain field-only record for one level: a key, a sprite path, cut and piece counts, a move id and
/// six paired slice strings.
/// </summary>
public class LevelCutTemplateCommon
{
    public string key;
    public string SpritePath;//图片的路劲
    public int TotalCutCount;
    public int TargetNumberOfPieces;
    public string MoveId;
    public string PerfectSliceA1;
    public string PerfectSliceA2;
    public string PerfectSliceB1;
    public string PerfectSliceB2;
    public string PerfectSliceC1;
    public string PerfectSliceC2;
}
