/// <summary>
/// Plain field-only record pairing a string key with a float difference value.
/// </summary>
public class RemarkTemplateCommon
{
    public string key;
    public float Difference;
}
