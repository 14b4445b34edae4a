/*
 * Holds static helpers shared across the program: a reusable StringBuilder, the name of one
 * persistent GameObject that hosts components meant to survive scene loads, integer result codes,
 * delegate fields for registering update callbacks, and a layer setter. The add and remove helpers
 * each find the host by name, so they share it only through that name.
 */
using System.Text;
using System;
using UnityEngine;

public class CoreGlobal
{
    public static System.Text.StringBuilder s_strBuilder = new System.Text.StringBuilder(256);
    public static string s_DontDestroyOnLoadScript = "DontDestroyOnLoadScript";
    public static RegisterUpdateDelegate RegisterUpdate;
    public static RegisterUpdateDelegate RegisterLateUpdate;

    public const int S_OK    =  1;
    public const int S_FALSE =  0;
    public const int S_ERROR = -1;
    public const int INDEX_NONE = -1;

    /// <summary>
    /// Does nothing when the host or the component is missing; DestroyImmediate removes the
    /// component at once rather than at the end of the frame.
    /// </summary>
    public static void RemoveDontDestroyOnLoadScript(Type script)
    {
        GameObject DontDestroyOnLoadScript = GameObject.Find(s_DontDestroyOnLoadScript);
        if (DontDestroyOnLoadScript == null)
            return;

        var comp = DontDestroyOnLoadScript.GetComponent(script);
        if (comp == null)
            return;

        UnityEngine.Object.DestroyImmediate(comp);
    }
    /// <summary>
    /// Creates the shared object on first use and marks it to survive scene loads. With CheckExsit
    /// set, it returns the component of that type that is already there.
    /// </summary>
    public static Component AddDontDestroyOnLoadScript(System.Type script, bool CheckExsit)
    {
        GameObject DontDestroyOnLoadScript = GameObject.Find(s_DontDestroyOnLoadScript);
        if (DontDestroyOnLoadScript == null)
        {
            DontDestroyOnLoadScript = new GameObject(s_DontDestroyOnLoadScript);
            UnityEngine.Object.DontDestroyOnLoad(DontDestroyOnLoadScript);
        }

        if (CheckExsit)
        {
            var comp = DontDestroyOnLoadScript.GetComponent(script);
            if (comp == null)
            {
                return DontDestroyOnLoadScript.AddComponent(script);
            }
            return comp;
        }
        else
        {
            // Adds another instance even if one is already on the host.
            return DontDestroyOnLoadScript.AddComponent(script);
        }
    }

    /// <summary>
    /// Sets the layer on target and on all its children.
    /// </summary>
    public static void SetLayerRecursively(GameObject target, int iLayer)
    {
        if (target == null)
        {
            return;
        }

        // Passing true includes inactive children, and the result also holds target's own
        // transform.
        var transforms = target.GetComponentsInChildren<Transform>(true);
        for (int i = 0; i < transforms.Length; i++)
        {
            transforms[i].gameObject.layer = iLayer;
        }
    }

    public delegate void RegisterUpdateDelegate(System.Action action, string _tag);
}
