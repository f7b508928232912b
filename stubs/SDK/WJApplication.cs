// Stand-in for the maker's SDK WJApplication: the MonoBehaviour base of the launch scene's
// application object. It keeps its object across scene loads and hands over to SuperOnAwake.
using UnityEngine;

public class WJApplication : MonoBehaviour
{
    protected void Awake()
    {
        DontDestroyOnLoad(gameObject);
        SuperOnAwake();
    }

    protected virtual void SuperOnAwake()
    {
    }
}
