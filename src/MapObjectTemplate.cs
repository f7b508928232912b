/*
 * Holds a fixed table of map object records keyed by four-digit strings, built once in code and
 * served through three static accessors. Dic fills the shared static dictionary on its first call
 * and returns it. Lis and Tem both call Dic before reading, so any of the three can be the first
 * call. Tem joins its arguments with colons for one exact-key lookup, while Lis joins them into a
 * prefix and gathers every matching record. Records are stored and returned as the same object
 * references, so a field changed through one caller is seen by all later callers.
 */
using System.Collections.Generic;
using System.Text;

public class MapObjectTemplate
{
	/// <summary>
	/// Lookup key; Dic stores each record under this value, so it must be unique across the table.
	/// </summary>
	public string key;
	/// <summary>
	/// Resource path of the prefab. In the data below it is always Box_NN, with NN the key minus
	/// 1000; key 1017 gives Box_17, for example.
	/// </summary>
	public string PrefabPath;
	/// <summary>
	/// Non-empty only on the records whose IsSpecial is true. There it holds "Box" plus the same
	/// two-digit number as the prefab, e.g. "Box06" for key 1006.
	/// </summary>
	public string SpecialState;
	/// <summary>
	/// 2 on every special record and 0 on all the others.
	/// </summary>
	public float TimeDelay;
	/// <summary>
	/// 5, 10, 15 or 20 on special records and 0 on all the others.
	/// </summary>
	public int BonusScore;
	/// <summary>
	/// True for seven records: 1006, 1007, 1012, 1017, 1020, 1021 and 1022.
	/// </summary>
	public bool IsSpecial;
	/// <summary>
	/// Particle resource path, set only on records 1009 and 1010.
	/// </summary>
	public string WeatherParticle;
	/// <summary>
	/// A colon-separated pair, set on the same two records as WeatherParticle.
	/// </summary>
	public string WeatherAudio;
	/// <summary>
	/// Also a colon-separated pair, set on every special record except 1006.
	/// </summary>
	public string AnimationAudio;
	
	/// <summary>
	/// Shared by every caller for the life of the program; only Dic adds to it, and nothing here
	/// ever clears it.
	/// </summary>
	protected static Dictionary<string, MapObjectTemplate> msData = new Dictionary<string, MapObjectTemplate>();
	/// <summary>
	/// Set to true at the start of the fill rather than at its end; once it is true, Dic never
	/// fills the table again.
	/// </summary>
	protected static bool msIsInit = false;

	/// <summary>
	/// Returns every record whose key begins with the given parts as whole colon-separated
	/// segments. With no arguments the prefix stays empty and every record is returned.
	/// </summary>
	public static List<MapObjectTemplate> Lis(params object[] keys)
	{
		Dic();
		
		// Each part is followed by ":", so (1001) builds "1001:". A null argument throws at
		// ToString.
		string strKey = string.Empty;
		foreach (var k in keys)
		{
			strKey = strKey + k.ToString() + ":";
		}

		List<MapObjectTemplate> list = new List<MapObjectTemplate>();
		foreach (KeyValuePair<string, MapObjectTemplate> item in msData)
		{
			// Appending ":" to the stored key as well makes the match work on whole segments.
			// "1001:" matches key "1001" but would not match a key "10010", since "10010:" differs
			// at its fifth character. No key in this table contains a colon, so a call with two or
			// more parts matches nothing.
			if ((item.Key + ":").StartsWith(strKey))
			{
				list.Add(item.Value);
			}
		}
		// Order follows the dictionary's enumeration. When nothing matches the result is an empty
		// list, never null.
		return list;
	}
	
