/*
 * Base class for projectiles owned by AmmoSystem. SetData stores the releaser, speed,
 * acceleration, effect names and start mount point, which subclasses then read. Each subclass
 * supplies Update, Recover clears the releaser, and Releaser removes this object from AmmoSystem.
 */
using Logic;
using Object = UnityEngine.Object;
using UnityEngine;
using Effect;

namespace SkillAmmo
{
    public abstract class AmmoObject
    {
        protected CreatureObject m_releaser = null;
       
        protected float m_fSpeed = 0;
        protected float m_fASpeed = 0;
        protected string m_sEffectName = "";
        protected string m_sHitEffectName = "";
       
        protected string m_iStartMountID = "";

        public AmmoObject()
        {
        }

        public virtual void SetData(CreatureObject releaser, float fSpeed, float fASpeed, string sEffectName, string sHitEffectName, string iStartMountID)
        {
            m_releaser = releaser;
            m_fSpeed = fSpeed;
            m_fASpeed = fASpeed;
            m_sEffectName = sEffectName;
            m_sHitEffectName = sHitEffectName;
            m_iStartMountID = iStartMountID;
        }

        public abstract void Update();


        /// <summary>
        /// Overrides call this to drop the releaser reference.
        /// </summary>
        public virtual void Recover()
        {
            m_releaser = null;
        }

        public virtual void Releaser()
        {
            AmmoSystem.Instance.RemoveAmmo(this);
        }

    }


}
