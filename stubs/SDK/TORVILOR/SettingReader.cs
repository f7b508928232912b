// Stand-in for the maker's SDK TORVILOR.SettingReader: the reader of the game's SettingAsset
// (SettingReader.ScriptableObject).
namespace TORVILOR
{
    public class SettingReader : IScriptableObjectReader<SettingReader, SettingAsset>
    {
    }
}
