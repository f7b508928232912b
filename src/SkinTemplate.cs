/*
 * Lists twelve skins keyed "1" to "12", each with a resource name and a price kept as text. They
 * are served through a lazily filled static dictionary with exact (Tem) and prefix (Lis) lookups.
 * Prices never fall as the key rises, from "0" for skin 1 to "4000" for skins 10 through 12.
 */
using System.Collections.Generic;
using System.Text;

public class SkinTemplate
{
	public string key;
	public string SkinPath;
	/// <summary>
	/// Price is a string, so a caller must parse it before comparing or adding; key "1" has "0".
	/// </summary>
	public string SkinPrice;
	
	protected static Dictionary<string, SkinTemplate> msData = new Dictionary<string, SkinTemplate>();
	protected static bool msIsInit = false;

	/// <summary>
	/// The appended colon keeps prefixes whole. Lis(1) builds "1:" and returns only skin "1", not
	/// "10", "11" or "12", since "10:" does not start with "1:".
	/// </summary>
	public static List<SkinTemplate> Lis(params object[] keys)
	{
		Dic();
		
		string strKey = string.Empty;
		foreach (var k in keys)
		{
			strKey = strKey + k.ToString() + ":";
		}

		List<SkinTemplate> list = new List<SkinTemplate>();
		foreach (KeyValuePair<string, SkinTemplate> item in msData)
		{
			if ((item.Key + ":").StartsWith(strKey))
			{
				list.Add(item.Value);
			}
		}
		return list;
	}
	
	public static Dictionary<string, SkinTemplate> Dic()
	{
		if (!msIsInit)
		{
			msIsInit = true;
			SkinTemplate item = new SkinTemplate();
			// Keys here have no leading zeros, unlike the four-digit keys of the other tables.
			// Tem(1) and Tem("1") both find this record, while Tem("01") returns null.
			item.key = "1";
			item.SkinPath = "skin1";
			item.SkinPrice = "0";
			msData.Add(item.key, item);
			item = new SkinTemplate();
			item.key = "2";
			item.SkinPath = "skin2";
			item.SkinPrice = "300";
			msData.Add(item.key, item);
			item = new SkinTemplate();
			item.key = "3";
			item.SkinPath = "skin3";
			item.SkinPrice = "500";
			msData.Add(item.key, item);
			item = new SkinTemplate();
			item.key = "4";
			item.SkinPath = "skin4";
			item.SkinPrice = "500";
			msData.Add(item.key, item);
			item = new SkinTemplate();
			item.key = "5";
			item.SkinPath = "skin5";
			item.SkinPrice = "1000";
			msData.Add(item.key, item);
			item = new SkinTemplate();
			item.key = "6";
			item.SkinPath = "skin6";
			item.SkinPrice = "1000";
			msData.Add(item.key, item);
			item = new SkinTemplate();
			item.key = "7";
			item.SkinPath = "skin7";
			item.SkinPrice = "2000";
			msData.Add(item.key, item);
			item = new SkinTemplate();
			item.key = "8";
			item.SkinPath = "skin8";
			item.SkinPrice = "2000";
			msData.Add(item.key, item);
			item = new SkinTemplate();
			item.key = "9";
			item.SkinPath = "skin9";
			item.SkinPrice = "2000";
			msData.Add(item.key, item);
			item = new SkinTemplate();
			item.key = "10";
			item.SkinPath = "skin10";
			item.SkinPrice = "4000";
			msData.Add(item.key, item);
			item = new SkinTemplate();
			item.key = "11";
			item.SkinPath = "skin11";
			item.SkinPrice = "4000";
			msData.Add(item.key, item);
			item = new SkinTemplate();
			item.key = "12";
			item.SkinPath = "skin12";
			item.SkinPrice = "4000";
			msData.Add(item.key, item);
		}

		return msData;
	}

	/// <summary>
	/// Returns the stored instance itself, so changing its fields changes the shared table for
	/// every later caller.
	/// </summary>
	public static SkinTemplate Tem(params object[] keys)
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

		SkinTemplate template;
		if (msData.TryGetValue(sb.ToString(), out template))
		{
			return template;
		}
		return null;
	}
}
