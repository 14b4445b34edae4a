/*
 * Keeps one pool per projectile class and hands out or takes back projectiles by type. GetNode
 * picks the pool from the EAmmoType value. RecoverNode picks the pool from the object's runtime
 * class after calling Recover. ClearPool empties both pools.
 */
using Logic;
using Object = UnityEngine.Object;
using UnityEngine;

namespace SkillAmmo
{   
    public class AmmoPool
    {
        /// <summary>
        /// Follow is 0 and Fixed is 1; GetNode tests each value explicitly, so any other value gets
        /// null.
        /// </summary>
        public enum EAmmoType { 
            Follow = 0,
            Fixed,
        }

        private SimpleObjectPoll<AmmoFollowObject> m_FollowPool;
        private SimpleObjectPoll<AmmoFixedObject> m_FixedPool;
        public AmmoPool()
        {
            m_FixedPool = new SimpleObjectPoll<AmmoFixedObject>();
            m_FollowPool = new SimpleObjectPoll<AmmoFollowObject>();

        }

        /// <summary>
        /// An unknown type returns null.
        /// </summary>
        public AmmoObject GetNode(EAmmoType type)
        {
            AmmoObject node = null;
            if (type == EAmmoType.Follow)
            {
                node = m_FollowPool.GetNode();
            }
            else if (type == EAmmoType.Fixed)
            {
                node = m_FixedPool.GetNode();
            }
            return node;
        }


        public void RecoverNode(AmmoObject node)
        {
            // Recover runs before pooling so the next GetNode gets an object holding no effect or
            // references.
            node.Recover();
            // An object of neither class still has Recover run on it, but it goes into no pool.
            if (node is AmmoFixedObject)
            {
                m_FixedPool.RecoverNode(node as AmmoFixedObject);
            }
            else if (node is AmmoFollowObject)
            {
                m_FollowPool.RecoverNode(node as AmmoFollowObject);
            }
        }




        public void ClearPool()
        {
            m_FixedPool.Clear();
            m_FollowPool.Clear();
        }
    }
}