	/// <summary>
	/// Fills the table on the first call, then returns the same dictionary instance on every call.
	/// Callers get the live dictionary, so adding or removing entries through it changes what Lis
	/// and Tem see afterwards.
	/// </summary>
	public static Dictionary<string, MapObjectTemplate> Dic()
	{
		if (!msIsInit)
		{
			msIsInit = true;
			MapObjectTemplate item = new MapObjectTemplate();
			item.key = "1001";
			item.PrefabPath = "Entities/Items/Prefab/Box_01";
			item.SpecialState = "";
			item.TimeDelay = 0f;
			item.BonusScore = 0;
			item.IsSpecial = false;
			item.WeatherParticle = "";
			item.WeatherAudio = "";
			item.AnimationAudio = "";
			// Add throws ArgumentException on a duplicate key, so a new record needs an unused
			// key. Because msIsInit is already true, such a throw would leave the table partly
			// filled for every later call.
			msData.Add(item.key, item);
			item = new MapObjectTemplate();
			item.key = "1002";
			item.PrefabPath = "Entities/Items/Prefab/Box_02";
			item.SpecialState = "";
			item.TimeDelay = 0f;
			item.BonusScore = 0;
			item.IsSpecial = false;
			item.WeatherParticle = "";
			item.WeatherAudio = "";
			item.AnimationAudio = "";
			msData.Add(item.key, item);
			item = new MapObjectTemplate();
			item.key = "1003";
			item.PrefabPath = "Entities/Items/Prefab/Box_03";
			item.SpecialState = "";
			item.TimeDelay = 0f;
			item.BonusScore = 0;
			item.IsSpecial = false;
			item.WeatherParticle = "";
			item.WeatherAudio = "";
			item.AnimationAudio = "";
			msData.Add(item.key, item);
			item = new MapObjectTemplate();
			item.key = "1004";
			item.PrefabPath = "Entities/Items/Prefab/Box_04";
			item.SpecialState = "";
			item.TimeDelay = 0f;
			item.BonusScore = 0;
			item.IsSpecial = false;
			item.WeatherParticle = "";
			item.WeatherAudio = "";
			item.AnimationAudio = "";
			msData.Add(item.key, item);
			item = new MapObjectTemplate();
			item.key = "1005";
			item.PrefabPath = "Entities/Items/Prefab/Box_05";
			item.SpecialState = "";
			item.TimeDelay = 0f;
			item.BonusScore = 0;
			item.IsSpecial = false;
			item.WeatherParticle = "";
			item.WeatherAudio = "";
			item.AnimationAudio = "";
			msData.Add(item.key, item);
			// The first special record has a SpecialState, a TimeDelay of 2 and a bonus of 5.
			// Unlike the later special records, it has no AnimationAudio.
			item = new MapObjectTemplate();
			item.key = "1006";
			item.PrefabPath = "Entities/Items/Prefab/Box_06";
			item.SpecialState = "Box06";
			item.TimeDelay = 2f;
			item.BonusScore = 5;
			item.IsSpecial = true;
			item.WeatherParticle = "";
			item.WeatherAudio = "";
			item.AnimationAudio = "";
			msData.Add(item.key, item);
			item = new MapObjectTemplate();
			item.key = "1007";
			item.PrefabPath = "Entities/Items/Prefab/Box_07";
			item.SpecialState = "Box07";
			item.TimeDelay = 2f;
			item.BonusScore = 10;
			item.IsSpecial = true;
			item.WeatherParticle = "";
			item.WeatherAudio = "";
			item.AnimationAudio = "Common:bonus5";
			msData.Add(item.key, item);
			item = new MapObjectTemplate();
			item.key = "1008";
			item.PrefabPath = "Entities/Items/Prefab/Box_08";
			item.SpecialState = "";
			item.TimeDelay = 0f;
			item.BonusScore = 0;
			item.IsSpecial = false;
			item.WeatherParticle = "";
			item.WeatherAudio = "";
			item.AnimationAudio = "";
			msData.Add(item.key, item);
			// Records 1009 and 1010 are the only ones with weather particle and weather audio
			// values.
			item = new MapObjectTemplate();
			item.key = "1009";
			item.PrefabPath = "Entities/Items/Prefab/Box_09";
			item.SpecialState = "";
			item.TimeDelay = 0f;
			item.BonusScore = 0;
			item.IsSpecial = false;
			item.WeatherParticle = "Particles/Rains/Rains";
			item.WeatherAudio = "Map:rains";
			item.AnimationAudio = "";
			msData.Add(item.key, item);
			item = new MapObjectTemplate();
			item.key = "1010";
			item.PrefabPath = "Entities/Items/Prefab/Box_10";
			item.SpecialState = "";
			item.TimeDelay = 0f;
			item.BonusScore = 0;
			item.IsSpecial = false;
			item.WeatherParticle = "Particles/Snow/Snow";
			item.WeatherAudio = "Map:snow";
			item.AnimationAudio = "";
			msData.Add(item.key, item);
			item = new MapObjectTemplate();
			item.key = "1011";
			item.PrefabPath = "Entities/Items/Prefab/Box_11";
			item.SpecialState = "";
			item.TimeDelay = 0f;
			item.BonusScore = 0;
			item.IsSpecial = false;
			item.WeatherParticle = "";
			item.WeatherAudio = "";
			item.AnimationAudio = "";
			msData.Add(item.key, item);
			item = new MapObjectTemplate();
			item.key = "1012";
			item.PrefabPath = "Entities/Items/Prefab/Box_12";
			item.SpecialState = "Box12";
			item.TimeDelay = 2f;
			item.BonusScore = 20;
			item.IsSpecial = true;
			item.WeatherParticle = "";
			item.WeatherAudio = "";
			item.AnimationAudio = "Common:bonus2";
			msData.Add(item.key, item);
			item = new MapObjectTemplate();
			item.key = "1013";
			item.PrefabPath = "Entities/Items/Prefab/Box_13";
			item.SpecialState = "";
			item.TimeDelay = 0f;
			item.BonusScore = 0;
			item.IsSpecial = false;
			item.WeatherParticle = "";
			item.WeatherAudio = "";
			item.AnimationAudio = "";
			msData.Add(item.key, item);
			item = new MapObjectTemplate();
			item.key = "1014";
			item.PrefabPath = "Entities/Items/Prefab/Box_14";
			item.SpecialState = "";
			item.TimeDelay = 0f;
			item.BonusScore = 0;
			item.IsSpecial = false;
			item.WeatherParticle = "";
			item.WeatherAudio = "";
			item.AnimationAudio = "";
			msData.Add(item.key, item);
			item = new MapObjectTemplate();
			item.key = "1015";
			item.PrefabPath = "Entities/Items/Prefab/Box_15";
			item.SpecialState = "";
			item.TimeDelay = 0f;
			item.BonusScore = 0;
			item.IsSpecial = false;
			item.WeatherParticle = "";
			item.WeatherAudio = "";
			item.AnimationAudio = "";
			msData.Add(item.key, item);
			item = new MapObjectTemplate();
			item.key = "1016";
			item.PrefabPath = "Entities/Items/Prefab/Box_16";
			item.SpecialState = "";
			item.TimeDelay = 0f;
			item.BonusScore = 0;
			item.IsSpecial = false;
			item.WeatherParticle = "";
			item.WeatherAudio = "";
			item.AnimationAudio = "";
			msData.Add(item.key, item);
			item = new MapObjectTemplate();
			item.key = "1017";
			item.PrefabPath = "Entities/Items/Prefab/Box_17";
			item.SpecialState = "Box17";
			item.TimeDelay = 2f;
			item.BonusScore = 15;
			item.IsSpecial = true;
			item.WeatherParticle = "";
			item.WeatherAudio = "";
			item.AnimationAudio = "Common:bonus1";
			msData.Add(item.key, item);
			item = new MapObjectTemplate();
			item.key = "1018";
			item.PrefabPath = "Entities/Items/Prefab/Box_18";
			item.SpecialState = "";
			item.TimeDelay = 0f;
			item.BonusScore = 0;
			item.IsSpecial = false;
			item.WeatherParticle = "";
			item.WeatherAudio = "";
			item.AnimationAudio = "";
			msData.Add(item.key, item);
			item = new MapObjectTemplate();
			item.key = "1019";
			item.PrefabPath = "Entities/Items/Prefab/Box_19";
			item.SpecialState = "";
			item.TimeDelay = 0f;
			item.BonusScore = 0;
			item.IsSpecial = false;
			item.WeatherParticle = "";
			item.WeatherAudio = "";
			item.AnimationAudio = "";
			msData.Add(item.key, item);
			item = new MapObjectTemplate();
			item.key = "1020";
			item.PrefabPath = "Entities/Items/Prefab/Box_20";
			item.SpecialState = "Box20";
			item.TimeDelay = 2f;
			item.BonusScore = 15;
			item.IsSpecial = true;
			item.WeatherParticle = "";
			item.WeatherAudio = "";
			item.AnimationAudio = "Common:bonus7";
			msData.Add(item.key, item);
			item = new MapObjectTemplate();
			item.key = "1021";
			item.PrefabPath = "Entities/Items/Prefab/Box_21";
			item.SpecialState = "Box21";
			item.TimeDelay = 2f;
			item.BonusScore = 5;
			item.IsSpecial = true;
			item.WeatherParticle = "";
			item.WeatherAudio = "";
			item.AnimationAudio = "Common:bonus4";
			msData.Add(item.key, item);
			item = new MapObjectTemplate();
			item.key = "1022";
			item.PrefabPath = "Entities/Items/Prefab/Box_22";
			item.SpecialState = "Box22";
			item.TimeDelay = 2f;
			item.BonusScore = 10;
			item.IsSpecial = true;
			item.WeatherParticle = "";
			item.WeatherAudio = "";
			item.AnimationAudio = "Common:bonus6";
			msData.Add(item.key, item);
			item = new MapObjectTemplate();
			item.key = "1023";
			item.PrefabPath = "Entities/Items/Prefab/Box_23";
			item.SpecialState = "";
			item.TimeDelay = 0f;
			item.BonusScore = 0;
			item.IsSpecial = false;
			item.WeatherParticle = "";
			item.WeatherAudio = "";
			item.AnimationAudio = "";
			msData.Add(item.key, item);
			item = new MapObjectTemplate();
			item.key = "1024";
			item.PrefabPath = "Entities/Items/Prefab/Box_24";
			item.SpecialState = "";
			item.TimeDelay = 0f;
			item.BonusScore = 0;
			item.IsSpecial = false;
			item.WeatherParticle = "";
			item.WeatherAudio = "";
			item.AnimationAudio = "";
			msData.Add(item.key, item);
			item = new MapObjectTemplate();
			item.key = "1025";
			item.PrefabPath = "Entities/Items/Prefab/Box_25";
			item.SpecialState = "";
			item.TimeDelay = 0f;
			item.BonusScore = 0;
			item.IsSpecial = false;
			item.WeatherParticle = "";
			item.WeatherAudio = "";
			item.AnimationAudio = "";
			msData.Add(item.key, item);
			item = new MapObjectTemplate();
			item.key = "1026";
			item.PrefabPath = "Entities/Items/Prefab/Box_26";
			item.SpecialState = "";
			item.TimeDelay = 0f;
			item.BonusScore = 0;
			item.IsSpecial = false;
			item.WeatherParticle = "";
			item.WeatherAudio = "";
			item.AnimationAudio = "";
			msData.Add(item.key, item);
			item = new MapObjectTemplate();
			item.key = "1027";
			item.PrefabPath = "Entities/Items/Prefab/Box_27";
			item.SpecialState = "";
			item.TimeDelay = 0f;
			item.BonusScore = 0;
			item.IsSpecial = false;
			item.WeatherParticle = "";
			item.WeatherAudio = "";
			item.AnimationAudio = "";
			msData.Add(item.key, item);
			item = new MapObjectTemplate();
			item.key = "1028";
			item.PrefabPath = "Entities/Items/Prefab/Box_28";
			item.SpecialState = "";
			item.TimeDelay = 0f;
			item.BonusScore = 0;
			item.IsSpecial = false;
			item.WeatherParticle = "";
			item.WeatherAudio = "";
			item.AnimationAudio = "";
			msData.Add(item.key, item);
			item = new MapObjectTemplate();
			item.key = "1029";
			item.PrefabPath = "Entities/Items/Prefab/Box_29";
			item.SpecialState = "";
			item.TimeDelay = 0f;
			item.BonusScore = 0;
			item.IsSpecial = false;
			item.WeatherParticle = "";
			item.WeatherAudio = "";
			item.AnimationAudio = "";
			msData.Add(item.key, item);
			item = new MapObjectTemplate();
			item.key = "1030";
			item.PrefabPath = "Entities/Items/Prefab/Box_30";
			item.SpecialState = "";
			item.TimeDelay = 0f;
			item.BonusScore = 0;
			item.IsSpecial = false;
			item.WeatherParticle = "";
			item.WeatherAudio = "";
			item.AnimationAudio = "";
			msData.Add(item.key, item);
		}

		// After the first fill this holds thirty records, keys "1001" through "1030".
		return msData;
	}

	/// <summary>
	/// Returns the single record stored under the arguments joined by ":", or null when no record
	/// has that key. Tem(1001) and Tem("1001") both look up "1001", because each part goes through
	/// ToString.
	/// </summary>
	public static MapObjectTemplate Tem(params object[] keys)
	{
		Dic();
		// keys[0] is read unconditionally. Calling with no arguments throws
		// IndexOutOfRangeException, and a null first argument throws NullReferenceException.
		StringBuilder sb = new StringBuilder(keys[0].ToString());
		
		if (keys.Length > 1)
		{
			for (int i = 1; i < keys.Length; i++)
			{
				// Separators go only between parts, unlike the trailing colon in Lis, so Tem(1001,
				// 2) looks up "1001:2".
				sb.Append(":").Append(keys[i].ToString());
			}
		}

		MapObjectTemplate template;
		if (msData.TryGetValue(sb.ToString(), out template))
		{
			return template;
		}
		return null;
	}
}
