/*
 * Moves a projectile effect in a straight line from a mount point on the releaser toward a fixed
 * hit point, which is lifted or lowered to that mount point's height. SetData starts the effect
 * and clears its trail renderers, either at once or later, when the effect sends MainBodyAttached.
 * Update then moves it forward each frame, speeding up as it goes, until it passes the hit point.
 * At that point Update plays the optional hit effect and ends the projectile through Releaser.
 * Recover removes the notify and releases the effect.
 */
using Logic;
using Object = UnityEngine.Object;
using UnityEngine;
using Effect;
using MountPoint;

namespace SkillAmmo
{
    public class AmmoFixedObject : AmmoObject
    {
        protected Vector3 m_vHit = Vector3.zero;
        protected EffectObject ammoEffet = null;
        private LogicalMessageNotifyCallback m_OnMainBodyAttached;//Notify处理

        public AmmoFixedObject()
        {
            // The delegate is created once so that AddNotify and the RemoveNotify in Recover use
            // the same instance.
            m_OnMainBodyAttached = OnMainBodyAttached;
        }

        public void SetData(CreatureObject releaser, Vector3 vHit, float fSpeed, float fASpeed, string sEffectName,string sHitEffectName , string iStartMountID)
        {
            base.SetData(releaser, fSpeed, fASpeed, sEffectName, sHitEffectName, iStartMountID);

            // With no effect name there is nothing to move, so the projectile ends at once.
            if (string.IsNullOrEmpty(m_sEffectName))
            {
                Releaser();
                return;
            }
            else
            {
                m_vHit = vHit;
                Vector3 vpos = MountPointManager.Instance.GetMountPointPosByName(releaser, iStartMountID);
                // Setting the hit point to the start height keeps the flight direction level.
                m_vHit.y = vpos.y;

                ammoEffet = EffectController.Instance.PlayEffect2(m_sEffectName, vpos, m_vHit - vpos, -1f);

                if (ammoEffet == null)
                {
                    Releaser();
                    return;
                }
                if (ammoEffet.MainBody != null)
                {
                    CheckTrailRenderer();
                }
                else
                {
                    ammoEffet.AddNotify("MainBodyAttached", m_OnMainBodyAttached);
                }
            }
        }

        private void OnMainBodyAttached(object value, object attachParam)
        {
            if (ammoEffet == null || ammoEffet.MainBody == null)
            {
                return;
            }
            CheckTrailRenderer();
        }

        TrailRenderer[] m_trs;
        private void CheckTrailRenderer()
        {
            m_trs = ammoEffet.MainBody.GetComponentsInChildren<TrailRenderer>();
            if (m_trs != null)
            {
                for(int i = 0; i < m_trs.Length; ++i)
                {
                    m_trs[i].Clear();
                }
            }
        }
        



        public override void Update()
        {
            // An angle over 90 degrees means the hit point is now behind the effect. For example,
            // with forward (1,0,0), a hit at x=10 and the effect at x=10.2, the vector to the hit
            // is (-0.2,0,0), the angle is 180, and the projectile finishes.
            if (Vector3.Angle(ammoEffet.Forward, m_vHit - ammoEffet.Position) > 90)
            {
                if (!string.IsNullOrEmpty(m_sHitEffectName))
                {
                    EffectController.Instance.PlayEffect2(m_sHitEffectName, ammoEffet.Position, Vector3.zero, 1f);
                }

                Releaser();
                return;
            }

            // The move uses the speed from before it is raised. With speed 10, acceleration 5 and
            // dt 0.1, the effect moves 1 unit and the speed becomes 10.5.
            ammoEffet.Position = ammoEffet.Position + ammoEffet.Forward * Time.deltaTime * m_fSpeed;
            m_fSpeed += Time.deltaTime * m_fASpeed;
        }


        public override void Recover()
        {
            base.Recover();
           
            if (ammoEffet != null)
            {
                m_trs = null;
                ammoEffet.RemoveNotify("MainBodyAttached", m_OnMainBodyAttached);
                ammoEffet.Release();
                ammoEffet = null;
            }
        }
    }
}
