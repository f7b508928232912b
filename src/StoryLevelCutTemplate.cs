/////////////////////////////////////////////////////////\
//--------------これ以降関数や構造を変えないでください--------------//
/////////////////////////////////////////////////////////
using System;
using System.Collections.Generic; 
using System.Text;
using UnityEngine;

/// <summary>
/// One row per level, keyed Level10001 through Level10018. Dic builds all 18 rows once, and Lis and
/// Tem read the same shared dictionary.
/// </summary>
public class StoryLevelCutTemplate
{
/// <summary>
/// Keys contain no colon, so a level is found by its full key, as in Tem("Level10005").
/// Tem("Level", 10005) builds "Level:10005", which matches nothing.
/// </summary>
public string key;
/// <summary>
/// Equals the key in every row.
/// </summary>
public string SpritePath;
/// <summary>
/// TotalCutCount is 1 and TargetNumberOfPieces is 2 in all 18 rows.
/// </summary>
public int TotalCutCount;
public int TargetNumberOfPieces;
/// <summary>
/// "0" in every row, stored as a string, not an int.
/// </summary>
public string MoveId;
/// <summary>
/// True for levels 1, 4, 7, 10, 13 and 16, which is every third level starting at the first. False
/// for the rest.
/// </summary>
public bool WatchVideoToUnlock;
/// <summary>
/// A1 and A2 are filled in every row. Each holds two zero-padded decimals separated by a comma, so
/// a reader splits on the comma and parses each half with a period as the decimal separator. For
/// example, "-00.09,03.75" gives -0.09 and 3.75.
/// </summary>
public string PerfectSliceA1;
public string PerfectSliceA2;
/// <summary>
/// The B and C pairs are empty strings in every row, not null, so code reading them should check
/// for empty before splitting.
/// </summary>
public string PerfectSliceB1;
public string PerfectSliceB2;
public string PerfectSliceC1;
public string PerfectSliceC2;

/// <summary>
/// Shared by all callers, filled only by Dic, and returned by Dic without copying.
/// </summary>
protected static Dictionary<string, StoryLevelCutTemplate> msData = new Dictionary<string, StoryLevelCutTemplate>();
#region 取得用関数

//Getting Functions

/// <summary>
/// 将符合条件的数据取出，作为‘List’返回
/// <para>Fetch data that matches the condition and return it as ‘List’</para>
/// </summary>
public static List<StoryLevelCutTemplate> Lis(params System.Object[] keys)
{
	// The table is built before the prefix loop reads it.
	Dic();
	string prefix = string.Empty;
	foreach (System.Object part in keys)
	{
		// Lis("Level10003") builds "Level10003:", and only the row with that exact key matches.
		prefix += part.ToString() + ":";
	}

	List<StoryLevelCutTemplate> list = new List<StoryLevelCutTemplate>();
	foreach (KeyValuePair<string, StoryLevelCutTemplate> pair in msData)
	{
		// Matching is whole-segment, so Lis("Level1000") returns an empty list rather than levels
		// 1 to 9.
		if ((pair.Key + ":").StartsWith(prefix))
		{
			  list.Add(pair.Value);
		}
	}
	return list;
}

/// <summary>
/// 将数据作为‘Dictionary’返回
/// <para>Return data as‘Dictionary’</para>
/// </summary>
public static Dictionary<string, StoryLevelCutTemplate> Dic()
{
        if (!msIsInit)
        {
            // Raised before the first Add, so the 18 rows are added once. If an Add threw, later
            // calls would return a partly filled table.
            msIsInit = true;
            var dataTable1 = new StoryLevelCutTemplate();
            dataTable1.key = "Level10001";
            dataTable1.SpritePath = "Level10001";
            dataTable1.TotalCutCount = 1;
            dataTable1.TargetNumberOfPieces = 2;
            dataTable1.MoveId = "0";
            dataTable1.WatchVideoToUnlock = true;
            // Across all rows, the first number of each A pair lies between -0.85 and 0.22. The
            // second number of A1 is always positive, from 3.41 to 5.35. The second number of A2
            // is always negative, from -7.84 to -3.86.
            dataTable1.PerfectSliceA1 = "-00.09,03.75";
            // Parsed the same way, this gives -0.16 and -3.86.
            dataTable1.PerfectSliceA2 = "-00.16,-03.86";
            dataTable1.PerfectSliceB1 = string.Empty;
            dataTable1.PerfectSliceB2 = string.Empty;
            dataTable1.PerfectSliceC1 = string.Empty;
            dataTable1.PerfectSliceC2 = string.Empty;
            // Add throws on a repeated key, so each new row needs a new LevelNNNNN string.
            msData.Add(dataTable1.key, dataTable1);

            var dataTable2 = new StoryLevelCutTemplate();
            dataTable2.key = "Level10002";
            dataTable2.SpritePath = "Level10002";
            dataTable2.TotalCutCount = 1;
            dataTable2.TargetNumberOfPieces = 2;
            dataTable2.MoveId = "0";
            dataTable2.WatchVideoToUnlock = false;
            dataTable2.PerfectSliceA1 = "-00.22,03.51";
            dataTable2.PerfectSliceA2 = "-00.33,-06.07";
            dataTable2.PerfectSliceB1 = string.Empty;
            dataTable2.PerfectSliceB2 = string.Empty;
            dataTable2.PerfectSliceC1 = string.Empty;
            dataTable2.PerfectSliceC2 = string.Empty;
            msData.Add(dataTable2.key, dataTable2);

            var dataTable3 = new StoryLevelCutTemplate();
            dataTable3.key = "Level10003";
            dataTable3.SpritePath = "Level10003";
            dataTable3.TotalCutCount = 1;
            dataTable3.TargetNumberOfPieces = 2;
            dataTable3.MoveId = "0";
            dataTable3.WatchVideoToUnlock = false;
            dataTable3.PerfectSliceA1 = "00.05,04.20";
            dataTable3.PerfectSliceA2 = "-00.09,-04.45";
            dataTable3.PerfectSliceB1 = string.Empty;
            dataTable3.PerfectSliceB2 = string.Empty;
            dataTable3.PerfectSliceC1 = string.Empty;
            dataTable3.PerfectSliceC2 = string.Empty;
            msData.Add(dataTable3.key, dataTable3);

            var dataTable4 = new StoryLevelCutTemplate();
            dataTable4.key = "Level10004";
            dataTable4.SpritePath = "Level10004";
            dataTable4.TotalCutCount = 1;
            dataTable4.TargetNumberOfPieces = 2;
            dataTable4.MoveId = "0";
            dataTable4.WatchVideoToUnlock = true;
            dataTable4.PerfectSliceA1 = "00.19,03.41";
            dataTable4.PerfectSliceA2 = "-00.85,-04.58";
            dataTable4.PerfectSliceB1 = string.Empty;
            dataTable4.PerfectSliceB2 = string.Empty;
            dataTable4.PerfectSliceC1 = string.Empty;
            dataTable4.PerfectSliceC2 = string.Empty;
            msData.Add(dataTable4.key, dataTable4);

            var dataTable5 = new StoryLevelCutTemplate();
            dataTable5.key = "Level10005";
            dataTable5.SpritePath = "Level10005";
            dataTable5.TotalCutCount = 1;
            dataTable5.TargetNumberOfPieces = 2;
            dataTable5.MoveId = "0";
            dataTable5.WatchVideoToUnlock = false;
            dataTable5.PerfectSliceA1 = "-00.12,04.65";
            dataTable5.PerfectSliceA2 = "-00.12,-07.53";
            dataTable5.PerfectSliceB1 = string.Empty;
            dataTable5.PerfectSliceB2 = string.Empty;
            dataTable5.PerfectSliceC1 = string.Empty;
            dataTable5.PerfectSliceC2 = string.Empty;
            msData.Add(dataTable5.key, dataTable5);

            var dataTable6 = new StoryLevelCutTemplate();
            dataTable6.key = "Level10006";
            dataTable6.SpritePath = "Level10006";
            dataTable6.TotalCutCount = 1;
            dataTable6.TargetNumberOfPieces = 2;
            dataTable6.MoveId = "0";
            dataTable6.WatchVideoToUnlock = false;
            dataTable6.PerfectSliceA1 = "00.09,04.07";
            dataTable6.PerfectSliceA2 = "00.05,-05.03";
            dataTable6.PerfectSliceB1 = string.Empty;
            dataTable6.PerfectSliceB2 = string.Empty;
            dataTable6.PerfectSliceC1 = string.Empty;
            dataTable6.PerfectSliceC2 = string.Empty;
            msData.Add(dataTable6.key, dataTable6);

            var dataTable7 = new StoryLevelCutTemplate();
            dataTable7.key = "Level10007";
            dataTable7.SpritePath = "Level10007";
            dataTable7.TotalCutCount = 1;
            dataTable7.TargetNumberOfPieces = 2;
            dataTable7.MoveId = "0";
            dataTable7.WatchVideoToUnlock = true;
            dataTable7.PerfectSliceA1 = "-00.12,03.93";
            dataTable7.PerfectSliceA2 = "-00.16,-05.90";
            dataTable7.PerfectSliceB1 = string.Empty;
            dataTable7.PerfectSliceB2 = string.Empty;
            dataTable7.PerfectSliceC1 = string.Empty;
            dataTable7.PerfectSliceC2 = string.Empty;
            msData.Add(dataTable7.key, dataTable7);

            var dataTable8 = new StoryLevelCutTemplate();
            dataTable8.key = "Level10008";
            dataTable8.SpritePath = "Level10008";
            dataTable8.TotalCutCount = 1;
            dataTable8.TargetNumberOfPieces = 2;
            dataTable8.MoveId = "0";
            dataTable8.WatchVideoToUnlock = false;
            dataTable8.PerfectSliceA1 = "00.12,04.03";
            dataTable8.PerfectSliceA2 = "00.16,-05.59";
            dataTable8.PerfectSliceB1 = string.Empty;
            dataTable8.PerfectSliceB2 = string.Empty;
            dataTable8.PerfectSliceC1 = string.Empty;
            dataTable8.PerfectSliceC2 = string.Empty;
            msData.Add(dataTable8.key, dataTable8);

            var dataTable9 = new StoryLevelCutTemplate();
            dataTable9.key = "Level10009";
            dataTable9.SpritePath = "Level10009";
            dataTable9.TotalCutCount = 1;
            dataTable9.TargetNumberOfPieces = 2;
            dataTable9.MoveId = "0";
            dataTable9.WatchVideoToUnlock = false;
            dataTable9.PerfectSliceA1 = "00.12,05.35";
            dataTable9.PerfectSliceA2 = "00.09,-05.45";
            dataTable9.PerfectSliceB1 = string.Empty;
            dataTable9.PerfectSliceB2 = string.Empty;
            dataTable9.PerfectSliceC1 = string.Empty;
            dataTable9.PerfectSliceC2 = string.Empty;
            msData.Add(dataTable9.key, dataTable9);

            var dataTable10 = new StoryLevelCutTemplate();
            dataTable10.key = "Level10010";
            dataTable10.SpritePath = "Level10010";
            dataTable10.TotalCutCount = 1;
            dataTable10.TargetNumberOfPieces = 2;
            dataTable10.MoveId = "0";
            dataTable10.WatchVideoToUnlock = true;
            dataTable10.PerfectSliceA1 = "-00.09,04.27";
            dataTable10.PerfectSliceA2 = "-00.02,-06.70";
            dataTable10.PerfectSliceB1 = string.Empty;
            dataTable10.PerfectSliceB2 = string.Empty;
            dataTable10.PerfectSliceC1 = string.Empty;
            dataTable10.PerfectSliceC2 = string.Empty;
            msData.Add(dataTable10.key, dataTable10);

            var dataTable11 = new StoryLevelCutTemplate();
            dataTable11.key = "Level10011";
            dataTable11.SpritePath = "Level10011";
            dataTable11.TotalCutCount = 1;
            dataTable11.TargetNumberOfPieces = 2;
            dataTable11.MoveId = "0";
            dataTable11.WatchVideoToUnlock = false;
            dataTable11.PerfectSliceA1 = "-00.02,04.93";
            dataTable11.PerfectSliceA2 = "00.19,-07.01";
            dataTable11.PerfectSliceB1 = string.Empty;
            dataTable11.PerfectSliceB2 = string.Empty;
            dataTable11.PerfectSliceC1 = string.Empty;
            dataTable11.PerfectSliceC2 = string.Empty;
            msData.Add(dataTable11.key, dataTable11);

            var dataTable12 = new StoryLevelCutTemplate();
            dataTable12.key = "Level10012";
            dataTable12.SpritePath = "Level10012";
            dataTable12.TotalCutCount = 1;
            dataTable12.TargetNumberOfPieces = 2;
            dataTable12.MoveId = "0";
            dataTable12.WatchVideoToUnlock = false;
            dataTable12.PerfectSliceA1 = "00.22,05.14";
            dataTable12.PerfectSliceA2 = "00.12,-07.84";
            dataTable12.PerfectSliceB1 = string.Empty;
            dataTable12.PerfectSliceB2 = string.Empty;
            dataTable12.PerfectSliceC1 = string.Empty;
            dataTable12.PerfectSliceC2 = string.Empty;
            msData.Add(dataTable12.key, dataTable12);

            var dataTable13 = new StoryLevelCutTemplate();
            dataTable13.key = "Level10013";
            dataTable13.SpritePath = "Level10013";
            dataTable13.TotalCutCount = 1;
            dataTable13.TargetNumberOfPieces = 2;
            dataTable13.MoveId = "0";
            dataTable13.WatchVideoToUnlock = true;
            dataTable13.PerfectSliceA1 = "00.16,04.10";
            dataTable13.PerfectSliceA2 = "00.16,-05.48";
            dataTable13.PerfectSliceB1 = string.Empty;
            dataTable13.PerfectSliceB2 = string.Empty;
            dataTable13.PerfectSliceC1 = string.Empty;
            dataTable13.PerfectSliceC2 = string.Empty;
            msData.Add(dataTable13.key, dataTable13);

            var dataTable14 = new StoryLevelCutTemplate();
            dataTable14.key = "Level10014";
            dataTable14.SpritePath = "Level10014";
            dataTable14.TotalCutCount = 1;
            dataTable14.TargetNumberOfPieces = 2;
            dataTable14.MoveId = "0";
            dataTable14.WatchVideoToUnlock = false;
            dataTable14.PerfectSliceA1 = "00.09,04.24";
            dataTable14.PerfectSliceA2 = "00.05,-05.69";
            dataTable14.PerfectSliceB1 = string.Empty;
            dataTable14.PerfectSliceB2 = string.Empty;
            dataTable14.PerfectSliceC1 = string.Empty;
            dataTable14.PerfectSliceC2 = string.Empty;
            msData.Add(dataTable14.key, dataTable14);

            var dataTable15 = new StoryLevelCutTemplate();
            dataTable15.key = "Level10015";
            dataTable15.SpritePath = "Level10015";
            dataTable15.TotalCutCount = 1;
            dataTable15.TargetNumberOfPieces = 2;
            dataTable15.MoveId = "0";
            dataTable15.WatchVideoToUnlock = false;
            dataTable15.PerfectSliceA1 = "-00.29,03.93";
            dataTable15.PerfectSliceA2 = "-00.36,-05.28";
            dataTable15.PerfectSliceB1 = string.Empty;
            dataTable15.PerfectSliceB2 = string.Empty;
            dataTable15.PerfectSliceC1 = string.Empty;
            dataTable15.PerfectSliceC2 = string.Empty;
            msData.Add(dataTable15.key, dataTable15);

            var dataTable16 = new StoryLevelCutTemplate();
            dataTable16.key = "Level10016";
            dataTable16.SpritePath = "Level10016";
            dataTable16.TotalCutCount = 1;
            dataTable16.TargetNumberOfPieces = 2;
            dataTable16.MoveId = "0";
            dataTable16.WatchVideoToUnlock = true;
            dataTable16.PerfectSliceA1 = "00.12,03.96";
            dataTable16.PerfectSliceA2 = "00.16,-06.76";
            dataTable16.PerfectSliceB1 = string.Empty;
            dataTable16.PerfectSliceB2 = string.Empty;
            dataTable16.PerfectSliceC1 = string.Empty;
            dataTable16.PerfectSliceC2 = string.Empty;
            msData.Add(dataTable16.key, dataTable16);

            var dataTable17 = new StoryLevelCutTemplate();
            dataTable17.key = "Level10017";
            dataTable17.SpritePath = "Level10017";
            dataTable17.TotalCutCount = 1;
            dataTable17.TargetNumberOfPieces = 2;
            dataTable17.MoveId = "0";
            dataTable17.WatchVideoToUnlock = false;
            dataTable17.PerfectSliceA1 = "00.19,04.45";
            dataTable17.PerfectSliceA2 = "00.16,-07.04";
            dataTable17.PerfectSliceB1 = string.Empty;
            dataTable17.PerfectSliceB2 = string.Empty;
            dataTable17.PerfectSliceC1 = string.Empty;
            dataTable17.PerfectSliceC2 = string.Empty;
            msData.Add(dataTable17.key, dataTable17);

            var dataTable18 = new StoryLevelCutTemplate();
            // The last row. Tem("Level10019") returns null.
            dataTable18.key = "Level10018";
            dataTable18.SpritePath = "Level10018";
            dataTable18.TotalCutCount = 1;
            dataTable18.TargetNumberOfPieces = 2;
            dataTable18.MoveId = "0";
            dataTable18.WatchVideoToUnlock = false;
            dataTable18.PerfectSliceA1 = "-00.19,04.24";
            dataTable18.PerfectSliceA2 = "-00.19,-04.58";
            dataTable18.PerfectSliceB1 = string.Empty;
            dataTable18.PerfectSliceB2 = string.Empty;
            dataTable18.PerfectSliceC1 = string.Empty;
            dataTable18.PerfectSliceC2 = string.Empty;
            msData.Add(dataTable18.key, dataTable18);

        }

        // The caller gets the live dictionary, so any change to it is seen by later Lis and Tem
        // calls.
        return msData;

}

/// <summary>
/// 取出对应的数据，作为‘Template’返回
/// <para>Fetch the corresponding data and return it as‘Template’</para>
/// </summary>
public static StoryLevelCutTemplate Tem(params System.Object[] keys)
{
    Dic();

    // Tem() with no arguments throws IndexOutOfRangeException, and a null first argument throws on
    // ToString.
    var keyBuilder = new StringBuilder(keys[0].ToString());
    if (keys.Length > 1)
    {
        for (int i = 1; i < keys.Length; i++)
        {
            // Each further part is added after a colon. Because no key here contains a colon, only
            // single-argument calls can succeed.
            keyBuilder.Append(":").Append(keys[i].ToString());
        }
    }

    StoryLevelCutTemplate template;
    // The built string must equal a stored key exactly.
    if (msData.TryGetValue(keyBuilder.ToString(), out template))
    {
        return template;
    }

    // Unknown levels return null rather than throwing, so callers must check before reading
    // fields.
    return null;

}
#endregion

/// <summary>
/// Starts false through its static initializer, so the first call to Dic, Lis or Tem fills the
/// table.
/// </summary>
protected static bool msIsInit = false; // 执行初始化

       
}
