/////////////////////////////////////////////////////////\
//--------------これ以降関数や構造を変えないでください--------------//
/////////////////////////////////////////////////////////
using System;
using System.Collections.Generic; 
using System.Text;
using UnityEngine;

/// <summary>
/// One purchasable item per row. Keys are plain names with no colon, so Tem takes a single argument
/// and Lis with one argument returns at most one row.
/// </summary>
public class StoreTemplate
{
public string key;
/// <summary>
/// In every row this is "Store_" followed by the lowercased key, for example Coin900 gives
/// Store_coin900.
/// </summary>
public string Icon;
public string IapId;
/// <summary>
/// Zero for NoAds. SuperGift and Coin5000 both give 5000, at the same price text.
/// </summary>
public int GetCoin;
/// <summary>
/// A preformatted display string such as "$0.99", not a number, so it must be parsed before it can
/// be compared or summed.
/// </summary>
public string ProductPrice;
/// <summary>
/// Also a string: "2" for NoAds and SuperGift, and "1" for the four Coin rows.
/// </summary>
public string ProductType;

protected static Dictionary<string, StoreTemplate> msData = new Dictionary<string, StoreTemplate>();
#region 取得用関数

//Getting Functions

/// <summary>
/// 将符合条件的数据取出，作为‘List’返回
/// <para>Fetch data that matches the condition and return it as ‘List’</para>
/// </summary>
public static List<StoreTemplate> Lis(params System.Object[] keys)
{
	Dic();
	string prefix = string.Empty;
	foreach (System.Object part in keys)
	{
		prefix += part.ToString() + ":";
	}

	List<StoreTemplate> list = new List<StoreTemplate>();
	foreach (KeyValuePair<string, StoreTemplate> pair in msData)
	{
		// Lis() with no arguments returns all six rows. Lis("Coin") returns none, because the
		// prefix "Coin:" needs a key that is exactly Coin.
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
public static Dictionary<string, StoreTemplate> Dic()
{
        // Raised before the rows are added, so the six rows are built once and later calls return
        // the same dictionary.
        if (!msIsInit)
        {
            msIsInit = true;
            var dataTable1 = new StoreTemplate();
            dataTable1.key = "NoAds";
            dataTable1.Icon = "Store_noads";
            dataTable1.IapId = "st20181128cinoads";
            dataTable1.GetCoin = 0;
            dataTable1.ProductPrice = "$3.99";
            dataTable1.ProductType = "2";
            msData.Add(dataTable1.key, dataTable1);

            var dataTable2 = new StoreTemplate();
            dataTable2.key = "SuperGift";
            dataTable2.Icon = "Store_supergift";
            dataTable2.IapId = "st20190224cisupergift";
            dataTable2.GetCoin = 5000;
            dataTable2.ProductPrice = "$4.99";
            dataTable2.ProductType = "2";
            msData.Add(dataTable2.key, dataTable2);

            var dataTable3 = new StoreTemplate();
            dataTable3.key = "Coin900";
            dataTable3.Icon = "Store_coin900";
            dataTable3.IapId = "st20190224cicoin900";
            dataTable3.GetCoin = 900;
            dataTable3.ProductPrice = "$0.99";
            dataTable3.ProductType = "1";
            msData.Add(dataTable3.key, dataTable3);

            var dataTable4 = new StoreTemplate();
            dataTable4.key = "Coin5000";
            dataTable4.Icon = "Store_coin5000";
            dataTable4.IapId = "st20190224cicoin5000";
            dataTable4.GetCoin = 5000;
            dataTable4.ProductPrice = "$4.99";
            dataTable4.ProductType = "1";
            msData.Add(dataTable4.key, dataTable4);

            var dataTable5 = new StoreTemplate();
            dataTable5.key = "Coin11000";
            dataTable5.Icon = "Store_coin11000";
            dataTable5.IapId = "st20190224cicoin11000";
            dataTable5.GetCoin = 11000;
            dataTable5.ProductPrice = "$9.99";
            dataTable5.ProductType = "1";
            msData.Add(dataTable5.key, dataTable5);

            var dataTable6 = new StoreTemplate();
            dataTable6.key = "Coin24000";
            dataTable6.Icon = "Store_coin24000";
            dataTable6.IapId = "st20190224cicoin24000";
            dataTable6.GetCoin = 24000;
            dataTable6.ProductPrice = "$19.99";
            dataTable6.ProductType = "1";
            msData.Add(dataTable6.key, dataTable6);

        }

        return msData;

}

/// <summary>
/// 取出对应的数据，作为‘Template’返回
/// <para>Fetch the corresponding data and return it as‘Template’</para>
/// </summary>
public static StoreTemplate Tem(params System.Object[] keys)
{
    Dic();

    // Calling Tem() with no arguments throws, because keys[0] is read unchecked.
    var keyBuilder = new StringBuilder(keys[0].ToString());
    if (keys.Length > 1)
    {
        for (int i = 1; i < keys.Length; i++)
        {
            keyBuilder.Append(":").Append(keys[i].ToString());
        }
    }

    StoreTemplate template;
    if (msData.TryGetValue(keyBuilder.ToString(), out template))
    {
        return template;
    }

    // An unknown product name returns null.
    return null;

}
#endregion

protected static bool msIsInit = false; // 执行初始化

       
}
