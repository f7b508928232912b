// Stand-in for the maker's SDK TORVILOR.SettingAsset: the game's settings. Language is English
// unless the settings the game ships say otherwise: an optional Resources/settings.json beside
// the build's output, such as {"Language":"Chinese"}.
using System;
using System.IO;
using System.Text.Json;

namespace TORVILOR
{
    public enum Language
    {
        English,
        Chinese,
    }

    public class SettingAsset
    {
        public Language Language = Language.English;

        public SettingAsset()
        {
            string path = Path.Combine(AppContext.BaseDirectory, "Resources", "settings.json");
            if (!File.Exists(path))
            {
                return;
            }
            using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(path)))
            {
                JsonElement value;
                if (doc.RootElement.TryGetProperty("Language", out value))
                {
                    Language = (Language)Enum.Parse(typeof(Language), value.GetString(), true);
                }
            }
        }
    }
}
