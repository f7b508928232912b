/*
 * Holds a record of string and count fields, and lists the entries of msData whose colon-separated
 * key begins with the given key parts.
 */
using System.Collections.Generic;

public partial class BLevelCutTemplate
{
    public string key;

    public string SpritePath;

    public int TotalCutCount;

    public int TargetNumberOfPieces;

    public string MoveId;

    public string PerfectSliceA1;

    public string PerfectSliceA2;

    public string PerfectSliceB1;

    public string PerfectSliceB2;

    public string PerfectSliceC1;

    public string PerfectSliceC2;

    public static List<BLevelCutTemplate> Lis(params object[] keys)
    {
        Dic();
        string prefix = string.Empty;
        foreach (object part in keys)
        {
            // Parts (3, 1) build the prefix "3:1:"; a null part throws on ToString.
            prefix = prefix + part.ToString() + ":";
        }
        List<BLevelCutTemplate> list = new List<BLevelCutTemplate>();
        foreach (KeyValuePair<string, BLevelCutTemplate> pair in msData)
        {
            // Appending a colon makes only whole segments match: prefix "3:" matches keys "3" and
            // "3:1" but not "31". With no parts the prefix is empty and every entry matches.
            if ((pair.Key + ":").StartsWith(prefix))
            {
                list.Add(pair.Value);
            }
        }
        return list;
    }
}
