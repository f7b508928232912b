/////////////////////////////////////////////////////////\
//--------------これ以降関数や構造を変えないでください--------------//
/////////////////////////////////////////////////////////
using System;
using System.Collections.Generic; 
using System.Text;
using UnityEngine;

/// <summary>
/// One row holding a four-digit string key and two more string values. Dic builds three rows once,
/// and Lis and Tem read the same shared dictionary.
/// </summary>
public class StartBoxTemplate
{
public string key;
/// <summary>
/// The shown rows hold 1002, 1003 or 1004 here. 1004 is not a key of this table, so Tem("1004")
/// returns null.
/// </summary>
public string MapObjectKey01;
public string MapObjectKey02;

protected static Dictionary<string, StartBoxTemplate> msData = new Dictionary<string, StartBoxTemplate>();
#region 取得用関数

//Getting Functions

/// <summary>
/// 将符合条件的数据取出，作为‘List’返回
/// <para>Fetch data that matches the condition and return it as ‘List’</para>
/// </summary>
public static List<StartBoxTemplate> Lis(params System.Object[] keys)
{
	Dic();
	string prefix = string.Empty;
	foreach (System.Object part in keys)
	{
		prefix += part.ToString() + ":";
	}

	List<StartBoxTemplate> list = new List<StartBoxTemplate>();
	foreach (KeyValuePair<string, StartBoxTemplate> pair in msData)
	{
		// Lis("1001") builds "1001:" and matches only key 1001. Lis("100") matches no row, because
		// a prefix must be a whole segment.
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
public static Dictionary<string, StartBoxTemplate> Dic()
{
        // The flag is set before the rows are added, so the three rows go in only once.
        if (!msIsInit)
        {
            msIsInit = true;
            var dataTable1 = new StartBoxTemplate();
            dataTable1.key = "1001";
            dataTable1.MapObjectKey01 = "1002";
            dataTable1.MapObjectKey02 = "1003";
            msData.Add(dataTable1.key, dataTable1);

            var dataTable2 = new StartBoxTemplate();
            dataTable2.key = "1002";
            dataTable2.MapObjectKey01 = "1002";
            dataTable2.MapObjectKey02 = "1004";
            msData.Add(dataTable2.key, dataTable2);

            var dataTable3 = new StartBoxTemplate();
            dataTable3.key = "1003";
            dataTable3.MapObjectKey01 = "1003";
            dataTable3.MapObjectKey02 = "1004";
            msData.Add(dataTable3.key, dataTable3);

        }

        return msData;

}

/// <summary>
/// 取出对应的数据，作为‘Template’返回
/// <para>Fetch the corresponding data and return it as‘Template’</para>
/// </summary>
public static StartBoxTemplate Tem(params System.Object[] keys)
{
    Dic();

    // Numbers go through ToString, so Tem(1002) and Tem("1002") both look up "1002".
    var keyBuilder = new StringBuilder(keys[0].ToString());
    if (keys.Length > 1)
    {
        for (int i = 1; i < keys.Length; i++)
        {
            keyBuilder.Append(":").Append(keys[i].ToString());
        }
    }

    StartBoxTemplate template;
    if (msData.TryGetValue(keyBuilder.ToString(), out template))
    {
        return template;
    }

    // A key outside 1001 to 1003 returns null.
    return null;

}
#endregion

protected static bool msIsInit = false; // 执行初始化

       
}
