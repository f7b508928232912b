/*
 * Builds a three-row chapter table on first use and serves it through the same Lis, Dic and Tem
 * lookups as the other tables. The titles are Chinese or English, chosen by a language setting
 * read at that moment. Lis and Tem both call Dic first, so the setting is read on whichever access
 * comes first. The table is never rebuilt, so a later language change leaves the titles unchanged
 * until the process restarts.
 */
using TORVILOR;
/////////////////////////////////////////////////////////\
//--------------これ以降関数や構造を変えないでください--------------//
/////////////////////////////////////////////////////////
using System;
using System.Collections.Generic; 
using System.Text;
using UnityEngine;

public class StoryChapterTemplate
{
/// <summary>
/// Keys "1", "2" and "3" with no colon, so Tem(1) finds chapter 1 through ToString.
/// </summary>
public string key;
public string titleBgPath;
/// <summary>
/// The only field whose value depends on the language branch.
/// </summary>
public string titleTheme;
/// <summary>
/// Each key has the same eight-character string in both branches.
/// </summary>
public string levelColor;

protected static Dictionary<string, StoryChapterTemplate> msData = new Dictionary<string, StoryChapterTemplate>();
#region 取得用関数

//Getting Functions

/// <summary>
/// 将符合条件的数据取出，作为‘List’返回
/// <para>Fetch data that matches the condition and return it as ‘List’</para>
/// </summary>
public static List<StoryChapterTemplate> Lis(params System.Object[] keys)
{
	Dic();
	string prefix = string.Empty;
	foreach (System.Object part in keys)
	{
		prefix += part.ToString() + ":";
	}

	List<StoryChapterTemplate> list = new List<StoryChapterTemplate>();
	foreach (KeyValuePair<string, StoryChapterTemplate> pair in msData)
	{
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
public static Dictionary<string, StoryChapterTemplate> Dic()
{
        if (!msIsInit)
        {
            msIsInit = true;
            // Lowercasing makes the comparison below case-insensitive. Any other value falls into
            // the English branch.
            string language = SettingReader.ScriptableObject.Language.ToString().ToLower();
            if (language == "chinese")
            {
                var dataTable1 = new StoryChapterTemplate();
                dataTable1.key = "1";
                dataTable1.titleBgPath = "Chapter1";
                dataTable1.titleTheme = "死党";
                dataTable1.levelColor = "42E254FF";
                msData.Add(dataTable1.key, dataTable1);

                var dataTable2 = new StoryChapterTemplate();
                dataTable2.key = "2";
                dataTable2.titleBgPath = "Chapter2";
                dataTable2.titleTheme = "救生员";
                dataTable2.levelColor = "42D7E2FF";
                msData.Add(dataTable2.key, dataTable2);

                var dataTable3 = new StoryChapterTemplate();
                dataTable3.key = "3";
                dataTable3.titleBgPath = "Chapter3";
                dataTable3.titleTheme = "意外午餐";
                dataTable3.levelColor = "E29E42FF";
                msData.Add(dataTable3.key, dataTable3);
            }
            else
            {
                // Same keys, paths and colors as the Chinese branch, and only titleTheme differs.
                // A lookup by key finds a row in either language.
                var dataTable1 = new StoryChapterTemplate();
                dataTable1.key = "1";
                dataTable1.titleBgPath = "Chapter1";
                dataTable1.titleTheme = "BFF";
                dataTable1.levelColor = "42E254FF";
                msData.Add(dataTable1.key, dataTable1);

                var dataTable2 = new StoryChapterTemplate();
                dataTable2.key = "2";
                dataTable2.titleBgPath = "Chapter2";
                dataTable2.titleTheme = "LIFEGUARD";
                dataTable2.levelColor = "42D7E2FF";
                msData.Add(dataTable2.key, dataTable2);

                var dataTable3 = new StoryChapterTemplate();
                dataTable3.key = "3";
                dataTable3.titleBgPath = "Chapter3";
                dataTable3.titleTheme = "UNEXPECTED LUNCH";
                dataTable3.levelColor = "E29E42FF";
                msData.Add(dataTable3.key, dataTable3);
            }


        }

        return msData;

}

/// <summary>
/// 取出对应的数据，作为‘Template’返回
/// <para>Fetch the corresponding data and return it as‘Template’</para>
/// </summary>
public static StoryChapterTemplate Tem(params System.Object[] keys)
{
    Dic();

    // Tem(2) and Tem("2") both build "2", because each part goes through ToString.
    var keyBuilder = new StringBuilder(keys[0].ToString());
    if (keys.Length > 1)
    {
        for (int i = 1; i < keys.Length; i++)
        {
            keyBuilder.Append(":").Append(keys[i].ToString());
        }
    }

    StoryChapterTemplate template;
    if (msData.TryGetValue(keyBuilder.ToString(), out template))
    {
        return template;
    }

    // An unknown chapter such as "4" returns null.
    return null;

}
#endregion

protected static bool msIsInit = false; // 执行初始化

       
}
