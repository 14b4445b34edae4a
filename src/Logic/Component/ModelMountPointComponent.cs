/*
 * Mounts other ModelObjects onto named mount points of the owning model and keeps them mounted
 * when its main body changes. BindModle records each source object once, in m_AllAttachObject and
 * a parallel m_AllAttachData list of pooled ModleMountPointData holding the point name, position
 * and forward vector. It registers the object with AttachFrom and binds it through
 * MountPointManager.BindTo2 at once if a main body exists. "MainBodyAttached2" rebinds every
 * recorded object, and a bound object's own "SelfRelease" removes it via RemoveBind. Removed
 * unparents and releases all objects, recycles their data, and returns the component to its pool.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Logic.Component
{
    public class ModelMountPointComponent : ComponentBase
    {
        /// <summary>
        /// Created lazily on the first GetNewComp; Recovery is reached only from Removed, and Clear
        /// empties the pool.
        /// </summary>
        private static SimpleObjectPoll<ModelMountPointComponent> s_pool;
        public static ModelMountPointComponent GetNewComp()
        {
            if (s_pool == null)
            {
                s_pool = new SimpleObjectPoll<ModelMountPointComponent>();
            }
            return s_pool.GetNode();
        }

        private static void Recovery(ModelMountPointComponent comp)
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

        /// <summary>
        /// The delegates are kept so the same objects can be unsubscribed.
        /// m_OnBindObjectReleaseCallBack is subscribed on each bound source object, not on the
        /// owner.
        /// </summary>
        public ModelMountPointComponent()
        {
            m_OnMainBodyReplace = new LogicalMessageNotifyCallback(OnMainBodyReplace);
            m_OnSelfRelease = new LogicalMessageNotifyCallback(OnSelfRelease);
            m_OnMainBodyAttached2 = new LogicalMessageNotifyCallback(OnMainBodyAttached2);
            m_OnBindObjectReleaseCallBack = new LogicalMessageNotifyCallback(OnBindObjectReleaseCallBack);
        }

        public override void Added()
        {
            base.Added();
            m_Mo = Owner as Logic.Mono.ModelObject;
            Init();
            m_Mo.AddNotify("MainBodyReplace", m_OnMainBodyReplace);
            m_Mo.AddNotify("SelfRelease", m_OnSelfRelease);
            m_Mo.AddNotify("MainBodyAttached2", m_OnMainBodyAttached2);
        }


        private Logic.Mono.ModelObject m_Mo;
        /// <summary>
        /// Parallel lists created on the first BindModle: m_AllAttachData[i] belongs to
        /// m_AllAttachObject[i].
        /// </summary>
        List<Logic.Mono.ModelObject> m_AllAttachObject;
        List<ModleMountPointData> m_AllAttachData;

        private LogicalMessageNotifyCallback m_OnMainBodyReplace;
        private LogicalMessageNotifyCallback m_OnSelfRelease;
        private LogicalMessageNotifyCallback m_OnMainBodyAttached2;
        private LogicalMessageNotifyCallback m_OnBindObjectReleaseCallBack;

        private void Init()
        {

        }

        /// <summary>
        /// Rebinds every recorded object when a main body is attached, which covers binds requested
        /// before one existed.
        /// </summary>
        void OnMainBodyAttached2(object value, object attachParam)
        {
            BindAllModle();
        }

        private void OnSelfRelease(object value, object attachParam)
        {
        }

        private void OnMainBodyReplace(object value, object attachParam)
        {
        }

        /// <summary>
        /// The value is the object being released; it is unsubscribed and unbound from this model.
        /// </summary>
        private void OnBindObjectReleaseCallBack(object value, object attachParam)
        {
            Logic.Mono.ModelObject ae = value as Logic.Mono.ModelObject;
            if (ae == null)
                return;
            ae.RemoveNotify("SelfRelease", m_OnBindObjectReleaseCallBack);
            RemoveBind(ae);
        }

        /// <summary>
        /// Calling this again for an already-bound object updates its mount point, position and
        /// forward vector in place, without re-adding or re-subscribing it. Omitted vectors default
        /// to Vector3.zero.
        /// </summary>
        public void BindModle(Logic.Mono.ModelObject sourceObject, string mpName, Vector3 pos = default(Vector3), Vector3 fw = default(Vector3))
        {
            if (sourceObject == null)
            {
                return;
            }

            if (m_AllAttachObject == null)
            {
                m_AllAttachObject = new List<Mono.ModelObject>();
            }
            if (m_AllAttachData == null)
            {
                m_AllAttachData = new List<ModleMountPointData>();
            }
            int index = m_AllAttachObject.IndexOf(sourceObject);
            ModleMountPointData attachData = null;
            if (index < 0)
            {
                m_AllAttachObject.Add(sourceObject);
                sourceObject.AddNotify("SelfRelease", m_OnBindObjectReleaseCallBack);
                m_Mo.AttachFrom(sourceObject);
                attachData = ModleMountPointData.GetData();
                m_AllAttachData.Add(attachData);
            }
            else
            {
                attachData = m_AllAttachData[index];
            }
            if (attachData == null)
            {
                return;
            }
            attachData.mpName = mpName;
            attachData.pos = pos;
            attachData.fw = fw;

            // Without a main body, only the data is stored and the binding waits for
            // "MainBodyAttached2".
            if (m_Mo.MainBody != null)
            {
                // The local scale is captured before BindTo2 and written back after, so the
                // mounted object keeps the scale it had.
                Vector3 scale = sourceObject.RenderGameObject.transform.localScale;
                MountPoint.MountPointManager.Instance.BindTo2(sourceObject.RenderGameObject, m_Mo, attachData.mpName, attachData.pos, attachData.fw);
                sourceObject.RenderGameObject.transform.localScale = scale;
            }
        }

        /// <summary>
        /// Ignores objects that were never bound. Both lists are trimmed at the same index so they
        /// stay aligned.
        /// </summary>
        public void RemoveBind(Logic.Mono.ModelObject sourceObject)
        {
            if (m_AllAttachObject == null || m_AllAttachData == null)
            {
                return;
            }
            int index = m_AllAttachObject.IndexOf(sourceObject);
            if (index < 0)
            {
                return;
            }
            sourceObject.RemoveNotify("SelfRelease", m_OnBindObjectReleaseCallBack);
            Logic.Mono.ModelObject ae = m_AllAttachObject[index];
            m_Mo.RemoveAttach(ae);
            // Assigning parent = null moves the object to the scene root.
            ae.RenderGameObject.transform.parent = null;
            ModleMountPointData attachData = m_AllAttachData[index];
            ModleMountPointData.RecoverData(attachData);
            m_AllAttachObject.RemoveAt(index);
            m_AllAttachData.RemoveAt(index);
        }

        /// <summary>
        /// Objects without a RenderGameObject are skipped but kept, so a later call can bind them.
        /// </summary>
        private void BindAllModle()
        {
            if (m_Mo.MainBody == null || m_AllAttachObject == null)
                return;
            Logic.Mono.ModelObject ae;
            ModleMountPointData attachData;
            Vector3 scale;
            for (int i = 0; i < m_AllAttachObject.Count; i++)
            {
                ae = m_AllAttachObject[i];
                attachData = m_AllAttachData[i];
                if (ae.RenderGameObject != null)
                {
                    scale = ae.RenderGameObject.transform.localScale;
                    MountPoint.MountPointManager.Instance.BindTo2(ae.RenderGameObject, m_Mo, attachData.mpName, attachData.pos, attachData.fw);
                    ae.RenderGameObject.transform.localScale = scale;
                }
            }
        }

        /// <summary>
        /// Unity's parent setter keeps world placement, so the old local scale is restored after
        /// unparenting to stop it taking on the inherited world scale.
        /// </summary>
        private void UnBindAllModle()
        {
            if (m_AllAttachObject == null)
                return;
            Logic.Mono.ModelObject ae;
            Vector3 scale;
            for (int i = 0; i < m_AllAttachObject.Count; i++)
            {
                ae = m_AllAttachObject[i];
                if (ae.RenderGameObject != null)
                {
                    scale = ae.RenderGameObject.transform.localScale;
                    ae.RenderGameObject.transform.parent = null;
                    ae.RenderGameObject.transform.localScale = scale;
                }
            }
        }

        /// <summary>
        /// Objects are unparented before being released from this model, and their data goes back
        /// to the pool before the owner subscriptions are removed.
        /// </summary>
        public override void Removed()
        {
            base.Removed();
            if (m_AllAttachObject != null)
            {
                UnBindAllModle();
                for (int i = 0; i < m_AllAttachObject.Count; i++)
                {
                    // Attached models are unparented above and then released from this model,
                    // like RemoveBind.
                    m_AllAttachObject[i].RemoveNotify("SelfRelease", m_OnBindObjectReleaseCallBack);
                    m_Mo.RemoveAttach(m_AllAttachObject[i]);
                }
                m_AllAttachObject.Clear();
            }
            if (m_AllAttachData != null)
            {
                for (int i = 0; i < m_AllAttachData.Count; i++)
                {
                    ModleMountPointData.RecoverData(m_AllAttachData[i]);
                }
                m_AllAttachData.Clear();
            }
            m_Mo.RemoveNotify("MainBodyReplace", m_OnMainBodyReplace);
            m_Mo.RemoveNotify("SelfRelease", m_OnSelfRelease);
            m_Mo.RemoveNotify("MainBodyAttached2", m_OnMainBodyAttached2);
            m_Mo = null;

            Recovery(this);
        }

        public static string CompName = "ModelMountPoint";
    }


    /// <summary>
    /// Pooled holder of one mounted object's mount point name, position and forward vector.
    /// </summary>
    public class ModleMountPointData
    {
        public static ModleMountPointData GetData()
        {
            ModleMountPointData de = m_Pool.GetNode();
            return de;
        }
        /// <summary>
        /// Fields are reset by Recover before pooling, so GetData hands out cleared data.
        /// </summary>
        public static void RecoverData(ModleMountPointData node)
        {
            node.Recover();
            m_Pool.RecoverNode(node);
        }

        /// <summary>
        /// Created statically and shared by every use of this type.
        /// </summary>
        protected static SimpleObjectPoll<ModleMountPointData> m_Pool = new SimpleObjectPoll<ModleMountPointData>();

        public void Init()
        {
        }

        public void Recover()
        {
            mpName = string.Empty;
            pos = Vector3.zero;
            fw = Vector3.zero;
        }

        public string mpName = string.Empty;
        public Vector3 pos = Vector3.zero;
        public Vector3 fw = Vector3.zero;
    }
}
