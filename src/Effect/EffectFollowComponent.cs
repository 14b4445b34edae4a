/*
 * Makes an effect follow another GameObject, using a shared pool of these components. GetNewComp
 * creates the pool on first use and takes a component from it. SetAttachObject stores the target,
 * and each Update copies the target's world position onto the owning EffectObject. Removed clears
 * the target before handing the component back through Recovery, so a reused component starts with
 * no target.
 */
using UnityEngine;
using Logic.Component;

namespace Effect
{
    /// <summary>
    /// Pooled part of an EffectObject that keeps its render object on the position of another
    /// GameObject every frame, until that object is gone or the effect is released.
    /// </summary>
    public class EffectFollowComponent : ComponentBase
    {
        public static string CompName = "EffectFollow";

        private static SimpleObjectPoll<EffectFollowComponent> s_pool;

        protected GameObject m_AttachObject = null;

        public static EffectFollowComponent GetNewComp()
        {
            if (s_pool == null)
            {
                s_pool = new SimpleObjectPoll<EffectFollowComponent>();
            }
            return s_pool.GetNode();
        }

        public static void Recovery(EffectFollowComponent comp)
        {
            if (s_pool != null)
            {
                s_pool.RecoverNode(comp);
            }
        }

        public static void ClearPool()
        {
            if (s_pool != null)
            {
                s_pool.Clear();
            }
        }

        public void SetAttachObject(GameObject go)
        {
            m_AttachObject = go;
            // Moves the effect right away, so it does not stay at its old place until the next
            // tick.
            Update();
        }

        public override void Update()
        {
            EffectObject effect = Owner as EffectObject;
            if (effect == null || m_AttachObject == null || effect.RenderGameObject == null)
                return;
            effect.Position = m_AttachObject.transform.position;
        }

        public override void Removed()
        {
            base.Removed();
            m_AttachObject = null;
            Recovery(this);
        }
    }
}
