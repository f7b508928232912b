/*
 * Holds four fixed grade entries, keyed Grade1 to Grade4, each carrying a Difference value that
 * falls from 0.1 to 0.02. Dic fills the static table once on first use, and Lis and Tem both call
 * it first, so either can be the first call.
 */
using System.Collections.Generic;
using System.Text;

    public class BRemarkTemplate
    {
        protected static Dictionary<string, BRemarkTemplate> msData = new Dictionary<string, BRemarkTemplate>();
        protected static bool msIsInit = false;

        public string key;
        //难度
        public float Difference;

        /// <summary>
        /// Matches by prefix: each argument gets a trailing colon, and so does each stored key
        /// before the test, so Lis("Grade1") matches "Grade1" but would not match a key such as
        /// "Grade10"; with no arguments the prefix stays empty and every entry is returned.
        /// </summary>
        public static List<BRemarkTemplate> Lis(params object[] keys)
        {
            Dic();
            string result = string.Empty;
            foreach (var k in keys)
            {
                result += k.ToString() + ":";
            }
            List<BRemarkTemplate> list = new List<BRemarkTemplate>();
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
        /// Returns msData itself rather than a copy, so entries a caller adds or removes are seen
        /// by later Lis and Tem calls.
        /// </summary>
        public static Dictionary<string, BRemarkTemplate> Dic()
        {
            if (!msIsInit)
            {
                msIsInit = true;
                BRemarkTemplate o = new BRemarkTemplate();
                o.key = "Grade1";
                o.Difference = 0.1f;
                msData.Add(o.key, o);
                o = new BRemarkTemplate();
                o.key = "Grade2";
                o.Difference = 0.06f;
                msData.Add(o.key, o);
                o = new BRemarkTemplate();
                o.key = "Grade3";
                o.Difference = 0.03f;
                msData.Add(o.key, o);
                o = new BRemarkTemplate();
                o.key = "Grade4";
                o.Difference = 0.02f;
                msData.Add(o.key, o);
            }
            return msData;
        }

        public static BRemarkTemplate Tem(params object[] keys)
        {
            Dic();
            var result = new StringBuilder(keys[0].ToString());
            if (keys.Length > 1)
            {
                for (int i = 1; i < keys.Length; i++)
                {
                    result.Append(":").Append(keys[i].ToString());
                }
            }
            BRemarkTemplate o;
            if (msData.TryGetValue(result.ToString(), out o))
            {
                return o;
            }
            return null;
        }
    }
