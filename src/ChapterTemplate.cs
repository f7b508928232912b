/*
 * Builds a table of 29 chapter display entries, keyed "1" to "29", giving each a background name,
 * a theme title and a colour string. Dic fills it once on first use and picks the Chinese or
 * English title set from the current language setting. Lis and Tem each call Dic before reading,
 * so the language in effect at the first call of any of them decides the titles for the rest of
 * the run.
 */
using System.Collections.Generic;
using System.Text;
using TORVILOR;
/// <summary>
/// One instance per chapter key; instances are created only inside Dic and shared by every caller,
/// so changing a field on a returned entry changes it for all later lookups.
/// </summary>
public class ChapterTemplate
{
    /// <summary>
    /// Keyed by the chapter number as text; the Add calls in Dic throw if a key repeats.
    /// </summary>
    protected static Dictionary<string, ChapterTemplate> msData = new Dictionary<string, ChapterTemplate>();
    /// <summary>
    /// Once true, Dic returns the existing table without reading the language again.
    /// </summary>
    protected static bool msIsInit = false;

    /// <summary>
    /// Same string as the dictionary key, "1" to "29".
    /// </summary>
    public string key;
    // 标题背景路径
    public string titleBgPath;
    // 主题标题文本
    public string titleTheme;
    // 关卡颜色
    public string levelColor;

