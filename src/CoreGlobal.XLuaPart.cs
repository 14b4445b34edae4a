using System;
using System.Text;
using UnityEngine;
using System.Reflection;

public class CoreGlobal
{
    public delegate void RegisterUpdateDelegate();
    public static RegisterUpdateDelegate RegisterUpdate;
    public static RegisterUpdateDelegate RegisterLateUpdate;

    public const int S_OK = 1;
    public const int S_FALSE = 0;
    public const int S_ERROR = -1;

    public const int INDEX_NONE = -1;

    public static StringBuilder s_strBuilder = new StringBuilder(256);

    public static string s_DontDestroyOnLoadScript = "DontDestroyOnLoadScript";

    public static void RemoveDontDestroyOnLoadScript(Type type)
    {

        GameObject dontDestroyScriptObj = GameObject.Find(s_DontDestroyOnLoadScript);
        if (dontDestroyScriptObj != null)
        {
            UnityEngine.Object.DestroyImmediate(dontDestroyScriptObj.GetComponent(type));
        }
    }

    public static Component AddDontDestroyOnLoadScript(Type type, bool isDontDestornOnLoad)
    {
        GameObject dontDestroyScriptObj = GameObject.Find(s_DontDestroyOnLoadScript);
        if (dontDestroyScriptObj == null)
        {
            dontDestroyScriptObj = new GameObject();
            UnityEngine.Object.DontDestroyOnLoad(dontDestroyScriptObj);
            dontDestroyScriptObj.name = s_DontDestroyOnLoadScript;
        }

        var component = dontDestroyScriptObj.GetComponent(type);
        if (!component)
        {
            component = dontDestroyScriptObj.AddComponent(type); ;
#if !ART_RESOURCE
            
            if (isDontDestornOnLoad == true)
            {
                dontDestroyScriptObj.AddComponent(typeof(SingletonMono));
                RegisterUpdate += ((SingletonMono)component).TryUpdate;
                RegisterLateUpdate += ((SingletonMono)component).TryLateUpdate;                
            }
#else
            PropertyInfo argPropertyInfo = type.GetProperty("Instance", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.GetProperty | System.Reflection.BindingFlags.Static);
            if(isDontDestornOnLoad == true && null != argPropertyInfo)
            {
                object obj = argPropertyInfo.GetValue(null,null);

                if(null != obj && obj is SingletonBase)
                {
                    SingletonBase argMono = obj as SingletonBase;

                    argMono.TryUpdate();
                    argMono.TryLateUpdate();
                }
            }
#endif
        }

        return component;
    }

    public static void SetLayerRecursively(GameObject obj, int layer)
    {
        if (null == obj)
            return;

        var transforms = obj.GetComponentsInChildren<Transform>(true);
        for (int i = 0; i < transforms.Length; i++)
        {
            transforms[i].gameObject.layer = layer;
        }
    }
}
