/*
 * Wraps a generic pool. GetNode records on the object whether its parent GameObject may be pooled,
 * and RecoverNode resets the object before storing it.
 */
namespace GroundMesh
{
    public class GroundMeshObjectPool
    {
        SimpleObjectPoll<GroundMeshObject> m_Pool;
        public GroundMeshObjectPool()
        {
            m_Pool = new SimpleObjectPoll<GroundMeshObject>();
        }

        public GroundMeshObject GetNode(bool bCanPool = false)
        {
            GroundMeshObject node = m_Pool.GetNode();
            node.GData.bCanPool = bCanPool;
            return node;
        }

        public void RecoverNode(GroundMeshObject node)
        {
            node.Recover();
            m_Pool.RecoverNode(node);
        }

        public void ClearPool()
        {
            m_Pool.Clear();
        }
    }
}
