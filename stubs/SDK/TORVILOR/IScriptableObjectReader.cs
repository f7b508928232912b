// Stand-in for the maker's SDK TORVILOR.IScriptableObjectReader<TReader, TAsset>: a reader class
// whose static ScriptableObject gives its settings asset, made once on first use.
namespace TORVILOR
{
    public class IScriptableObjectReader<TReader, TAsset> where TAsset : class, new()
    {
        private static TAsset sAsset;

        public static TAsset ScriptableObject
        {
            get
            {
                if (sAsset == null)
                {
                    sAsset = new TAsset();
                }
                return sAsset;
            }
        }
    }
}
