/*
 * Maps integer resource IDs to path strings through a Lua function, reached via a lazily created
 * shared instance; GetResourcePathByID returns an empty string until GetLuaDelegate has bound that
 * function.
 */
using UnityEngine;


internal class ResourcePathManager
{
    private static ResourcePathManager instance;
    public delegate string getResourcePathByID(int id);
    public ResourcePathManager() { }

    public static ResourcePathManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ResourcePathManager();
            }
            return instance;
        }
    }

    getResourcePathByID getresourcepath = null;
    public void GetLuaDelegate()
    {
        // Looks up the Lua global by this key and stores it as the delegate used for every later
        // lookup.
        LuaManager.Instance.Global.Get<string, getResourcePathByID>("__GetResourcePathByID", out getresourcepath);
    }

    public string GetResourcePathByID(int id)
    {
        string path = string.Empty;
        if (getresourcepath != null)
            path = getresourcepath(id);
        return path;
    }
}
