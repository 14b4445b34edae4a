/*
 * Hands out ExchangePartObject instances from a SimpleObjectPoll with bCanPool set on each, and
 * calls Recover on each instance before returning it to the pool.
 */
namespace Part
{
    public class ExchangePartObjectPool
    {
        public ExchangePartObject GetPartNode(bool bCanPool = false)
        {
            ExchangePartObject node = m_PartPool.GetNode();
            node.MData.bCanPool = bCanPool;

            return node;
        }

        public void RecoverNode(ExchangePartObject node)
        {
            node.Recover();
            m_PartPool.RecoverNode(node);
        }

        public void ClearPool()
        {
            m_PartPool.Clear();
        }

        protected SimpleObjectPoll<ExchangePartObject> m_PartPool = new SimpleObjectPoll<ExchangePartObject>();
    }
}
