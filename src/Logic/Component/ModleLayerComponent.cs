/*
 * Keeps the owning model's render object, main body and renderer GameObjects on the model's Layer.
 * On "MainBodyAttached" it caches every renderer under the main body, including inactive ones, and
 * applies m_mo.Layer unless it is negative. "MainBodyReplace" and "SelfRelease" drop that cache so
 * the next attach collects it again. SetLayer applies a given layer at once to whichever of these
 * objects exist.
 */
using UnityEngine;

namespace Logic.Component
{
    public class ModleLayerComponent : ComponentBase
    {
        private static SimpleObjectPoll<ModleLayerComponent> s_pool;

        public static ModleLayerComponent GetNewComp()
        {
            if (s_pool == null)
            {
                s_pool = new SimpleObjectPoll<ModleLayerComponent>();
            }
            return s_pool.GetNode();
        }

        public static void Recovery(ModleLayerComponent comp)
        {
            if (s_pool != null)
            {
                s_pool.RecoverNode(comp);
            }
        }

        public static void Clear()
        {
            if (s_pool != null)
            {
                s_pool.Clear();
            }
        }


        protected Logic.Mono.ModelObject m_mo = null;

        public ModleLayerComponent()
        {
            m_OnMainBodyAttached = new LogicalMessageNotifyCallback(OnMainBodyAttached);
            m_OnMainBodyReplace = new LogicalMessageNotifyCallback(OnMainBodyReplace);
            m_OnSelfRelease = new LogicalMessageNotifyCallback(OnSelfRelease);
        }

        /// <summary>
        /// Renderer cache filled on attach and nulled on replace, release or Removed.
        /// </summary>
        Renderer[] m_Renders;

        private LogicalMessageNotifyCallback m_OnMainBodyAttached;
        private LogicalMessageNotifyCallback m_OnMainBodyReplace;
        private LogicalMessageNotifyCallback m_OnSelfRelease;

        private void OnSelfRelease(object value, object attachParam)
        {
            m_Renders = null;
        }

        private void OnMainBodyReplace(object value, object attachParam)
        {
            m_Renders = null;
        }

        void OnMainBodyAttached(object value, object attachParam)
        {
            if (m_mo == null) return;
            if (m_mo.RenderGameObject == null)
            { return; }
            if (m_mo.MainBody == null)
            {
                return;
            }
            if (m_Renders == null)
            {
                // Passing true includes renderers on inactive children.
                m_Renders = m_mo.MainBody.GetComponentsInChildren<Renderer>(true);
            }
            // A negative Layer leaves the layers as they are, although the renderers are still
            // cached.
            if (m_mo.Layer < 0)
                return;
            m_mo.RenderGameObject.layer = m_mo.Layer;
            m_mo.MainBody.layer = m_mo.Layer;
            for (int i = 0; i < m_Renders.Length; i++)
            {
                m_Renders[i].gameObject.layer = m_mo.Layer;
            }
        }

        /// <summary>
        /// The layer is applied but not stored, so a later attach applies m_mo.Layer instead. With
        /// no cache yet, only the render object and the main body change.
        /// </summary>
        public void SetLayer(int layer)
        {
            if (layer < 0)
                return;
            if (m_mo == null) return;
            if (m_mo.RenderGameObject != null)
            {
                m_mo.RenderGameObject.layer = layer;
            }
            if (m_mo.MainBody != null)
            {
                m_mo.MainBody.layer = layer;
            }
            if (m_Renders != null)
            {
                for (int i = 0; i < m_Renders.Length; i++)
                {
                    m_Renders[i].gameObject.layer = layer;
                }
            }
        }

        public override void Added()
        {
            m_mo = Owner as Logic.Mono.ModelObject;
            m_mo.AddNotify("MainBodyAttached", m_OnMainBodyAttached);
            m_mo.AddNotify("MainBodyReplace", m_OnMainBodyReplace);
            m_mo.AddNotify("SelfRelease", m_OnSelfRelease);
        }

        /// <summary>
        /// Unsubscribes, drops the owner and cache, then returns to the pool.
        /// </summary>
        public override void Removed()
        {
            m_mo.RemoveNotify("MainBodyAttached", m_OnMainBodyAttached);
            m_mo.RemoveNotify("MainBodyReplace", m_OnMainBodyReplace);
            m_mo.RemoveNotify("SelfRelease", m_OnSelfRelease);
            m_mo = null;
            m_Renders = null;
            Recovery(this);
        }

        public static string CompName = "ModleLayer";
    }

}
