/*
 * Wraps a model part whose loaded body is placed inside a holder GameObject taken from
 * GameObjectPool under the "PartObject" key. LoadModel fetches and activates the holder before the
 * base load runs. SetAttachGameObject then parents the loaded main body under the holder with
 * zeroed local position and rotation and applies the uniform scale to the holder, and
 * OnLoadSuccess fires loadPartCallBack. Release detaches and hides the holder, Destory returns it
 * to the pool, and Recover clears the per-use fields so ExchangePartObjectPool can hand the
 * instance out again.
 */
using Logic.Component;
using Logic.Mono;

namespace Part
{
	public class ExchangePartObject: ModelObject
	{
        public string partName;
        public UnityEngine.Animation ani;

        /// <summary>
        /// Read only in SetAttachGameObject, so it must be set before the loaded body is attached.
        /// </summary>
        public float scale = 1.0f;

        public string mountID;

        public bool isMatchMain = false;

        /// <summary>
        /// Invoked with this object after every OnLoadSuccess, whatever the base result was;
        /// Recover resets it to null.
        /// </summary>
        public LoadPartCallBack loadPartCallBack = null;

        public bool isSetSucc = false;

        public override void Init()
        {
            base.Init();
            // Both component additions check for an existing component first, so repeated Init
            // calls leave one of each.
            AddMaterialComponent();
            ModelMountPointComponent mountPointesComp = this.GetComponent<ModelMountPointComponent>() as ModelMountPointComponent;
            if (mountPointesComp == null)
            {
                AddComponent(ModelMountPointComponent.CompName, ModelMountPointComponent.GetNewComp());
            }
        }

        public virtual void AddMaterialComponent()
        {
            ModelMaterialComponent materialComp = this.GetComponent<ModelMaterialComponent>() as ModelMaterialComponent;
            if (materialComp == null)
            {
                AddComponent(ModelMaterialComponent.CompName, ModelMaterialComponent.GetNewComp());
            }
        }

        public override void LoadModel(string resPath)
        {
            // Only the first load fetches and activates a holder; later loads keep the existing
            // one until Destory sets it to null.
            if (m_RenderObject == null)
            {
                m_RenderObject = GameObjectPool.Instance.GetGameObject("PartObject");
                m_RenderObject.SetActive(true);
            }
            base.LoadModel(resPath);
        }

        public override void SetAttachGameObject(UnityEngine.GameObject go)
        {
            base.SetAttachGameObject(go);

            // Read before the holder check, so ani is captured even when there is no holder to
            // parent under.
            ani = m_MainBody.GetComponent<UnityEngine.Animation>();

            if (m_RenderObject == null)
            {
                return;
            }

            m_MainBody.transform.parent = m_RenderObject.transform;
 	        m_MainBody.transform.localPosition = UnityEngine.Vector3.zero;
            m_MainBody.transform.localEulerAngles = UnityEngine.Vector3.zero;

            // The scale goes on the holder, not on the body, so the body keeps its own scale
            // beneath it.
            m_RenderObject.transform.localScale = new UnityEngine.Vector3(scale, scale, scale);
        }

        public override bool OnLoadSuccess(object resObj)
        {
            // The callback below runs whether or not the base reports success.
            bool isLoadSuccess = base.OnLoadSuccess(resObj);

            if (loadPartCallBack != null)
            {
                loadPartCallBack(this);
            }

            return isLoadSuccess;
        }

        public override void Release()
        {
            // Skips objects that were never loaded or are already destroyed; this also avoids
            // touching a holder that Destory has set to null.
            if (m_State == ModelObjectState.Destory || m_State == ModelObjectState.None)
                return;

            m_RenderObject.transform.parent = null;
            m_RenderObject.SetActive(false);

            base.Release();
        }

        public override void Destory()
        {
            // The holder is returned before base.Destory runs, using bCanPool from the model data
            // and the same pool key that LoadModel used.
            Logic.Mono.GameObjectPool.Instance.RecoverNode(m_RenderObject, m_modelData.bCanPool, "PartObject");

            base.Destory();

            m_RenderObject = null;
        }

        /// <summary>
        /// Clears only the per-use fields; scale keeps its last value when the instance is reused.
        /// </summary>
        public void Recover()
        {
            partName = string.Empty;
            mountID = "";
            isMatchMain = false;
            loadPartCallBack = null;
            isSetSucc = false;
            ani = null;
        }

        protected override void OnAttachMainBodyReplace(object value, object attachParam)
        {
            base.OnAttachMainBodyReplace(value, attachParam);
            if (RenderGameObject == null)
            {
                return;
            }

            // Assigning a new parent in Unity keeps the world transform and so can change
            // localScale; the saved scale is reapplied after the holder is unparented.
            UnityEngine.Vector3 tempScale = RenderGameObject.transform.localScale;
            RenderGameObject.transform.parent = null;
            RenderGameObject.transform.localScale = tempScale;
        }

        protected override void OnAttachRelease(object value, object attachParam)
        {
            base.OnAttachRelease(value, attachParam);
        }

        /// <summary>
        /// Depth-first search by exact name that returns the first match. Names are tested down to
        /// four levels below the start, and deeper nodes are never reached. An empty name returns
        /// null.
        /// </summary>
        private UnityEngine.Transform FindChildTransform(UnityEngine.Transform transform, string sTagName, int level = 0)
        {
            if (transform == null || sTagName == string.Empty) return null;

            if (transform.name == sTagName) return transform;

            if (level > 3) return null;

            UnityEngine.Transform go = null;
            for (int i = 0; i < transform.childCount; ++i)
            {
                go = FindChildTransform(transform.GetChild(i), sTagName, level + 1);
                if (go != null)
                {
                    break;
                }
            }

            return go;
        }
	}
}
