/*
 * Maps four grade names to a Difference value that shrinks from Grade1 to Grade4. The values are
 * served through a lazily filled static dictionary with exact (Tem) and prefix (Lis) lookups.
 */
using System.Collections.Generic;
using System.Text;

public class RemarkTemplate
{
	public string key;
	/// <summary>
	/// 0.1, 0.06, 0.02 and 0.01 for Grade1 through Grade4, so each later grade holds a smaller
	/// value.
	/// </summary>
	public float Difference;
	
	protected static Dictionary<string, RemarkTemplate> msData = new Dictionary<string, RemarkTemplate>();
	protected static bool msIsInit = false;

	/// <summary>
	/// Keys are whole words, so Lis("Grade") returns nothing: "Grade1:" does not start with
	/// "Grade:". Only Lis() or a full name such as Lis("Grade1") finds records.
	/// </summary>
	public static List<RemarkTemplate> Lis(params object[] keys)
	{
		Dic();
		
		string strKey = string.Empty;
		foreach (var k in keys)
		{
			strKey = strKey + k.ToString() + ":";
		}

		List<RemarkTemplate> list = new List<RemarkTemplate>();
		foreach (KeyValuePair<string, RemarkTemplate> item in msData)
		{
			if ((item.Key + ":").StartsWith(strKey))
			{
				list.Add(item.Value);
			}
		}
		return list;
	}
	
	public static Dictionary<string, RemarkTemplate> Dic()
	{
		if (!msIsInit)
		{
			msIsInit = true;
			RemarkTemplate item = new RemarkTemplate();
			item.key = "Grade1";
			item.Difference = 0.1f;
			msData.Add(item.key, item);
			item = new RemarkTemplate();
			item.key = "Grade2";
			item.Difference = 0.06f;
			msData.Add(item.key, item);
			item = new RemarkTemplate();
			item.key = "Grade3";
			item.Difference = 0.02f;
			msData.Add(item.key, item);
			item = new RemarkTemplate();
			item.key = "Grade4";
			item.Difference = 0.01f;
			msData.Add(item.key, item);
		}

		return msData;
	}

	/// <summary>
	/// Tem("Grade3") finds the 0.02 record, while Tem("Grade", 3) looks up "Grade:3" and returns
	/// null.
	/// </summary>
	public static RemarkTemplate Tem(params object[] keys)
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

		RemarkTemplate template;
		if (msData.TryGetValue(sb.ToString(), out template))
		{
			return template;
		}
		return null;
	}
}
