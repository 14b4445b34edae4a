/*
 * Manages a model object that loads a render asset through static hooks on ModelData, keeps it as
 * its main body, and moves through a None → Running → Destory → None lifecycle. Init sets Running
 * and makes sure a layer component exists. LoadModel records a requested path and calls the
 * LoadModelRes hook; a returned GameObject, or one passed later to OnLoadSuccess, goes through
 * SetAttachGameObject, which makes the requested path the current one. Other model objects
 * attached with AttachFrom are released or notified when this one releases or replaces its body.
 * Release removes links, restores the body's scale, calls the cancel and destroy hooks and marks
 * Destory, after which Destory resets the data to None.
 */
using UnityEngine;
using Logic.Component;

namespace Logic.Mono
{
    public class ModelObject : ComponentObject
    {

        public string State
        {
            get
            {
                return m_State;
            }
        }

        public GameObject RenderGameObject
        {
            get
            {
                return m_RenderObject;
            }
        }

        public virtual string Name
        {
            get
            {
                return m_modelData.m_strObjectName;
            }
            set
            {
                m_modelData.m_strObjectName = value;
            }
        }

        public GameObject MainBody
        {
            get
            {
                return m_MainBody;
            }
        }

        public ModelData MData
        {
            get
            {
                return m_modelData;
            }
        }

        /// <summary>
        /// Before Init adds the layer component, the setter only stores the value, and Init applies
        /// it later if it is not negative.
        /// </summary>
        public int Layer
        {
            get
            {
                return m_modelData.m_Layer;
            }
            set
            {
                m_modelData.m_Layer = value;

                ModleLayerComponent comp = GetComponent<ModleLayerComponent>() as ModleLayerComponent;
                if (comp != null)
                {
                    comp.SetLayer(m_modelData.m_Layer);
                }
            }
        }

        /// <summary>
        /// Init must run before another object's AttachFrom targets this one, because AttachFrom
        /// registers the callback fields assigned here.
        /// </summary>
        public virtual void Init()
        {
            SetState(ModelObjectState.Running);

            OnAttachReleaseCallBack = OnAttachRelease;
            OnAttachMainBodyReplaceCallBack = OnAttachMainBodyReplace;
            ModleLayerComponent MdlComp = GetComponent<ModleLayerComponent>() as ModleLayerComponent;
            if (MdlComp == null)
            {
                MdlComp = AddComponent(ModleLayerComponent.CompName, ModleLayerComponent.GetNewComp()) as ModleLayerComponent;
            }
            if (Layer >= 0)
            {
                MdlComp.SetLayer(Layer);
            }
        }

        /// <summary>
        /// The assertion allows only three transitions: None to Running, Running to Destory and
        /// Destory to None.
        /// </summary>
        public void SetState(string state)
        {
            LogSystem.Instance.Assert(
                (state == ModelObjectState.None && m_State == ModelObjectState.Destory) ||
                (state == ModelObjectState.Destory && m_State == ModelObjectState.Running) ||
                (state == ModelObjectState.Running && m_State == ModelObjectState.None),
                LogicBaseGlobal.s_StringBuffer.Append("ModelObject [").Append(this.GetType()).Append("] set state error：").Append(state).Append(" ").Append(m_State).ToString()
            );
            m_State = state;
        }

        /// <summary>
        /// Example: with "a" loaded and "b" requested, any pending request is cancelled, "b" is
        /// recorded, the replace flag is set and LoadModelRes is called. Requesting "a" again while
        /// "a" is current clears the request and returns.
        /// </summary>
        public virtual void LoadModel(string resPath)
        {
            // A path equal to the pending request is ignored, so repeated calls do not restart
            // loading.
            if (m_modelData.m_RequestResPath == resPath)
                return;

            if (!string.IsNullOrEmpty(m_modelData.m_RequestResPath))
            {
                if (ModelData.CancleRequestRes != null)
                    ModelData.CancleRequestRes(this);
            }

            m_modelData.m_RequestResPath = resPath;

            if (m_modelData.m_ResPath == m_modelData.m_RequestResPath)
            {
                m_modelData.m_RequestResPath = string.Empty;
                return;
            }

            // The replace flag is set only when running with a body already loaded, so
            // SetAttachGameObject knows to detach the old one first.
            if (m_State == ModelObjectState.Running)
            {
                if (m_modelData.IsLoaded)
                {
                    m_modelData.m_bIsReplace = true;
                    m_modelData.m_ReplacePath = m_modelData.m_ResPath;
                }
            }
            if (ModelData.LoadModelRes != null)
            {
                GameObject go = ModelData.LoadModelRes(resPath, this);
                // A null return leaves the request path set, so Release still cancels it.
                if (go != null)
                    SetAttachGameObject(go);
            }
        }

