/*
 * Hands out non-negative integer IDs. It reuses recovered IDs first, most recently returned first,
 * and otherwise takes the next value of a growing counter. Clear resets both.
 */
using System;
using System.Collections.Generic;

public class IDCreator
{
    protected Stack<int> m_IDCache;

    protected int m_iMaxID = 0;

    public IDCreator()
    {
        m_iMaxID = 0;
        m_IDCache = new Stack<int>();
    }

    public int GetID()
    {
        if (m_IDCache.Count > 0)
        {
            return m_IDCache.Pop();
        }

        return m_iMaxID++;
    }

    public void RecoverID(int value)
    {
        // Only IDs below the counter are accepted. Duplicates are not checked, so an ID recovered
        // twice is handed out twice.
        if (value >= 0 && value < m_iMaxID)
        {
            m_IDCache.Push(value);
        }
        else
        {
            throw new ArgumentOutOfRangeException();
        }
    }

    public void Clear()
    {
        m_iMaxID = 0;
        m_IDCache.Clear();
    }
}
