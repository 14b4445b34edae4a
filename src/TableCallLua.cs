/*
 * Caches rows of data tables that live in Lua as C# objects, kept per table type. Init binds five
 * Lua globals to delegates and builds one key dictionary, one list slot and one name for each
 * EDatableType. It must therefore run after the Lua scripts that define those globals and before
 * any lookup. A lookup checks the cache first. On a miss it asks Lua for the row along with its
 * position and the table's row count, casts it to the C# row type, and stores it by key and by
 * position.
 */
using System.Collections.Generic;
using XLua;

public class TableCallLua : CoreSingleton<TableCallLua>
{
    public delegate int GetEntryCount(string tableName);
    public delegate LuaTable GetEntryForInt(string tableName, int iEntryKey, out int index, out int count);
    public delegate LuaTable GetEntryForString(string tableName, string iEntryKey, out int index, out int count);
    public delegate LuaTable GetEntryFromIndex(string tableName, int index, out int count);
    public delegate int GetEntryIndexFromKey(string tableName, object iEntryKey);
    protected GetEntryForInt m_getEntryForInt;
    protected GetEntryForString m_getEntryForString;
    protected GetEntryFromIndex getEntryFromIndex;
    protected GetEntryCount getEntryCount;
    protected GetEntryIndexFromKey getEntryIndexFromKey;
    /// <summary>
    /// Rows by key, one dictionary per table type. Keys are compared as objects, so int 5 and
    /// string "5" are separate entries.
    /// </summary>
    protected List<Dictionary<object, IDataTableBase>> m_DataTableDics = new List<Dictionary<object, IDataTableBase>>();
    /// <summary>
    /// Rows by position, one array per table type. Each array is sized by the row count Lua reports
    /// on the first fetch for that table, and is null until then.
    /// </summary>
    protected List<IDataTableBase[]> m_DataTableLists = new List<IDataTableBase[]>();
    protected string[] m_TableNames;
    public TableCallLua()
    {
    }

    public void Init()
    {
        // Both delegates bind the same Lua function, which receives either an int or a string key.
        LuaManager.Instance.Global.Get("__OnTableDataGetEntry", out m_getEntryForInt);
        LuaManager.Instance.Global.Get("__OnTableDataGetEntry", out m_getEntryForString);
        LuaManager.Instance.Global.Get("__OnTableDataGetEntryFromIndex", out getEntryFromIndex);
        LuaManager.Instance.Global.Get("__OnTableDataGetEntryCount", out getEntryCount);
        LuaManager.Instance.Global.Get("__OnTableDataGetEntryIndexFromKey", out getEntryIndexFromKey);
        m_TableNames = new string[(int)EDatableType.Count];
        for(int i = 0; i < (int)EDatableType.Count; ++i)
        {
            m_DataTableDics.Add(new Dictionary<object, IDataTableBase>());
            m_DataTableLists.Add(null);
            m_TableNames[i] = DataTableUtils.GetNameFromType((EDatableType)i);
        }
    }

    /// <summary>
    /// Dictionary.Add throws on a duplicate key; callers reach this point only after a cache miss
    /// for that key. index must be below the count that sized the array when it was created.
    /// </summary>
    protected void AddTableData(int typeIndex, IDataTableBase data, int index,int count,object iEntryKey = null)
    {
        if (iEntryKey != null)
        {
            var dic = m_DataTableDics[typeIndex];
            dic.Add(iEntryKey, data);
        }
        // The array is sized only once; later counts reported for the same table are ignored.
        if (m_DataTableLists[typeIndex] == null)
        {
            m_DataTableLists[typeIndex] = new IDataTableBase[count];
        }
        m_DataTableLists[typeIndex][index] = data;
    }

    public IDataTableBase GetEntryCS(EDatableType type,int iEntryKey)
    {
        // Returns null before Init, because the delegate isn't bound yet.
        if (m_getEntryForInt == null)
            return null;
        int typeIndex = (int)type;
        var list = m_DataTableDics[typeIndex];
        IDataTableBase data = null;
        // An int key doesn't find rows stored under a string key with the same digits.
        if (list.TryGetValue(iEntryKey,out data))
        {
            return data;
        }
        int index, count;
        LuaTable table = m_getEntryForInt(m_TableNames[typeIndex], iEntryKey, out index, out count);
        if (table == null)
        {
            return null;
        }
        // If the cast result isn't an IDataTableBase, data is null, and null is what gets cached
        // and returned.
        data = table.Cast(DataTableUtils.GetTypeFromType(type)) as IDataTableBase;
        AddTableData(typeIndex, data, index, count, iEntryKey);        
        return data;
    }

    public IDataTableBase GetEntryCS(EDatableType type, string iEntryKey)
    {
        if (m_getEntryForString == null)
            return null;
        int typeIndex = (int)type;
        var list = m_DataTableDics[typeIndex];
        IDataTableBase data = null;
        if (list.TryGetValue(iEntryKey, out data))
        {
            return data;
        }
        int index, count;
        LuaTable table = m_getEntryForString(m_TableNames[typeIndex], iEntryKey, out index, out count);
        if (table == null)
        {
            return null;
        }
        data = table.Cast(DataTableUtils.GetTypeFromType(type)) as IDataTableBase;        
        AddTableData(typeIndex, data, index, count, iEntryKey);
        return data;
    }

    public IDataTableBase GetEntryByIndexCS(EDatableType type, int index)
    {
        if (getEntryFromIndex == null)
            return null;
        int typeIndex = (int)type;
        IDataTableBase data = null;
        // Rows fetched by key also fill this array, so they are found here too. While the array
        // exists, an index outside its bounds throws.
        if (m_DataTableLists[typeIndex] != null && m_DataTableLists[typeIndex][index] != null)
        {
            return m_DataTableLists[typeIndex][index];
        }
        int count;
        LuaTable table = getEntryFromIndex(m_TableNames[typeIndex], index, out count);
        if (table == null)
        {
            return null;
        }
        data = table.Cast(DataTableUtils.GetTypeFromType(type)) as IDataTableBase;
        // No key is passed, so a row first fetched by index isn't in the key dictionary. A later
        // key lookup fetches and casts it again and overwrites this slot.
        AddTableData(typeIndex, data, index, count);
        return data;
    }

    public int GetDataTableCount(EDatableType type)
    {
        if (getEntryCount == null)
            return 0;
        int typeIndex = (int)type;
        // Not cached: each call goes to Lua.
        return getEntryCount(m_TableNames[typeIndex]);
    }
}