        public virtual bool OnLoadSuccess(object resObj)
        {
            GameObject resLoad = resObj as GameObject;
            LogSystem.Instance.Assert(resLoad != null && m_State != ModelObjectState.Destory && m_State != ModelObjectState.None, "ModleObject OnLoadSuccess");

            // The asset's own scale is read before attaching and stored after, so it can be restored
            // when the body is detached.
            Vector3 resScale = resLoad.transform.localScale;
            // Setting the loaded flag here lets Release call DestoryModelRes for this asset.
            m_modelData.m_bIsLoaded = true;

            SetAttachGameObject(resLoad);
            m_modelData.m_ResScale = resScale;

            // The stored asset scale is applied to the new body after it is attached.
            m_MainBody.transform.localScale = m_modelData.m_ResScale;

            Notify("MainBodyAttached", this);
            Notify("MainBodyAttached2", this);

            return true;
        }

        public virtual void OnLoadError(string strFileName, System.Object attachObject, string strErrorInfo)
        {

        }

        public virtual void SetAttachGameObject(GameObject go)
        {
            // Observers hear MainBodyReplace while m_MainBody is still the old body, and
            // ReplaceModleRes runs after that body is unparented and its scale restored. The flag
            // itself is not cleared here.
            if (m_modelData.m_bIsReplace)
            {
                Notify("MainBodyReplace", this);

                if (m_MainBody != null)
                {
                    m_MainBody.transform.parent = null;
                    m_MainBody.transform.localScale = m_modelData.m_ResScale;
                }

                if (ModelData.ReplaceModleRes != null)
                    ModelData.ReplaceModleRes(this);

                m_MainBody = null;
            }

            // This commits the pending request as the current path and clears it.
            m_modelData.m_ResPath = m_modelData.m_RequestResPath;
            m_MainBody = go;


            m_modelData.m_RequestResPath = string.Empty;
        }

        /// <summary>
        /// mo becomes dependent on this object: its release callback runs on this object's
        /// SelfRelease, so releasing this also releases mo.
        /// </summary>
        public void AttachFrom(ModelObject mo)
        {
            mo.BindMain = this;
            AddNotify("SelfRelease", mo.OnAttachReleaseCallBack, null);
            AddNotify("MainBodyReplace", mo.OnAttachMainBodyReplaceCallBack, null);
        }

        public void RemoveAttach(ModelObject mo)
        {
            RemoveNotify("SelfRelease", mo.OnAttachReleaseCallBack);
            RemoveNotify("MainBodyReplace", mo.OnAttachMainBodyReplaceCallBack);
        }

        protected virtual void OnAttachMainBodyReplace(object value, object attachParam)
        {

        }


        /// <summary>
        /// By default a dependent releases itself when the object it is attached to releases.
        /// </summary>
        protected  virtual void OnAttachRelease(object value, object attachParam)
        {
            Release();
        }

        public override void Release()
        {
      
            // Repeated Release calls, or calls before Init, do nothing.
            if (m_State == ModelObjectState.Destory || m_State == ModelObjectState.None)
                return;

            // Unlinking from the owner first stops the owner from sending this object later
            // notifications.
            if (BindMain != null)
            {
                BindMain.RemoveAttach(this);
                BindMain = null;
            }
            // Dependents are released before this object's own resources are torn down.
            Notify("SelfRelease", this);

            base.Release();

            if (m_MainBody != null)
            {
                m_MainBody.transform.parent = null;
                m_MainBody.transform.localScale = m_modelData.m_ResScale;
            }


            if (!string.IsNullOrEmpty(m_modelData.m_RequestResPath))
            {
                if (ModelData.CancleRequestRes != null)
                    ModelData.CancleRequestRes(this);
            }

            // DestoryModelRes runs while m_MainBody still refers to the body, and the reference is
            // cleared afterwards.
            if (m_modelData.IsLoaded)
            {
                if (ModelData.DestoryModelRes != null)
                    ModelData.DestoryModelRes(this);
            }

            m_MainBody = null;
            SetState(ModelObjectState.Destory);
        }

        /// <summary>
        /// This is valid only after Release, because the assertion expects the Destory state.
        /// </summary>
        public virtual void Destory()
        {
            SetState(ModelObjectState.None);
            m_modelData.Reset();
        }

        /// <summary>
        /// These are assigned in Init and read by the owner's AttachFrom and RemoveAttach.
        /// </summary>
        public LogicalMessageNotifyCallback OnAttachReleaseCallBack;
        public LogicalMessageNotifyCallback OnAttachMainBodyReplaceCallBack;


        protected string m_State = ModelObjectState.None;

        protected ModelData m_modelData = new ModelData();

        protected GameObject m_RenderObject = null;
        protected GameObject m_MainBody = null;
        /// <summary>
        /// This is the owner set by AttachFrom, and Release clears it after unregistering.
        /// </summary>
        protected ModelObject BindMain = null;

    }


}
