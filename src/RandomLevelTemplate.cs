/*
 * Holds twenty-one fixed records, keys "1001" to "1021", each pairing a key with a box string of
 * comma-separated four-digit ids. Dic builds the shared static dictionary once, on its first call.
 * Tem returns one record by exact key or null, and Lis returns every record whose key starts with
 * the given colon-joined parts. The box strings are kept as plain text and are neither split nor
 * checked here.
 */
using System.Collections.Generic;
using System.Text;

public class RandomLevelTemplate
{
	public string key;
	/// <summary>
	/// Comma-separated ids with no spaces, between four and ten per record. Every id lies between
	/// 1001 and 1030, the same range as the MapObjectTemplate keys. An id may repeat within one
	/// list, as 1003 does in record 1001.
	/// </summary>
	public string box;
	
	protected static Dictionary<string, RandomLevelTemplate> msData = new Dictionary<string, RandomLevelTemplate>();
	protected static bool msIsInit = false;

	/// <summary>
	/// Lis() with no arguments returns all 21 records. Lis(1001) matches only key "1001", because a
	/// colon is appended to both the prefix and each stored key.
	/// </summary>
	public static List<RandomLevelTemplate> Lis(params object[] keys)
	{
		Dic();
		
		string strKey = string.Empty;
		foreach (var k in keys)
		{
			strKey = strKey + k.ToString() + ":";
		}

		List<RandomLevelTemplate> list = new List<RandomLevelTemplate>();
		foreach (KeyValuePair<string, RandomLevelTemplate> item in msData)
		{
			if ((item.Key + ":").StartsWith(strKey))
			{
				list.Add(item.Value);
			}
		}
		return list;
	}
	
	public static Dictionary<string, RandomLevelTemplate> Dic()
	{
		if (!msIsInit)
		{
			// msIsInit flips before the records are added. A duplicate key in any Add below would
			// throw and leave the table partly filled, with no second attempt.
			msIsInit = true;
			RandomLevelTemplate item = new RandomLevelTemplate();
			item.key = "1001";
			item.box = "1001,1023,1015,1002,1009,1003,1026,1022,1003,1011";
			msData.Add(item.key, item);
			item = new RandomLevelTemplate();
			item.key = "1002";
			item.box = "1013,1010,1004,1016,1026,1023,1001,1021,1014";
			msData.Add(item.key, item);
			item = new RandomLevelTemplate();
			item.key = "1003";
			// The shortest list, four ids, with 1011 appearing twice.
			item.box = "1011,1011,1028,1012";
			msData.Add(item.key, item);
			item = new RandomLevelTemplate();
			item.key = "1004";
			item.box = "1005,1011,1004,1027,1017,1001,1030,1011";
			msData.Add(item.key, item);
			item = new RandomLevelTemplate();
			item.key = "1005";
			item.box = "1001,1009,1004,1010,1015,1026";
			msData.Add(item.key, item);
			item = new RandomLevelTemplate();
			item.key = "1006";
			item.box = "1008,1028,1007,1011,1013,1030";
			msData.Add(item.key, item);
			item = new RandomLevelTemplate();
			item.key = "1007";
			item.box = "1013,1019,1027,1020,1011,1009,1024,1002";
			msData.Add(item.key, item);
			item = new RandomLevelTemplate();
			item.key = "1008";
			item.box = "1001,1028,1009,1026,1021,1013";
			msData.Add(item.key, item);
			item = new RandomLevelTemplate();
			item.key = "1009";
			item.box = "1030,1029,1020,1018,1027";
			msData.Add(item.key, item);
			item = new RandomLevelTemplate();
			item.key = "1010";
			item.box = "1019,1022,1023,1024,1025,1019,1012,1002";
			msData.Add(item.key, item);
			item = new RandomLevelTemplate();
			item.key = "1011";
			item.box = "1003,1026,1022,1011,1001,1029,1002";
			msData.Add(item.key, item);
			item = new RandomLevelTemplate();
			item.key = "1012";
			item.box = "1026,1028,1001,1021,1014,1013,1010,1029,1007,1016";
			msData.Add(item.key, item);
			item = new RandomLevelTemplate();
			item.key = "1013";
			// 1004, 1011 and 1028 each appear twice in this list.
			item.box = "1004,1011,1028,1025,1004,1011,1028";
			msData.Add(item.key, item);
			item = new RandomLevelTemplate();
			item.key = "1014";
			item.box = "1001,1014,1025,1011,1030,1005,1004,1027";
			msData.Add(item.key, item);
			item = new RandomLevelTemplate();
			item.key = "1015";
			item.box = "1026,1020,1002,1004,1005,1008,1009,1010,1014";
			msData.Add(item.key, item);
			item = new RandomLevelTemplate();
			item.key = "1016";
			item.box = "1013,1023,1014,1015,1024,1006,1028,1011";
			msData.Add(item.key, item);
			item = new RandomLevelTemplate();
			item.key = "1017";
			item.box = "1011,1009,1024,1002,1008,1013,1028";
			msData.Add(item.key, item);
			item = new RandomLevelTemplate();
			item.key = "1018";
			item.box = "1010,1011,1025,1012,1023,1011";
			msData.Add(item.key, item);
			item = new RandomLevelTemplate();
			item.key = "1019";
			item.box = "1026,1018,1007,1003,1013,1006,1019";
			msData.Add(item.key, item);
			item = new RandomLevelTemplate();
			item.key = "1020";
			item.box = "1013,1002,1018,1006,1003,1005,1017,1009,1021";
			msData.Add(item.key, item);
			item = new RandomLevelTemplate();
			item.key = "1021";
			item.box = "1029,1010,1011,1028,1015,1013,1009,1018";
			msData.Add(item.key, item);
		}

		return msData;
	}

	/// <summary>
	/// Joins parts with ":" and no trailing colon, so Tem(1003) looks up "1003". Any key above 1021
	/// gives null.
	/// </summary>
	public static RandomLevelTemplate Tem(params object[] keys)
	{
		Dic();
		StringBuilder sb = new StringBuilder(keys[0].ToString());
		
		if (keys.Length > 1)
		{
			for (int i = 1; i < keys.Length; i++)
			{
				sb.Append(":").Append(keys[i].ToString());
			}
		}

		RandomLevelTemplate template;
		if (msData.TryGetValue(sb.ToString(), out template))
		{
			return template;
		}
		return null;
	}
}
