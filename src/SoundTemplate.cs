/////////////////////////////////////////////////////////\
//--------------これ以降関数や構造を変えないでください--------------//
/////////////////////////////////////////////////////////
using System;
using System.Collections.Generic; 
using System.Text;
using UnityEngine;

/// <summary>
/// Holds one row of the sound table, and its static members hold the whole table. Dic fills the
/// shared dictionary on first use. Lis and Tem both call Dic before reading, so neither can see an
/// unfilled table, whichever of the three is called first.
/// </summary>
public class SoundTemplate
{
/// <summary>
/// Lookup key in "Category:Name" form. Every row built by Dic uses Common, SFX or BGM as the
/// category, and Lis and Tem match against this exact string, colon included.
/// </summary>
public string key;
/// <summary>
/// Both mutex fields are empty strings, not null, in every row that Dic builds.
/// </summary>
public string MutexSoundID;
public string MutexAndStopSoundID;
/// <summary>
/// In every row this equals the part of key after the colon, so "SFX:win" has Name "win".
/// </summary>
public string Name;
/// <summary>
/// Delay is 0 and Volume is 1 in all 19 rows.
/// </summary>
public float Delay;
/// <summary>
/// Only the "BGM:bg" row sets this to true; the other 18 rows set it to false.
/// </summary>
public bool IsLoop;
public float Volume;

/// <summary>
/// One dictionary shared by all callers and filled only inside Dic. Dic returns this same instance,
/// so a caller that adds to it or removes from it changes what Lis and Tem find afterwards.
/// </summary>
protected static Dictionary<string, SoundTemplate> msData = new Dictionary<string, SoundTemplate>();
#region 取得用関数

//Getting Functions

/// <summary>
/// 将符合条件的数据取出，作为‘List’返回
/// <para>Fetch data that matches the condition and return it as ‘List’</para>
/// </summary>
public static List<SoundTemplate> Lis(params System.Object[] keys)
{
	// The loop below reads msData directly, so the table has to be built first.
	Dic();
	string prefix = string.Empty;
	// Each argument becomes a whole segment followed by a colon. Lis("SFX") gives "SFX:" and
	// Lis("SFX", "win") gives "SFX:win:". Lis() with no arguments leaves the prefix empty, which
	// matches every row. A null argument throws when ToString is called on it.
	foreach (System.Object part in keys)
	{
		prefix += part.ToString() + ":";
	}

	List<SoundTemplate> list = new List<SoundTemplate>();
	foreach (KeyValuePair<string, SoundTemplate> pair in msData)
	{
		// Adding a colon to the stored key makes matching work on whole segments. "SFX:win:"
		// starts with "SFX:win:", so an exact key matches. A prefix of "SFX:w:" matches nothing,
		// instead of matching every name that begins with w. Lis("SFX") collects the 17 SFX rows,
		// and Lis("Common") collects only the button row.
		if ((pair.Key + ":").StartsWith(prefix))
		{
			  list.Add(pair.Value);
		}
	}
	// The list follows the dictionary's enumeration order. A prefix that matches nothing gives an
	// empty list, not null.
	return list;
}

/// <summary>
/// 将数据作为‘Dictionary’返回
/// <para>Return data as‘Dictionary’</para>
/// </summary>
public static Dictionary<string, SoundTemplate> Dic()
{
        // The flag is raised before any row is added, so the table is built at most once. If an
        // Add threw part way, later calls would skip this block and return whatever rows were
        // already in.
        if (!msIsInit)
        {
            msIsInit = true;
            var dataTable1 = new SoundTemplate();
            dataTable1.key = "Common:button";
            dataTable1.MutexSoundID = string.Empty;
            dataTable1.MutexAndStopSoundID = string.Empty;
            dataTable1.Name = "button";
            dataTable1.Delay = 0f;
            dataTable1.IsLoop = false;
            dataTable1.Volume = 1f;
            // Dictionary.Add throws on a key that is already present, so each key assigned in this
            // block must be unique.
            msData.Add(dataTable1.key, dataTable1);

            var dataTable2 = new SoundTemplate();
            dataTable2.key = "SFX:titleIn";
            dataTable2.MutexSoundID = string.Empty;
            dataTable2.MutexAndStopSoundID = string.Empty;
            dataTable2.Name = "titleIn";
            dataTable2.Delay = 0f;
            dataTable2.IsLoop = false;
            dataTable2.Volume = 1f;
            msData.Add(dataTable2.key, dataTable2);

            var dataTable3 = new SoundTemplate();
            dataTable3.key = "SFX:measure";
            dataTable3.MutexSoundID = string.Empty;
            dataTable3.MutexAndStopSoundID = string.Empty;
            dataTable3.Name = "measure";
            dataTable3.Delay = 0f;
            dataTable3.IsLoop = false;
            dataTable3.Volume = 1f;
            msData.Add(dataTable3.key, dataTable3);

            var dataTable4 = new SoundTemplate();
            dataTable4.key = "SFX:cut";
            dataTable4.MutexSoundID = string.Empty;
            dataTable4.MutexAndStopSoundID = string.Empty;
            dataTable4.Name = "cut";
            dataTable4.Delay = 0f;
            dataTable4.IsLoop = false;
            dataTable4.Volume = 1f;
            msData.Add(dataTable4.key, dataTable4);

            var dataTable5 = new SoundTemplate();
            dataTable5.key = "SFX:lose";
            dataTable5.MutexSoundID = string.Empty;
            dataTable5.MutexAndStopSoundID = string.Empty;
            dataTable5.Name = "lose";
            dataTable5.Delay = 0f;
            dataTable5.IsLoop = false;
            dataTable5.Volume = 1f;
            msData.Add(dataTable5.key, dataTable5);

            var dataTable6 = new SoundTemplate();
            dataTable6.key = "SFX:win";
            dataTable6.MutexSoundID = string.Empty;
            dataTable6.MutexAndStopSoundID = string.Empty;
            dataTable6.Name = "win";
            dataTable6.Delay = 0f;
            dataTable6.IsLoop = false;
            dataTable6.Volume = 1f;
            msData.Add(dataTable6.key, dataTable6);

            var dataTable7 = new SoundTemplate();
            dataTable7.key = "SFX:starIn";
            dataTable7.MutexSoundID = string.Empty;
            dataTable7.MutexAndStopSoundID = string.Empty;
            dataTable7.Name = "starIn";
            dataTable7.Delay = 0f;
            dataTable7.IsLoop = false;
            dataTable7.Volume = 1f;
            msData.Add(dataTable7.key, dataTable7);

            var dataTable8 = new SoundTemplate();
            dataTable8.key = "SFX:pieceWrong";
            dataTable8.MutexSoundID = string.Empty;
            dataTable8.MutexAndStopSoundID = string.Empty;
            dataTable8.Name = "pieceWrong";
            dataTable8.Delay = 0f;
            dataTable8.IsLoop = false;
            dataTable8.Volume = 1f;
            msData.Add(dataTable8.key, dataTable8);

            var dataTable9 = new SoundTemplate();
            // The only row whose category is BGM, and the only looping row.
            dataTable9.key = "BGM:bg";
            dataTable9.MutexSoundID = string.Empty;
            dataTable9.MutexAndStopSoundID = string.Empty;
            dataTable9.Name = "bg";
            dataTable9.Delay = 0f;
            dataTable9.IsLoop = true;
            dataTable9.Volume = 1f;
            msData.Add(dataTable9.key, dataTable9);

            var dataTable10 = new SoundTemplate();
            dataTable10.key = "SFX:applause";
            dataTable10.MutexSoundID = string.Empty;
            dataTable10.MutexAndStopSoundID = string.Empty;
            dataTable10.Name = "applause";
            dataTable10.Delay = 0f;
            dataTable10.IsLoop = false;
            dataTable10.Volume = 1f;
            msData.Add(dataTable10.key, dataTable10);

            var dataTable11 = new SoundTemplate();
            dataTable11.key = "SFX:openGift";
            dataTable11.MutexSoundID = string.Empty;
            dataTable11.MutexAndStopSoundID = string.Empty;
            dataTable11.Name = "openGift";
            dataTable11.Delay = 0f;
            dataTable11.IsLoop = false;
            dataTable11.Volume = 1f;
            msData.Add(dataTable11.key, dataTable11);

            var dataTable12 = new SoundTemplate();
            dataTable12.key = "SFX:unlockStage";
            dataTable12.MutexSoundID = string.Empty;
            dataTable12.MutexAndStopSoundID = string.Empty;
            dataTable12.Name = "unlockStage";
            dataTable12.Delay = 0f;
            dataTable12.IsLoop = false;
            dataTable12.Volume = 1f;
            msData.Add(dataTable12.key, dataTable12);

            var dataTable13 = new SoundTemplate();
            dataTable13.key = "SFX:finishButton";
            dataTable13.MutexSoundID = string.Empty;
            dataTable13.MutexAndStopSoundID = string.Empty;
            dataTable13.Name = "finishButton";
            dataTable13.Delay = 0f;
            dataTable13.IsLoop = false;
            dataTable13.Volume = 1f;
            msData.Add(dataTable13.key, dataTable13);

            var dataTable14 = new SoundTemplate();
            dataTable14.key = "SFX:challengeUIIn";
            dataTable14.MutexSoundID = string.Empty;
            dataTable14.MutexAndStopSoundID = string.Empty;
            dataTable14.Name = "challengeUIIn";
            dataTable14.Delay = 0f;
            dataTable14.IsLoop = false;
            dataTable14.Volume = 1f;
            msData.Add(dataTable14.key, dataTable14);

            var dataTable15 = new SoundTemplate();
            dataTable15.key = "SFX:challengeIntro";
            dataTable15.MutexSoundID = string.Empty;
            dataTable15.MutexAndStopSoundID = string.Empty;
            dataTable15.Name = "challengeIntro";
            dataTable15.Delay = 0f;
            dataTable15.IsLoop = false;
            dataTable15.Volume = 1f;
            msData.Add(dataTable15.key, dataTable15);

            var dataTable16 = new SoundTemplate();
            dataTable16.key = "SFX:scan";
            dataTable16.MutexSoundID = string.Empty;
            dataTable16.MutexAndStopSoundID = string.Empty;
            dataTable16.Name = "scan";
            dataTable16.Delay = 0f;
            dataTable16.IsLoop = false;
            dataTable16.Volume = 1f;
            msData.Add(dataTable16.key, dataTable16);

            var dataTable17 = new SoundTemplate();
            dataTable17.key = "SFX:scanEnd";
            dataTable17.MutexSoundID = string.Empty;
            dataTable17.MutexAndStopSoundID = string.Empty;
            dataTable17.Name = "scanEnd";
            dataTable17.Delay = 0f;
            dataTable17.IsLoop = false;
            dataTable17.Volume = 1f;
            msData.Add(dataTable17.key, dataTable17);

            var dataTable18 = new SoundTemplate();
            dataTable18.key = "SFX:spinWheel";
            dataTable18.MutexSoundID = string.Empty;
            dataTable18.MutexAndStopSoundID = string.Empty;
            dataTable18.Name = "spinWheel";
            dataTable18.Delay = 0f;
            dataTable18.IsLoop = false;
            dataTable18.Volume = 1f;
            msData.Add(dataTable18.key, dataTable18);

            var dataTable19 = new SoundTemplate();
            dataTable19.key = "SFX:getCoins";
            dataTable19.MutexSoundID = string.Empty;
            dataTable19.MutexAndStopSoundID = string.Empty;
            dataTable19.Name = "getCoins";
            dataTable19.Delay = 0f;
            dataTable19.IsLoop = false;
            dataTable19.Volume = 1f;
            msData.Add(dataTable19.key, dataTable19);

        }

        // Returns the shared dictionary itself, not a copy.
        return msData;

}

/// <summary>
/// 取出对应的数据，作为‘Template’返回
/// <para>Fetch the corresponding data and return it as‘Template’</para>
/// </summary>
public static SoundTemplate Tem(params System.Object[] keys)
{
    // Builds the table first, as Lis does.
    Dic();

    // keys[0] is read without a length check, so Tem() with no arguments throws
    // IndexOutOfRangeException. A null first argument throws on ToString.
    var keyBuilder = new StringBuilder(keys[0].ToString());
    if (keys.Length > 1)
    {
        for (int i = 1; i < keys.Length; i++)
        {
            // Parts are joined with single colons and no trailing colon, so Tem("SFX", "win") and
            // Tem("SFX:win") both build "SFX:win".
            keyBuilder.Append(":").Append(keys[i].ToString());
        }
    }

    SoundTemplate template;
    // Only an exact key matches, unlike Lis. Tem("SFX") returns null because no key is just "SFX".
    if (msData.TryGetValue(keyBuilder.ToString(), out template))
    {
        return template;
    }

    // A missing key returns null instead of throwing, so callers must check the result before
    // using its fields.
    return null;

}
#endregion

/// <summary>
/// Static field initializers run before any static method of the class, so this is false when Dic
/// is first called.
/// </summary>
protected static bool msIsInit = false; // 执行初始化

       
}
