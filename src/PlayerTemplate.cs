/*
 * Holds four fixed player character records, keyed "1001" to "1004". Dic fills the shared static
 * dictionary on first use, Tem finds one record by exact colon-joined key, and Lis collects
 * records whose key starts with the given parts.
 */
using System.Collections.Generic;
using System.Text;

public class PlayerTemplate
{
	public string key;
	public string PrefabPath;
	/// <summary>
	/// All four records use the same values "ChargingState" and "JumpingState"; only key and
	/// PrefabPath differ between them.
	/// </summary>
	public string ChargingState;
	public string JumpingState;
	
	protected static Dictionary<string, PlayerTemplate> msData = new Dictionary<string, PlayerTemplate>();
	protected static bool msIsInit = false;

	/// <summary>
	/// With no arguments every record is returned. Lis(1002) builds "1002:" and matches only key
	/// "1002".
	/// </summary>
	public static List<PlayerTemplate> Lis(params object[] keys)
	{
		Dic();
		
		string strKey = string.Empty;
		foreach (var k in keys)
		{
			strKey = strKey + k.ToString() + ":";
		}

		List<PlayerTemplate> list = new List<PlayerTemplate>();
		foreach (KeyValuePair<string, PlayerTemplate> item in msData)
		{
			if ((item.Key + ":").StartsWith(strKey))
			{
				list.Add(item.Value);
			}
		}
		return list;
	}
	
	public static Dictionary<string, PlayerTemplate> Dic()
	{
		if (!msIsInit)
		{
			msIsInit = true;
			PlayerTemplate item = new PlayerTemplate();
			item.key = "1001";
			item.PrefabPath = "Entities/Character/Prefab/CH_01";
			item.ChargingState = "ChargingState";
			item.JumpingState = "JumpingState";
			msData.Add(item.key, item);
			item = new PlayerTemplate();
			item.key = "1002";
			item.PrefabPath = "Entities/Character/Prefab/CH_02";
			item.ChargingState = "ChargingState";
			item.JumpingState = "JumpingState";
			msData.Add(item.key, item);
			item = new PlayerTemplate();
			item.key = "1003";
			item.PrefabPath = "Entities/Character/Prefab/CH_03";
			item.ChargingState = "ChargingState";
			item.JumpingState = "JumpingState";
			msData.Add(item.key, item);
			item = new PlayerTemplate();
			item.key = "1004";
			item.PrefabPath = "Entities/Character/Prefab/CH_04";
			item.ChargingState = "ChargingState";
			item.JumpingState = "JumpingState";
			msData.Add(item.key, item);
		}

		return msData;
	}

	/// <summary>
	/// Returns null for an unknown key, so Tem(1005) gives null. A call with no arguments throws,
	/// because keys[0] is read first.
	/// </summary>
	public static PlayerTemplate Tem(params object[] keys)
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

		PlayerTemplate template;
		if (msData.TryGetValue(sb.ToString(), out template))
		{
			return template;
		}
		return null;
	}
}
