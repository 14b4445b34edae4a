/*
 * Wraps a generic pool for halos. Returning a node first calls its Recover, so its objects are
 * destroyed before the instance is pooled.
 */
using FootHalo;

namespace FootHalo
{
    public class FootHaloPool
    {
        SimpleObjectPoll<FootHaloObject> m_Pool;

        public FootHaloPool()
        {
            m_Pool = new SimpleObjectPoll<FootHaloObject>();
        }

        public FootHaloObject GetNode()
        {
            FootHaloObject node = m_Pool.GetNode();
            return node;
        }

        public void RecoverNode(FootHaloObject node)
        {
            node.Recover();
            m_Pool.RecoverNode(node);
        }
    }
}
