/*
 * Keeps a process-wide string-to-string table as two parallel static lists: m_keys is kept sorted
 * by String.Compare, and m_values holds each key's value at the same index. SetValue and GetValue
 * find keys with the binary searches below, so every insertion into m_keys must be matched by an
 * insertion at the same index in m_values to keep the pairs aligned. The int overloads run the
 * same searches on sorted integer lists.
 */
using System;
using System.Collections.Generic;
public class GlobalConfig
{
    protected static List<string> m_keys = new List<string>();
    protected static List<string> m_values = new List<string>();

    /// <summary>
    /// Returns the insertion index, and ties go left, so a duplicate lands before equal entries.
    /// Example: inserting "b" into ["a","c"] first compares with "a" (greater, so left=1), then
    /// with "c" (smaller, so right=0), and inserts at 1.
    /// </summary>
    static public int BinaryInsert(List<string> list, string value)
    {
        int left = 0;
        int right = list.Count - 1;
        int mid = -1;
        while (left <= right)
        {
            mid = (left + right) >> 1;
            int cmp = String.Compare(value,list[mid]);
            if (cmp > 0) left = mid + 1;
            else right = mid - 1;
        }
        list.Insert(left, value);
        return left;
    }
    
    /// <summary>
    /// Must use the same ordering as BinaryInsert, or keys placed by one cannot be found by the
    /// other; returns -1 when absent.
    /// </summary>
    static public int BinaryFind(List<string> list, string value)
    {
        int left = 0;
        int right = list.Count - 1;
        while (left <= right)
        {
            int mid = (left + right) >> 1;
            int cmp = String.Compare(list[mid],value);
            if (cmp == 0) return mid;
            if (cmp < 0) left = mid + 1;
            else right = mid - 1;
        }
        return -1;
    }

    static public int BinaryInsert(List<int> list, int value)
    {
        int left = 0;
        int right = list.Count - 1;
        int mid = -1;
        while (left <= right)
        {
            mid = (left + right) >> 1;
            int cmp = value - list[mid];
            if (cmp > 0) left = mid + 1;
            else right = mid - 1;
        }
        list.Insert(left, value);
        return left;
    }

    static public int BinaryFind(List<int> list, int value)
    {
        int left = 0;
        int right = list.Count - 1;
        while (left <= right)
        {
            int mid = (left + right) >> 1;
            int cmp = value - list[mid];
            if (cmp == 0) return mid;
            if (cmp > 0) left = mid + 1;
            else right = mid - 1;
        }
        return -1;
    }

    /// <summary>
    /// Replaces the value of an existing key; otherwise inserts the key in sorted position.
    /// </summary>
    static public void SetValue(string key, string value)
    {
        int existing = BinaryFind(m_keys, key);
        if (existing >= 0)
        {
            m_values[existing] = value;
            return;
        }
        // The key is new, so its sorted index is reused for the value to keep both lists aligned.
        int find = BinaryInsert(m_keys, key);
        m_values.Insert(find, value);
    }

    static public string GetValue(string key)
    {
        int find = BinaryFind(m_keys, key);
        // A missing key and a key stored with an empty value both give string.Empty.
        if (find < 0) return string.Empty;
        return m_values[find];
    }
};
