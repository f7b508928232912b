// Stands in for the Facebook SDK's FB class (namespace Facebook.Unity): the SDK is never
// initialized here.
namespace Facebook.Unity
{
    public static class FB
    {
        public static bool IsInitialized
        {
            get { return false; }
        }
    }
}
