/*
 * Provides a fixed table of seven background color pairs keyed "1001" through "1007", built on the
 * first call to Dic and reused afterwards. Each row holds two RGB colors as separate integer
 * fields; Tem returns one row by exact key and Lis returns rows whose key starts with the given
 * segments. Lookups follow the same lazy-build and colon-joining rules as AwardTemplate.
 */
using System;
using System.Collections.Generic;
using System.Text;

public class BgColorTemplate
{
    protected static Dictionary<string, BgColorTemplate> msData = new Dictionary<string, BgColorTemplate>();
    protected static bool msIsInit = false;

    public string key;
    /// <summary>
    /// Components are integers in the 0–255 range as written here, not the 0–1 floats of Unity's
    /// Color, so they would need dividing by 255 to build a Color.
    /// </summary>
    public int R1;
    public int G1;
    public int B1;
    /// <summary>
    /// In every row each component of the second color is lower than the matching one of the first,
    /// so the first color is the lighter end.
    /// </summary>
    public int R2;
    public int G2;
    public int B2;

    /// <summary>
    /// Lis() with no keys returns all seven rows; Lis(1003) builds prefix "1003:" and returns only
    /// that row.
    /// </summary>
    public static List<BgColorTemplate> Lis( params System.Object[] keys )
    {
        Dic();
        String prefix = string.Empty;
        foreach( System.Object part in keys )
        {
            prefix += part.ToString() + ":";
        }
        List<BgColorTemplate> tList = new List<BgColorTemplate>();
        foreach( KeyValuePair<string,BgColorTemplate> pair in msData )
        {
            if( (pair.Key + ":").StartsWith( prefix ) )
            {
                tList.Add( pair.Value );
            }
        }
        return tList;
    }

    public static Dictionary<string,BgColorTemplate> Dic()
    {
        if( msIsInit == false )
        {
            msIsInit = true;


            BgColorTemplate td;

            //#C6E8D9 - #7ebfb9
            td = new BgColorTemplate{
                key = "1001", 
                R1 = 198, 
                G1 = 232, 
                B1 = 217, 
                R2 = 126, 
                G2 = 191, 
                B2 = 185, 
            };
            // Each hex pair in the comment above the row is one component: C6 is 198 for R1, and
            // 7e is 126 for R2.
            msData.Add( td.key, td );

            //#C6E6E8- #7EA4BF
            td = new BgColorTemplate{
                key = "1002", 
                R1 = 198, 
                G1 = 230, 
                B1 = 232, 
                R2 = 126, 
                G2 = 164, 
                B2 = 191, 
            };
            msData.Add( td.key, td );

            //#C6D5E8- #7E84BF
            td = new BgColorTemplate{
                key = "1003", 
                R1 = 198, 
                G1 = 213, 
                B1 = 232, 
                R2 = 126, 
                G2 = 132, 
                B2 = 191, 
            };
            msData.Add( td.key, td );

            //#C8C6E8- #987EBF
            td = new BgColorTemplate{
                key = "1004", 
                R1 = 200, 
                G1 = 198, 
                B1 = 232, 
                R2 = 152, 
                G2 = 126, 
                B2 = 191, 
            };
            msData.Add( td.key, td );

            //#D8C6E8- #B97EBF
            td = new BgColorTemplate{
                key = "1005", 
                R1 = 216, 
                G1 = 198, 
                B1 = 232, 
                R2 = 185, 
                G2 = 126, 
                B2 = 191, 
            };
            msData.Add( td.key, td );

            //#E8C6E6- #BF7EA4
            td = new BgColorTemplate{
                key = "1006", 
                R1 = 232, 
                G1 = 198, 
                B1 = 230, 
                R2 = 191, 
                G2 = 126, 
                B2 = 164, 
            };
            msData.Add( td.key, td );

            //#C6E8C8- #7EBF98
            td = new BgColorTemplate{
                key = "1007", 
                R1 = 198, 
                G1 = 232, 
                B1 = 200, 
                R2 = 126, 
                G2 = 191, 
                B2 = 152, 
            };
            msData.Add( td.key, td );
        }
        return msData;
    }

    /// <summary>
    /// An integer key works because it is turned into a string: Tem(1005) finds key "1005"; calling
    /// with no keys throws on keys[0].
    /// </summary>
    public static BgColorTemplate Tem( params System.Object[] keys )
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
        BgColorTemplate tem;
        if(msData.TryGetValue( keyBuilder.ToString(), out tem ))
        {
            return tem;
        }
        return null;
    }
}
