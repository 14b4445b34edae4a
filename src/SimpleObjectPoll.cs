using System.Collections.Generic;

/// <summary>
/// Plain pool of reusable nodes; T may be a class or a struct. Recovered nodes beyond
/// SimpleObjectPollGlobal.iMaxNodeCount are dropped.
/// </summary>
public class SimpleObjectPoll<T> where T : new()
{
    protected Stack<T> m_Nodes = new Stack<T>();

    public SimpleObjectPoll()
    {
    }

    /// <summary>
    /// A pooled node if one is left, otherwise a new one.
    /// </summary>
    public T GetNode()
    {
        if (m_Nodes.Count > 0)
            return m_Nodes.Pop();
        return new T();
    }

    public void RecoverNode(T node)
    {
        if (node == null)
            return;
        if (m_Nodes.Count < SimpleObjectPollGlobal.iMaxNodeCount)
            m_Nodes.Push(node);
    }

    public void Clear()
    {
        m_Nodes.Clear();
    }
}
