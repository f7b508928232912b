using UnityEngine;

/// <summary>
/// Base for a behaviour that has one instance: Instance is the scene's T, or a new object
/// carrying one when the scene has none. Subclasses keep their own Awake.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<T>();
                if (_instance == null)
                {
                    _instance = new GameObject(typeof(T).Name).AddComponent<T>();
                }
            }
            return _instance;
        }
    }
}