    /// <summary>
    /// Returns entries whose key equals the colon-joined arguments or extends them past a ':';
    /// Lis(2) builds "2:" and returns only the entry "2", because "20:" to "29:" do not start with
    /// "2:".
    /// </summary>
    public static List<ChapterTemplate> Lis(params object[] keys)
    {
        Dic();
        // With no arguments the prefix stays empty, every key starts with it, and all 29 entries
        // of the loaded language are returned.
        string result = string.Empty;
        foreach (var k in keys)
        {
            // A null argument throws NullReferenceException here; Tem has the same rule.
            result += k.ToString() + ":";
        }
        List<ChapterTemplate> list = new List<ChapterTemplate>();
        // Scans the whole table, so the cost grows with all 29 entries rather than with the number
        // of matches.
        foreach (var item in msData)
        {
            // The ':' is added to the stored key so an exact key also matches the colon-terminated
            // prefix.
            if ((item.Key + ":").StartsWith(result))
            {
                list.Add(item.Value);
            }
        }
        // A new list is built on each call, so the caller may change it without touching msData,
        // though the entries inside are still the shared instances.
        return list;
    }
    /// <summary>
    /// Returns msData itself rather than a copy, so additions or removals by a caller are seen by
    /// Lis and Tem.
    /// </summary>
    public static Dictionary<string, ChapterTemplate> Dic()
    {
        if (!msIsInit)
        {
            // Nothing in this class clears the flag, so the table is never rebuilt and msData
            // keeps these 29 entries unless a caller changes the returned dictionary.
            msIsInit = true;
            // Declared once and reassigned for every entry in whichever branch runs.
            ChapterTemplate o;
            // Lowercasing the text of the setting lets any casing of chinese select the first set;
            // every other value, including languages with no set here, falls through to English.
            string language = SettingReader.ScriptableObject.Language.ToString().ToLower();
            // Both branches add the same 29 keys with identical titleBgPath and levelColor values;
            // only titleTheme differs.
            if (language == "chinese")
            {
                // Each entry is built, filled and added before o is reused for the next one, so
                // every key gets its own instance.
                o = new ChapterTemplate();
                o.key = "1";
                // Background names cycle through Chapter1 to Chapter10: key k uses Chapter((k - 1)
                // mod 10 + 1), so key 14 gives (13 mod 10) + 1 = 4, which is Chapter4.
                o.titleBgPath = "Chapter1";
                o.titleTheme = "入门";
                // Each colour is eight hex digits ending in FF, and each background name always
                // comes with the same colour, as Chapter1 with FFB3CAFF here and at keys 11 and
                // 21.
                o.levelColor = "FFB3CAFF";
                msData.Add(o.key, o);
                o = new ChapterTemplate();
                o.key = "2";
                o.titleBgPath = "Chapter2";
                o.titleTheme = "新手";
                o.levelColor = "FF9194FF";
                msData.Add(o.key, o);
                o = new ChapterTemplate();
                o.key = "3";
                o.titleBgPath = "Chapter3";
                o.titleTheme = "普通";
                o.levelColor = "FEA485FF";
                msData.Add(o.key, o);
                o = new ChapterTemplate();
                o.key = "4";
                o.titleBgPath = "Chapter4";
                o.titleTheme = "进阶";
                o.levelColor = "F4D06EFF";
                msData.Add(o.key, o);
                o = new ChapterTemplate();
                o.key = "5";
                o.titleBgPath = "Chapter5";
                o.titleTheme = "宠物";
                o.levelColor = "ABE462FF";
                msData.Add(o.key, o);
                o = new ChapterTemplate();
                o.key = "6";
                o.titleBgPath = "Chapter6";
                o.titleTheme = "建筑";
                o.levelColor = "6FEDC7FF";
                msData.Add(o.key, o);
                o = new ChapterTemplate();
                o.key = "7";
                o.titleBgPath = "Chapter7";
                o.titleTheme = "食物";
                o.levelColor = "8AD7FFFF";
                msData.Add(o.key, o);
                o = new ChapterTemplate();
                o.key = "8";
                o.titleBgPath = "Chapter8";
                o.titleTheme = "趣味";
                o.levelColor = "929FFFFF";
                msData.Add(o.key, o);
                o = new ChapterTemplate();
                o.key = "9";
                o.titleBgPath = "Chapter9";
                o.titleTheme = "人物";
                o.levelColor = "D0A3FFFF";
                msData.Add(o.key, o);
                o = new ChapterTemplate();
                o.key = "10";
                // Only keys 10 and 20 use Chapter10, because the last pass, keys 21 to 29, stops
                // at Chapter9.
                o.titleBgPath = "Chapter10";
                o.titleTheme = "生活用品";
                o.levelColor = "F390E0FF";
                msData.Add(o.key, o);
                // Keys 11 to 20 make the second pass through the ten backgrounds and colours, so
                // key 11 matches key 1 apart from its title.
                o = new ChapterTemplate();
                o.key = "11";
                o.titleBgPath = "Chapter1";
                o.titleTheme = "冬季";
                o.levelColor = "FFB3CAFF";
                msData.Add(o.key, o);
                o = new ChapterTemplate();
                o.key = "12";
                o.titleBgPath = "Chapter2";
                o.titleTheme = "糖果";
                o.levelColor = "FF9194FF";
                msData.Add(o.key, o);
                o = new ChapterTemplate();
                o.key = "13";
                o.titleBgPath = "Chapter3";
                o.titleTheme = "鸟";
                o.levelColor = "FEA485FF";
                msData.Add(o.key, o);
                o = new ChapterTemplate();
                o.key = "14";
                o.titleBgPath = "Chapter4";
                o.titleTheme = "可爱";
                o.levelColor = "F4D06EFF";
                msData.Add(o.key, o);
                o = new ChapterTemplate();
                o.key = "15";
                o.titleBgPath = "Chapter5";
                o.titleTheme = "怪物";
                o.levelColor = "ABE462FF";
                msData.Add(o.key, o);
                o = new ChapterTemplate();
                o.key = "16";
                o.titleBgPath = "Chapter6";
                o.titleTheme = "食物 2";
                o.levelColor = "6FEDC7FF";
                msData.Add(o.key, o);
                o = new ChapterTemplate();
                o.key = "17";
                o.titleBgPath = "Chapter7";
                o.titleTheme = "动物";
                o.levelColor = "8AD7FFFF";
                msData.Add(o.key, o);
                o = new ChapterTemplate();
                o.key = "18";
                o.titleBgPath = "Chapter8";
                o.titleTheme = "建筑 2";
                o.levelColor = "929FFFFF";
                msData.Add(o.key, o);
                o = new ChapterTemplate();
                o.key = "19";
                o.titleBgPath = "Chapter9";
                o.titleTheme = "家居";
                o.levelColor = "D0A3FFFF";
                msData.Add(o.key, o);
                o = new ChapterTemplate();
                o.key = "20";
                o.titleBgPath = "Chapter10";
                o.titleTheme = "食物 3";
                o.levelColor = "F390E0FF";
                msData.Add(o.key, o);
                o = new ChapterTemplate();
                o.key = "21";
                o.titleBgPath = "Chapter1";
                o.titleTheme = "趣味 2";
                o.levelColor = "FFB3CAFF";
                msData.Add(o.key, o);
                o = new ChapterTemplate();
                o.key = "22";
                o.titleBgPath = "Chapter2";
                o.titleTheme = "海盗";
                o.levelColor = "FF9194FF";
                msData.Add(o.key, o);
                o = new ChapterTemplate();
                o.key = "23";
                o.titleBgPath = "Chapter3";
                o.titleTheme = "动物 2";
                o.levelColor = "FEA485FF";
                msData.Add(o.key, o);
                o = new ChapterTemplate();
                o.key = "24";
                o.titleBgPath = "Chapter4";
                o.titleTheme = "游乐场";
                o.levelColor = "F4D06EFF";
                msData.Add(o.key, o);
                o = new ChapterTemplate();
                o.key = "25";
                o.titleBgPath = "Chapter5";
                o.titleTheme = "交通工具";
                o.levelColor = "ABE462FF";
                msData.Add(o.key, o);
                o = new ChapterTemplate();
                o.key = "26";
                o.titleBgPath = "Chapter6";
                o.titleTheme = "夏季";
                o.levelColor = "6FEDC7FF";
                msData.Add(o.key, o);
                o = new ChapterTemplate();
                o.key = "27";
                o.titleBgPath = "Chapter7";
                o.titleTheme = "饮料";
                o.levelColor = "8AD7FFFF";
                msData.Add(o.key, o);
                o = new ChapterTemplate();
                o.key = "28";
                o.titleBgPath = "Chapter8";
                o.titleTheme = "人物 2";
                o.levelColor = "929FFFFF";
                msData.Add(o.key, o);
                o = new ChapterTemplate();
                o.key = "29";
                o.titleBgPath = "Chapter9";
                o.titleTheme = "趣味 3";
                o.levelColor = "D0A3FFFF";
                // Key 29 closes the Chinese set; Tem(30) in either language returns null.
                msData.Add(o.key, o);
            }
            else
            {
                // Fallback set whose keys 1 to 29 mirror the Chinese set entry for entry, so a
                // given key names the same background and colour whichever set was loaded.
                o = new ChapterTemplate();
                o.key = "1";
                o.titleBgPath = "Chapter1";
                o.titleTheme = "TUTORIAL";
                o.levelColor = "FFB3CAFF";
                msData.Add(o.key, o);
                o = new ChapterTemplate();
                o.key = "2";
                o.titleBgPath = "Chapter2";
                o.titleTheme = "NEWBIE";
                o.levelColor = "FF9194FF";
                msData.Add(o.key, o);
                o = new ChapterTemplate();
                o.key = "3";
                o.titleBgPath = "Chapter3";
                o.titleTheme = "NORMAL";
                o.levelColor = "FEA485FF";
                msData.Add(o.key, o);
                o = new ChapterTemplate();
                o.key = "4";
                o.titleBgPath = "Chapter4";
                o.titleTheme = "HARD";
                o.levelColor = "F4D06EFF";
                msData.Add(o.key, o);
                o = new ChapterTemplate();
                o.key = "5";
                o.titleBgPath = "Chapter5";
                o.titleTheme = "PETS";
                o.levelColor = "ABE462FF";
                msData.Add(o.key, o);
                o = new ChapterTemplate();
                o.key = "6";
                o.titleBgPath = "Chapter6";
                o.titleTheme = "BUILDINGS";
                o.levelColor = "6FEDC7FF";
                msData.Add(o.key, o);
                o = new ChapterTemplate();
                o.key = "7";
                o.titleBgPath = "Chapter7";
                o.titleTheme = "FOOD";
                o.levelColor = "8AD7FFFF";
                msData.Add(o.key, o);
                o = new ChapterTemplate();
                o.key = "8";
                o.titleBgPath = "Chapter8";
                o.titleTheme = "FUN";
                o.levelColor = "929FFFFF";
                msData.Add(o.key, o);
                o = new ChapterTemplate();
                o.key = "9";
                o.titleBgPath = "Chapter9";
                o.titleTheme = "PEOPLE";
                o.levelColor = "D0A3FFFF";
                msData.Add(o.key, o);
                o = new ChapterTemplate();
                o.key = "10";
                o.titleBgPath = "Chapter10";
                o.titleTheme = "LIFE";
                o.levelColor = "F390E0FF";
                msData.Add(o.key, o);
                o = new ChapterTemplate();
                o.key = "11";
                o.titleBgPath = "Chapter1";
                o.titleTheme = "WINTER";
                o.levelColor = "FFB3CAFF";
                msData.Add(o.key, o);
                o = new ChapterTemplate();
                o.key = "12";
                o.titleBgPath = "Chapter2";
                o.titleTheme = "CANDYS";
                o.levelColor = "FF9194FF";
                msData.Add(o.key, o);
                o = new ChapterTemplate();
                o.key = "13";
                o.titleBgPath = "Chapter3";
                o.titleTheme = "BIRDS";
                o.levelColor = "FEA485FF";
                msData.Add(o.key, o);
                o = new ChapterTemplate();
                o.key = "14";
                o.titleBgPath = "Chapter4";
                o.titleTheme = "CUTE";
                o.levelColor = "F4D06EFF";
                msData.Add(o.key, o);
                o = new ChapterTemplate();
                o.key = "15";
                o.titleBgPath = "Chapter5";
                o.titleTheme = "MONSTER";
                o.levelColor = "ABE462FF";
                msData.Add(o.key, o);
                o = new ChapterTemplate();
                o.key = "16";
                o.titleBgPath = "Chapter6";
                o.titleTheme = "FOOD 2";
                o.levelColor = "6FEDC7FF";
                msData.Add(o.key, o);
                o = new ChapterTemplate();
                o.key = "17";
                o.titleBgPath = "Chapter7";
                o.titleTheme = "ANIMAL";
                o.levelColor = "8AD7FFFF";
                msData.Add(o.key, o);
                o = new ChapterTemplate();
                o.key = "18";
                o.titleBgPath = "Chapter8";
                o.titleTheme = "BUILDINGS 2";
                o.levelColor = "929FFFFF";
                msData.Add(o.key, o);
                o = new ChapterTemplate();
                o.key = "19";
                o.titleBgPath = "Chapter9";
                o.titleTheme = "HOMELY";
                o.levelColor = "D0A3FFFF";
                msData.Add(o.key, o);
                o = new ChapterTemplate();
                o.key = "20";
                o.titleBgPath = "Chapter10";
                o.titleTheme = "FOOD 3";
                o.levelColor = "F390E0FF";
                msData.Add(o.key, o);
                o = new ChapterTemplate();
                o.key = "21";
                // Key 21 starts the third round of the background cycle, and keys 21 to 29 reuse
                // Chapter1 to Chapter9.
                o.titleBgPath = "Chapter1";
                o.titleTheme = "FUN 2";
                o.levelColor = "FFB3CAFF";
                msData.Add(o.key, o);
                o = new ChapterTemplate();
                o.key = "22";
                o.titleBgPath = "Chapter2";
                o.titleTheme = "PIRATES";
                o.levelColor = "FF9194FF";
                msData.Add(o.key, o);
                o = new ChapterTemplate();
                o.key = "23";
                o.titleBgPath = "Chapter3";
                o.titleTheme = "ANIMAL 2";
                o.levelColor = "FEA485FF";
                msData.Add(o.key, o);
                o = new ChapterTemplate();
                o.key = "24";
                o.titleBgPath = "Chapter4";
                o.titleTheme = "CARNIVAL";
                o.levelColor = "F4D06EFF";
                msData.Add(o.key, o);
                o = new ChapterTemplate();
                o.key = "25";
                o.titleBgPath = "Chapter5";
                o.titleTheme = "TRANSPORTS";
                o.levelColor = "ABE462FF";
                msData.Add(o.key, o);
                o = new ChapterTemplate();
                o.key = "26";
                o.titleBgPath = "Chapter6";
                o.titleTheme = "SUMMER";
                o.levelColor = "6FEDC7FF";
                msData.Add(o.key, o);
                o = new ChapterTemplate();
                o.key = "27";
                o.titleBgPath = "Chapter7";
                o.titleTheme = "DRINKS";
                o.levelColor = "8AD7FFFF";
                msData.Add(o.key, o);
                o = new ChapterTemplate();
                o.key = "28";
                o.titleBgPath = "Chapter8";
                o.titleTheme = "PEOPLE 2";
                o.levelColor = "929FFFFF";
                msData.Add(o.key, o);
                o = new ChapterTemplate();
                o.key = "29";
                o.titleBgPath = "Chapter9";
                o.titleTheme = "FUN 3";
                o.levelColor = "D0A3FFFF";
                // Last English entry; both sets end at key 29.
                msData.Add(o.key, o);
            }
        }
        // Returned whether or not this call did the filling, so repeated calls cost only the flag
        // check.
        return msData;
    }

    /// <summary>
    /// Looks up one entry by exact key; Tem(5) builds "5" and returns the entry keyed "5", while a
    /// missing key returns null rather than throwing.
    /// </summary>
    public static ChapterTemplate Tem(params object[] keys)
    {
        Dic();
        // keys must hold at least one element, since keys[0] is read with no length check.
        var result = new StringBuilder(keys[0].ToString());
        if (keys.Length > 1)
        {
            for (int i = 1; i < keys.Length; i++)
            {
                // Further arguments are joined after ':', so Tem(3, 1) asks for "3:1"; no key in
                // this table contains ':', so any call with more than one argument returns null.
                result.Append(":").Append(keys[i].ToString());
            }
        }
        ChapterTemplate o;
        // TryGetValue avoids the KeyNotFoundException the indexer would raise for an unknown key.
        if (msData.TryGetValue(result.ToString(), out o))
        {
            return o;
        }
        // Returned both for a key outside 1 to 29 and for a key of a different form, such as "01",
        // since the match is on exact text.
        return null;
    }
}
