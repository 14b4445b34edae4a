/*
 * Owns the single xLua environment and supplies its script loader, which maps a require name to a
 * path under one of three roots. In internet mode, a script is read from FileSystem when possible,
 * and otherwise taken once from bytes pushed in by LoadBuffer. In local mode, the three roots are
 * scanned once and only listed files load. LoadBuffer and the loader share m_dic under m_dataLock.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using XLua;

public class LuaManager
{
    private const string c_RootPath = "Lua/";
    private const string c_FRootPath = "LuaF/";
    private const string c_ERootPath = "LuaE/";
    protected LuaEnv luaenv = new LuaEnv();
    private static LuaManager s_Instance = null;
    /// <summary>
    /// Preloaded script bytes keyed by the full relative path, such as "Lua/main.lua". Each entry
    /// is removed when the loader hands it out.
    /// </summary>
    protected Dictionary<string, byte[]> m_dic = new Dictionary<string, byte[]>();
    protected object m_dataLock = new object();
    /// <summary>
    /// Full paths, with '/' separators, of every file under the three roots. It stays null until
    /// the first local-mode load.
    /// </summary>
    protected List<string> m_ltSaveList = null;
    public LuaManager()
    {
        // Registering the loader here means every require in luaenv passes through CustomLoader.
        luaenv.AddLoader(CustomLoader);
    }

    public static LuaManager Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new LuaManager();
            }
            return s_Instance;
        }
    }

    public void Init()
    {
        
    }

    public void LoadBuffer(string fileName,byte[] buffer)
    {
        lock(m_dataLock)
        {
            m_dic[fileName] = buffer;
        }
    }

    public void ClearBuffer()
    {
    }

    /// <summary>
    /// Walks the tree recursively: a directory's files first, then each of its subdirectories.
    /// Backslashes become '/'. Lookups compare exact strings, so GetFullPath must return paths in
    /// the same form.
    /// </summary>
    protected void FindDirection(DirectoryInfo dirPath, List<string> ltList)
    {
        FileInfo[] files = dirPath.GetFiles();
        for (int i = 0; i < files.Length; ++i)
        {
            ltList.Add(files[i].FullName.Replace("\\", "/"));
        }
        DirectoryInfo[] directorys = dirPath.GetDirectories();
        for (int i = 0; i < directorys.Length; ++i)
        {
            FindDirection(directorys[i], ltList);
        }
    }

    private void TryFindLuaFiles()
    {
        if (m_ltSaveList != null)
            return;
        // The list is assigned before scanning, so the scan runs at most once, even if it throws
        // partway through.
        m_ltSaveList = new List<string>();
        DirectoryInfo dirPath = new DirectoryInfo(FileSystem.Instance.GetFullPath(c_RootPath, false));
        // A missing root also makes GetFiles throw after this assertion.
        LogSystem.Instance.Assert(dirPath.Exists == true, "Find file failed." + dirPath.FullName);
        FindDirection(dirPath, m_ltSaveList);

        dirPath = new DirectoryInfo(FileSystem.Instance.GetFullPath(c_FRootPath, false));
        LogSystem.Instance.Assert(dirPath.Exists == true, "Find file failed." + dirPath.FullName);
        FindDirection(dirPath, m_ltSaveList);

        dirPath = new DirectoryInfo(FileSystem.Instance.GetFullPath(c_ERootPath, false));
        LogSystem.Instance.Assert(dirPath.Exists == true, "Find file failed." + dirPath.FullName);
        FindDirection(dirPath, m_ltSaveList);
    }

    private byte[] CustomLoader(ref string filePath)
    {
        lock (m_dataLock)
        {
            // filePath must be non-empty, because its first character is read. Prefix '^' maps to
            // LuaF/, '~' maps to LuaE/, and anything else maps to Lua/, with .lua appended. For
            // example, "^ui.main" becomes "LuaF/ui.main.lua"; dots are not turned into slashes.
            string filePathTemp = c_RootPath + filePath;
            if(filePath[0] == '^')
            {
                filePathTemp = c_FRootPath + filePath.Substring(1) + ".lua";
            }
            else if(filePath[0] == '~')
            {
                filePathTemp = c_ERootPath + filePath.Substring(1) + ".lua";
            }
            else
            {
                filePathTemp += ".lua";
            }
            if (SystemSetting.IsInternet)
            {
                // Only Lua/ paths are tried on disk first. LuaF/ and LuaE/ don't contain "Lua/",
                // so those scripts come only from LoadBuffer, unless the name itself contains
                // "Lua/".
                if(filePathTemp.IndexOf(c_RootPath) >= 0)
                {
                    string text = string.Empty;
                    bool ret = FileSystem.Instance.LoadText(filePathTemp, out text);
                    if (!string.IsNullOrEmpty(text) && ret)
                    {
                        return System.Text.Encoding.UTF8.GetBytes(text);
                    }
                }
                byte[] buffer = null;
                m_dic.TryGetValue(filePathTemp, out buffer);
                if (buffer != null)
                {
                    // Each preloaded buffer serves a single load, so a second require of the same
                    // path needs another LoadBuffer.
                    m_dic.Remove(filePathTemp);
                    return buffer;
                }
                LogSystem.Instance.LogError(string.Format("Can not find {0} file.", filePathTemp));
            }
            else
            {
                TryFindLuaFiles();
                string filPath = FileSystem.Instance.GetFullPath(filePathTemp, false);
                // This is an exact string match against the scanned list, so case and separators
                // must agree.
                if (!m_ltSaveList.Contains(filPath))
                {
                    LogSystem.Instance.LogError(string.Format("Load {0} file is empty.", filePathTemp));
                    return null;
                }
                string text = string.Empty;
                bool ret = FileSystem.Instance.LoadText(filePathTemp, out text);
                if (string.IsNullOrEmpty(text) || !ret)
                {
                    LogSystem.Instance.LogError(string.Format("Load {0} file is empty.", filePathTemp));
                    return null;
                }
                return System.Text.Encoding.UTF8.GetBytes(text);
            }
            // Reached only in internet mode, when neither source has the file.
            return null;
        }
    }

    public void DoString(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return;
        }
        luaenv.DoString(str);
    }

    public LuaTable Global
    {
        get
        {
            return luaenv.Global;
        }
    }

    public LuaEnv luaEnv
    {
        get
        {
            return luaenv;
        }
    }

    public void Release()
    {
        // After this, luaenv is null, so no further Lua calls can go through this manager.
        luaenv.Dispose();
        luaenv = null;
    }
}
