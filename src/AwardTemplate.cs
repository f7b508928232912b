/*
 * Holds a fixed table of award rows keyed by string, built lazily the first time Dic runs. Tem and
 * Lis both call Dic before reading, so no separate setup step is needed and the table is built
 * once. Tem finds one row by joining its keys with colons, while Lis returns each row whose key
 * starts with the given colon-separated segments.
 */
using System;
using System.Collections.Generic;
using System.Text;

public class AwardTemplate
{
    protected static Dictionary<string, AwardTemplate> msData = new Dictionary<string, AwardTemplate>();
    protected static bool msIsInit = false;

    public string key;
    public int AwardType;
    public int Weight;
    public int Value;
    public string Icon;
    public int Team;

    /// <summary>
    /// Adding a colon to both prefix and key matches whole segments only: Lis(1) builds prefix
    /// "1:", which matches key "1" but would not match a key "10". With no arguments the prefix is
    /// empty and all eight rows come back, in the dictionary's unspecified order; a null argument
    /// throws.
    /// </summary>
    public static List<AwardTemplate> Lis( params System.Object[] keys )
    {
        Dic();
        String prefix = string.Empty;
        foreach( System.Object part in keys )
        {
            prefix += part.ToString() + ":";
        }
        List<AwardTemplate> tList = new List<AwardTemplate>();
        foreach( KeyValuePair<string,AwardTemplate> pair in msData )
        {
            if( (pair.Key + ":").StartsWith( prefix ) )
            {
                tList.Add( pair.Value );
            }
        }
        return tList;
    }

    public static Dictionary<string,AwardTemplate> Dic()
    {
        if( msIsInit == false )
        {
            // The flag is set before the rows are added, so later calls skip the build;
            // Dictionary.Add throws on a repeated key, so each key here must be unique.
            msIsInit = true;


            AwardTemplate td;

            td = new AwardTemplate{
                key = "1", 
                AwardType = 1, 
                Weight = 10000, 
                Value = 300, 
                Icon = "zp_06",Team = 1,
            };
            msData.Add( td.key, td );

            td = new AwardTemplate{
                key = "2", 
                AwardType = 1, 
                Weight = 10000, 
                Value = 200, 
                Icon = "zp_06",Team = 2,
            };
            msData.Add( td.key, td );

            td = new AwardTemplate{
                key = "4", 
                AwardType = 2, 
                Weight = 10000, 
                Value = 2, 
                Icon = "tsa",Team = 3,
            };
            msData.Add( td.key, td );

            td = new AwardTemplate{
                key = "5", 
                AwardType = 1, 
                Weight = 10000, 
                Value = 150, 
                Icon = "zp_06",Team = 4,
            };
            msData.Add( td.key, td );

            // Rows "3" and "6" share Team 5, as "7" and "8" share Team 6, so a Team value does not
            // pick out a single row.
            td = new AwardTemplate{
                key = "3", 
                AwardType = 2, 
                Weight = 10000, 
                Value = 1, 
                Icon = "tsa",Team = 5,
            };
            msData.Add( td.key, td );

            td = new AwardTemplate{
                key = "6", 
                AwardType = 1, 
                Weight = 10000, 
                Value = 100, 
                Icon = "zp_06",Team = 5,
            };
            msData.Add( td.key, td );

            td = new AwardTemplate{
                key = "7", 
                AwardType = 2, 
                Weight = 10000, 
                Value = 1, 
                Icon = "tsa",Team = 6,
            };
            msData.Add( td.key, td );

            td = new AwardTemplate{
                key = "8", 
                AwardType = 1, 
                Weight = 10000, 
                Value = 50, 
                Icon = "zp_06",Team = 6,
            };
            msData.Add( td.key, td );
        }
        return msData;
    }

    /// <summary>
    /// At least one key is required, since keys[0] is read unguarded; Tem(4) looks up "4", Tem("a",
    /// 2) looks up "a:2", and a key not in the table returns null.
    /// </summary>
    public static AwardTemplate Tem( params System.Object[] keys )
    {
        Dic();

        StringBuilder keyBuilder = new StringBuilder( keys[0].ToString() );
        if( keys.Length > 1 )
        {
            for( int i = 1; i < keys.Length; i++ )
            {
                keyBuilder.Append( ":" ).Append( keys[ i ].ToString( ) );
            }
        }
        AwardTemplate tem;
        if(msData.TryGetValue( keyBuilder.ToString(), out tem ))
        {
            return tem;
        }
        return null;
    }
}
