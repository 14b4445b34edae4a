/*
 * This system runs projectiles fired by skills. Init must be called first: it creates the pool and
 * both lists and registers Update with the global update loop. LaunchAmmo takes a follow or fixed
 * ammo object from the pool, fills it and adds it to the active list. RemoveAmmo only queues an
 * object for removal; on the next Update, queued objects leave the active list and go back to the
 * pool, and then the remaining ones are updated.
 */
namespace SkillAmmo
{
    public class AmmoSystem
    {
        public static AmmoSystem Instance
        {
            get 
            {
                if (s_Instance == null)
                    s_Instance = new AmmoSystem();
                return s_Instance;            
            }
        }
        /// <summary>
        /// This public field holds the same object that Instance returns.
        /// </summary>
        public static AmmoSystem s_Instance = null;

        private AmmoPool m_Pool;
        private System.Collections.Generic.List<AmmoObject> m_List;
        private System.Collections.Generic.List<AmmoObject> m_RemoveList;

        public void Init()
        {
            m_Pool = new AmmoPool();

            m_List = new System.Collections.Generic.List<AmmoObject>();
            m_RemoveList = new System.Collections.Generic.List<AmmoObject>();

            LogicBaseGlobal.RegisterUpdate(Update, "AmmoSystem");
        }
        public void ClearPool()
        {
            m_Pool.ClearPool();
            // Setting Capacity to Count trims the lists' spare storage, without removing any
            // active or queued entries.
            m_List.Capacity = m_List.Count;
            m_RemoveList.Capacity = m_RemoveList.Count;
        }
        public void LaunchAmmo(CreatureObject releaser, CreatureObject target, float fSpeed, float fASpeed, string sEffectName, string sHitEffectName, string iStartMountID, string iHitID)
        {
            // A missing creature or a speed of zero or less drops the request silently.
            if (releaser == null || target == null || fSpeed <= 0.0f)
                return;
            AmmoFollowObject ammo = (AmmoFollowObject)m_Pool.GetNode(AmmoPool.EAmmoType.Follow);
            ammo.SetData(releaser, target, fSpeed, fASpeed, sEffectName, sHitEffectName, iStartMountID, iHitID);
            m_List.Add(ammo);
        }
        public void LaunchAmmo(CreatureObject releaser, UnityEngine.Vector3 vHit, float fSpeed, float fASpeed, string sEffectName, string sHitEffectName, string iStartMountID)
        {
            if (releaser == null || fSpeed <= 0.0f)
                return;
            AmmoFixedObject ammo = (AmmoFixedObject)m_Pool.GetNode(AmmoPool.EAmmoType.Fixed);
            ammo.SetData(releaser, vHit, fSpeed, fASpeed, sEffectName, sHitEffectName, iStartMountID);
            m_List.Add(ammo);
        }
        public void RemoveAmmo(AmmoObject ammo)
        {
            // Duplicate requests are ignored, so an object is never returned to the pool twice in
            // one frame.
            if (!m_RemoveList.Contains(ammo))
            {
                m_RemoveList.Add(ammo);
            }
        }
        void Update()
        {
            // Removals are applied before updating. An object removed during this loop through
            // RemoveAmmo leaves on the next frame. A queued object that is not in the active list
            // is skipped and not returned to the pool.
            for (int i=0;i<m_RemoveList.Count;++i)
            {
                int index = m_List.IndexOf(m_RemoveList[i]);
                if (index < 0)
                    continue;

                m_List.RemoveAt(index);
                m_Pool.RecoverNode(m_RemoveList[i]);
            }
            m_RemoveList.Clear();

            for (int i = 0; i < m_List.Count; ++i)
            {
                m_List[i].Update();
            }
        }
    }
}
