/*
 * Stores, for chapter keys "1" to "17", three fixed sequences of seven comma-separated numbers
 * named pathA, pathB and pathC. Dic builds the static table once on first use, and both Lis and
 * Tem call it before reading, so no separate setup call is needed. The sequences stay plain
 * strings here; splitting and parsing them is left to the caller.
 */
using System.Collections.Generic;
using System.Text;

    public class ChapterChallenge
    {
        /// <summary>
        /// Keyed by the chapter number as text, so an int and a string argument reach the same
        /// entry once Tem or Lis calls ToString on them.
        /// </summary>
        protected static Dictionary<string, ChapterChallenge> msData = new Dictionary<string, ChapterChallenge>();
        protected static bool msIsInit = false;

        public string key;
        // 路径A
        public string pathA;
        // 路径B
        public string pathB;
        // 路径C
        public string pathC;

        /// <summary>
        /// Appending ':' to both the prefix and each stored key keeps whole key segments apart:
        /// Lis(1) builds "1:", which matches "1" because "1:" starts with it, but not "10" to "17",
        /// whose tested forms begin "10:" and so on; Lis() with no arguments returns all 17
        /// entries.
        /// </summary>
        public static List<ChapterChallenge> Lis(params object[] keys)
        {
            Dic();
            string result = string.Empty;
            foreach (var k in keys)
            {
                result += k.ToString() + ":";
            }
            List<ChapterChallenge> list = new List<ChapterChallenge>();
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
        /// The numbers for key k all fall between 12k - 11 and 12k - 1, so key 3 uses only 25 to 35
        /// and no two keys share a number, while the three sequences of one key may share numbers
        /// in a different order.
        /// </summary>
        public static Dictionary<string, ChapterChallenge> Dic()
        {
            if (!msIsInit)
            {
                // Setting the flag first means later calls skip this block; a repeated key in the
                // Add calls below would throw ArgumentException.
                msIsInit = true;
                ChapterChallenge o = new ChapterChallenge();
                o.key = "1";
                // Every pathA, pathB and pathC string in this table holds exactly seven numbers
                // separated by commas with no spaces.
                o.pathA = "6,4,5,1,8,10,11";
                o.pathB = "3,9,4,7,8,2,5";
                o.pathC = "10,8,5,7,1,11,9";
                msData.Add(o.key, o);
                o = new ChapterChallenge();
                o.key = "2";
                o.pathA = "13,17,16,21,20,15,14";
                o.pathB = "19,18,23,13,17,22,14";
                o.pathC = "15,20,17,23,19,18,21";
                msData.Add(o.key, o);
                o = new ChapterChallenge();
                o.key = "3";
                o.pathA = "25,33,31,26,34,30,28";
                o.pathB = "33,25,29,27,35,32,28";
                o.pathC = "31,29,25,27,35,30,32";
                msData.Add(o.key, o);
                o = new ChapterChallenge();
                o.key = "4";
                o.pathA = "37,45,46,40,38,42,43";
                o.pathB = "45,37,47,44,41,39,42";
                o.pathC = "46,47,37,40,39,38,43";
                msData.Add(o.key, o);
                o = new ChapterChallenge();
                o.key = "5";
                o.pathA = "56,49,54,53,51,52,59";
                o.pathB = "49,56,54,58,50,55,52";
                o.pathC = "54,57,56,58,50,51,52";
                msData.Add(o.key, o);
                o = new ChapterChallenge();
                o.key = "6";
                o.pathA = "70,63,71,68,69,65,66";
                o.pathB = "63,70,67,61,69,64,66";
                o.pathC = "71,67,70,68,66,64,65";
                msData.Add(o.key, o);
                o = new ChapterChallenge();
                o.key = "7";
                o.pathA = "77,80,82,81,75,73,78";
                o.pathB = "80,77,76,81,74,83,73";
                o.pathC = "82,76,77,79,74,75,73";
                msData.Add(o.key, o);
                o = new ChapterChallenge();
                o.key = "8";
                o.pathA = "91,85,88,93,90,95,94";
                o.pathB = "85,91,92,86,95,94,89";
                o.pathC = "88,92,91,87,86,90,94";
                msData.Add(o.key, o);
                o = new ChapterChallenge();
                o.key = "9";
                o.pathA = "97,105,99,98,106,107,101";
                o.pathB = "105,97,103,98,100,102,107";
                o.pathC = "99,103,97,104,100,102,101";
                msData.Add(o.key, o);
                o = new ChapterChallenge();
                // From key 10 onward the keys have two digits, which is where the colon-terminated
                // prefix test in Lis keeps "1" from matching them.
                o.key = "10";
                o.pathA = "118,109,119,110,113,111,114";
                o.pathB = "109,118,117,116,112,113,111";
                o.pathC = "119,117,118,112,115,111,114";
                msData.Add(o.key, o);
                o = new ChapterChallenge();
                o.key = "11";
                o.pathA = "121,122,123,125,127,130,131";
                o.pathB = "122,121,124,126,128,129,130";
                o.pathC = "123,124,121,125,127,129,131";
                msData.Add(o.key, o);
                o = new ChapterChallenge();
                o.key = "12";
                o.pathA = "133,134,135,138,140,142,143";
                o.pathB = "134,133,136,137,139,141,142";
                o.pathC = "135,136,133,137,139,140,142";
                msData.Add(o.key, o);
                o = new ChapterChallenge();
                o.key = "13";
                o.pathA = "145,146,147,150,152,154,155";
                o.pathB = "146,147,149,151,152,153,154";
                o.pathC = "147,148,145,149,150,152,154";
                msData.Add(o.key, o);
                o = new ChapterChallenge();
                o.key = "14";
                o.pathA = "157,158,159,162,164,166,167";
                o.pathB = "158,159,161,163,164,165,166";
                o.pathC = "159,160,157,162,163,164,166";
                msData.Add(o.key, o);
                o = new ChapterChallenge();
                o.key = "15";
                o.pathA = "169,170,171,173,175,177,178";
                o.pathB = "170,169,172,174,176,178,179";
                o.pathC = "171,172,169,173,174,176,179";
                msData.Add(o.key, o);
                o = new ChapterChallenge();
                o.key = "16";
                o.pathA = "181,182,183,185,187,189,191";
                o.pathB = "182,181,184,186,187,189,190";
                o.pathC = "183,184,181,185,188,189,190";
                msData.Add(o.key, o);
                o = new ChapterChallenge();
                o.key = "17";
                o.pathA = "193,194,195,197,199,200,202";
                o.pathB = "194,193,196,198,199,201,203";
                o.pathC = "195,196,193,197,199,201,202";
                // Key 17 is the last entry, so Tem(18) or any higher key finds nothing and returns
                // null.
                msData.Add(o.key, o);
            }
            return msData;
        }

        public static ChapterChallenge Tem(params object[] keys)
        {
            Dic();
            // keys must hold at least one element, since keys[0] is read without a check; Tem(1)
            // and Tem("1") both build the key "1".
            var result = new StringBuilder(keys[0].ToString());
            if (keys.Length > 1)
            {
                for (int i = 1; i < keys.Length; i++)
                {
                    // Extra arguments are joined with ':', so Tem(1, 2) looks up "1:2", which this
                    // single-level table does not hold, and returns null.
                    result.Append(":").Append(keys[i].ToString());
                }
            }
            ChapterChallenge o;
            if (msData.TryGetValue(result.ToString(), out o))
            {
                return o;
            }
            return null;
        }
    }
