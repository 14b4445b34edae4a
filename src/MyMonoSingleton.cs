using UnityEngine;

/// <summary>
/// MonoBehaviour singleton: the first use of Instance creates a GameObject named after T that
/// survives scene loads, with T added to it.
/// </summary>
public class MyMonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T s_Instance;

    public static T Instance
    {
        get
        {
            if (s_Instance == null)
            {
                GameObject go = new GameObject(typeof(T).Name);
                DontDestroyOnLoad(go);
                s_Instance = go.AddComponent<T>();
            }
            return s_Instance;
        }
    }
}
