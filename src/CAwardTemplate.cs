/*
 * Defines eight award entries keyed "1" to "8" in a static table that Dic fills once on first use
 * and that Lis and Tem read after calling Dic. Each entry pairs an AwardType with a Value, an
 * Icon, a Weight and a Team. Tem finds one entry by its exact colon-joined key, while Lis collects
 * every entry whose key begins with the given colon-terminated prefix.
 */
using System.Collections.Generic;
using System.Text;

    public class CAwardTemplate
    {
        /// <summary>
        /// Shared by every lookup in this class and filled only inside Dic, whose Add throws
        /// ArgumentException if a key repeats.
        /// </summary>
        protected static Dictionary<string, CAwardTemplate> msData = new Dictionary<string, CAwardTemplate>();
        protected static bool msIsInit = false;

        public string key;
        //类型
        public int AwardType;
        // 权重
        public int Weight;
        // 奖励
        public int Value;
        // 图标
        public string Icon;
        // 界面轮播顺序
        public int Team;

        public static List<CAwardTemplate> Lis(params object[] keys)
        {
            Dic();
            string result = string.Empty;
            foreach (var k in keys)
            {
                result += k.ToString() + ":";
            }
            List<CAwardTemplate> list = new List<CAwardTemplate>();
            foreach (var item in msData)
            {
                if ((item.Key + ":").StartsWith(result))
                {
                    list.Add(item.Value);
                }
            }
            return list;
        }
        /// <summary>
        /// Entries are added in key order 1, 2, 4, 5, 3, 6, 7, 8, which is also the order of
        /// non-decreasing Team from 1 to 6; Lis returns them in Dictionary enumeration order, which
        /// that type does not promise to match either order.
        /// </summary>
        public static Dictionary<string, CAwardTemplate> Dic()
        {
            if (!msIsInit)
            {
                msIsInit = true;
                CAwardTemplate o = new CAwardTemplate();
                o.key = "1";
                o.AwardType = 1;
                // All eight entries share Weight 10000, and each AwardType keeps one Icon: type 1
                // uses zp_06, type 2 uses tsa, type 3 uses lf.
                o.Weight = 10000;
                o.Value = 300;
                o.Icon = "zp_06";
                o.Team = 1;
                msData.Add(o.key, o);
                o = new CAwardTemplate();
                o.key = "2";
                o.AwardType = 1;
                o.Weight = 10000;
                o.Value = 200;
                o.Icon = "zp_06";
                o.Team = 2;
                msData.Add(o.key, o);
                o = new CAwardTemplate();
                o.key = "4";
                o.AwardType = 2;
                o.Weight = 10000;
                o.Value = 2;
                o.Icon = "tsa";
                o.Team = 3;
                msData.Add(o.key, o);
                o = new CAwardTemplate();
                o.key = "5";
                o.AwardType = 3;
                o.Weight = 10000;
                o.Value = 10;
                o.Icon = "lf";
                o.Team = 4;
                msData.Add(o.key, o);
                o = new CAwardTemplate();
                o.key = "3";
                o.AwardType = 2;
                o.Weight = 10000;
                o.Value = 1;
                o.Icon = "tsa";
                // Keys 3, 6 and 7 all take Team 5, so Team alone does not identify an entry.
                o.Team = 5;
                msData.Add(o.key, o);
                o = new CAwardTemplate();
                o.key = "6";
                o.AwardType = 3;
                o.Weight = 10000;
                o.Value = 5;
                o.Icon = "lf";
                o.Team = 5;
                msData.Add(o.key, o);
                o = new CAwardTemplate();
                o.key = "7";
                o.AwardType = 1;
                o.Weight = 10000;
                o.Value = 100;
                o.Icon = "zp_06";
                o.Team = 5;
                msData.Add(o.key, o);
                o = new CAwardTemplate();
                o.key = "8";
                o.AwardType = 1;
                o.Weight = 10000;
                o.Value = 50;
                o.Icon = "zp_06";
                o.Team = 6;
                msData.Add(o.key, o);
            }
            return msData;
        }

        public static CAwardTemplate Tem(params object[] keys)
        {
            Dic();
            // Tem(4) builds "4" and returns the AwardType 2 entry with Value 2; Tem(9) finds
            // nothing and returns null.
            var result = new StringBuilder(keys[0].ToString());
            if (keys.Length > 1)
            {
                for (int i = 1; i < keys.Length; i++)
                {
                    result.Append(":").Append(keys[i].ToString());
                }
            }
            CAwardTemplate o;
            if (msData.TryGetValue(result.ToString(), out o))
            {
                return o;
            }
            return null;
        }
    }
