/*
 * Moves a pooled projectile effect from a mount point on the releaser toward a point on the
 * target. SetData works out the start and end points, plays the effect and clears any trails,
 * either at once or when the effect's body is attached. Update then re-aims and steps the effect
 * every frame until it arrives, plays the hit effect and calls Releaser. Recover clears the
 * target, points, trails and effect so the instance can be reused.
 */
using Logic;
using Object = UnityEngine.Object;
using UnityEngine;
using Effect;
using MountPoint;

namespace SkillAmmo
{
    /// <summary>
    /// A projectile that steers every frame toward an end point fixed at launch; the end point is
    /// not updated if the target moves later.
    /// </summary>
    public class AmmoFollowObject : AmmoObject
    {
        protected CreatureObject m_target;
        protected string m_iHitMountID;

        /// <summary>
        /// Filled by the hurt-point hook through its out parameter, so it is written only when
        /// m_TargetHurtPoint is set.
        /// </summary>
        protected MountPointRawData m_iHitMountData;
        protected EffectObject ammoEffet;
        public delegate Vector3 GetTargetHurtPoint(CreatureObject releaser, CreatureObject target, out bool isUseReturn, out MountPointRawData data);
        /// <summary>
        /// Static, so one hook serves every follow projectile; while it is null, every projectile
        /// aims at the target's hit mount point.
        /// </summary>
        public static GetTargetHurtPoint m_TargetHurtPoint;

        private Vector3 m_vStart = Vector3.zero;
        private Vector3 m_vEnd = Vector3.zero;
        

        private LogicalMessageNotifyCallback m_OnMainBodyAttached;//Notify处理

        public AmmoFollowObject()
        {
            m_OnMainBodyAttached = OnMainBodyAttached;
        }

        public void SetData(CreatureObject releaser, CreatureObject target, float fSpeed, float fASpeed, string sEffectName,string sHitEffectName, string iStartMountID, string iHitMountID)
        {
            base.SetData(releaser, fSpeed, fASpeed, sEffectName, sHitEffectName, iStartMountID);
            m_target = target;
            m_iHitMountID = iHitMountID;

            // Without an effect name there is nothing to move, so the projectile is handed
            // straight back through Releaser.
            if (string.IsNullOrEmpty(sEffectName))
            {
                Releaser();
                return;
            }

            m_vStart = MountPointManager.Instance.GetMountPointPosByName(releaser, iStartMountID);
            // Starts false so that, with no hook installed, the branch below always takes the
            // target's hit mount point.
            bool isUseReturn = false;
            if (m_TargetHurtPoint != null)
            {
                // The hook may supply the hit point; if it says not to use it, the hit mount point
                // is used instead.
                m_vEnd = m_TargetHurtPoint(releaser, target, out isUseReturn, out m_iHitMountData);
            }

            if (!isUseReturn)
            {
                m_vEnd = MountPoint.MountPointManager.Instance.GetMountPointPosByName(m_target, iHitMountID);
            }
            // The effect is given a duration of 600 seconds.
            ammoEffet = EffectController.Instance.PlayEffect2(m_sEffectName, m_vStart, m_vEnd - m_vStart, 600f);

            // A null effect leaves nothing to move, so the projectile is released instead of
            // flying.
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
                // The body is not loaded yet, so trail clearing waits for the MainBodyAttached
                // notify, which OnMainBodyAttached handles.
                ammoEffet.AddNotify("MainBodyAttached", m_OnMainBodyAttached);
            }
        }

        private void OnMainBodyAttached(object value, object attachParam)
        {
            // The effect may already be released, or may still lack a body, when the notify
            // arrives; in either case nothing is cleared.
            if (ammoEffet == null || ammoEffet.MainBody == null)
            {
                return;
            }
            CheckTrailRenderer();
        }

        TrailRenderer[] m_trs;
        private void CheckTrailRenderer()
        {
            // Clearing each TrailRenderer under the body wipes trail points left from the object's
            // previous use.
            m_trs = ammoEffet.MainBody.GetComponentsInChildren<TrailRenderer>();
            if (m_trs != null)
            {
                for(int i = 0; i < m_trs.Length; ++i)
                {
                    m_trs[i].Clear();
                }
            }
        }
        /// <summary>
        /// This frame's step length, computed once so the arrival check and the move use the same
        /// value.
        /// </summary>
        float m_deltaDis;
        public override void Update()
        {
            // Re-aims at the fixed end point every frame, so the effect faces the end point from
            // wherever it is now.
            ammoEffet.Forward = m_vEnd - ammoEffet.Position;
            // Example: speed 10 and deltaTime 0.02 give a step of 0.2, so a remaining distance of
            // 0.15 counts as a hit this frame.
            m_deltaDis = Time.deltaTime * m_fSpeed;
            // Hits once the remaining distance fits inside one frame's step, so a fast projectile
            // never overshoots.
            if (Vector3.Distance(ammoEffet.Position, m_vEnd) <= m_deltaDis)
            {
                if (!string.IsNullOrEmpty(m_sHitEffectName))
                {
                    EffectController.Instance.PlayEffect2(m_sHitEffectName, ammoEffet.Position, Vector3.zero, 1f);
                }
                Releaser();
                return;
            }

            ammoEffet.Position = ammoEffet.Position + ammoEffet.Forward * m_deltaDis;
            // Speed changes after the move, so the new value applies from the next frame; with
            // fASpeed 5 and deltaTime 0.02, speed 10 becomes 10.1.
            m_fSpeed += Time.deltaTime * m_fASpeed;
        }


        public override void Recover()
        {
            base.Recover();
           
            // The target and points are reset so a reused instance starts from zero; the effect is
            // released only if one was played.
            m_target = null;
            m_vStart = Vector3.zero;
            m_vEnd = Vector3.zero;
            m_trs = null;
            if (ammoEffet != null)
            {

                ammoEffet.Release();
                ammoEffet = null;
            }
        }
    }
}
