/*
 * Resolves a level-cut template by joining every argument with a colon into one key and reading
 * that key from the shared static table, returning null when no entry matches.
 */
using System.Collections.Generic;
using System.Text;

    public partial class BLevelCutTemplate
    {
        protected static Dictionary<string, BLevelCutTemplate> msData = new Dictionary<string, BLevelCutTemplate>();
        protected static bool msIsInit = false;

        public static BLevelCutTemplate Tem(params object[] keys)
        {
            Dic();
            // keys must hold at least one element; Tem(4, 2) builds the key "4:2".
            var result = new StringBuilder(keys[0].ToString());
            if (keys.Length > 1)
            {
                for (int i = 1; i < keys.Length; i++)
                {
                    result.Append(":").Append(keys[i].ToString());
                }
            }
            BLevelCutTemplate o;
            if (msData.TryGetValue(result.ToString(), out o))
            {
                return o;
            }
            return null;
        }
    }
