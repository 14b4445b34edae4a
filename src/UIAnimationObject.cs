/*
 * UI-layer model object whose model is loaded from a resource path and whose position is applied
 * as a local position under a UI parent. PostCreate stores an optional callback, hides the object
 * and starts the load. SetAttachGameObject, given the loaded model, applies the reflection
 * setting, fires the callback once and shows the object. Release clears the role and callback and
 * destroys the light object if one was created.
 */
using UnityEngine;

public class UIAnimationObject : SceneObject
{
    public string m_ModelPath = string.Empty;
    protected RoleObject m_AttachRole = null;
    GameObject m_UIModelLight = null;
    protected bool m_bCloseReflection = false;
    public delegate void CreateUIAnimationCallBack(object parem, UIAnimationObject obj);
    public CreateUIAnimationCallBack m_CreateUIAnimationCallBack = null;
    public object m_CreateUIAnimationCallBackParem = null;
    bool needChangePos = false;
    public UIAnimationObject()
        : base(new ActionAnimationComp())
    {
        m_eClass = ELogicalClass.UIObject;
        Layer = LayerMask.NameToLayer("UIScene");
      
     }

    public GameObject UIModelLight
    {
        get
        {
            // Created on first read as an empty GameObject, which Release then destroys.
            if (m_UIModelLight == null)
            {
                m_UIModelLight = new GameObject();
            }
            return m_UIModelLight;
        }
        set
        {
            m_UIModelLight = value;
        }
    }

    public void PostCreate(RoleObject attach, string resPath, CreateUIAnimationCallBack callbackFunc, object parem)
    {
        base.PostCreate();
        m_AttachRole = attach;
        if(callbackFunc!=null)
        {
            m_CreateUIAnimationCallBack = callbackFunc;
            // The parameter is kept only together with a callback; a null parem leaves any earlier
            // value in place.
            if (parem != null)
            {
                m_CreateUIAnimationCallBackParem = parem;
            }
        }
        // Stays hidden until SetAttachGameObject runs with the loaded model.
        Visible = false;
        m_ModelPath = resPath;

        LoadModel(resPath);
    }

    public void SetAttachRole(RoleObject attach)
    {
        m_AttachRole = attach;
    }

    public override void SetAttachGameObject(GameObject go)
    {
        base.SetAttachGameObject(go);

        RefreshRefreleProbe();
        // Without a render object the callback is kept for a later attach; once fired it is
        // cleared, so it runs only once.
        if (m_CreateUIAnimationCallBack != null && RenderGameObject != null)
        {
            m_CreateUIAnimationCallBack(m_CreateUIAnimationCallBackParem, this);
            m_CreateUIAnimationCallBack = null;
            m_CreateUIAnimationCallBackParem = null;
        }
        Visible = true;
    }

    public void SetActivety(bool activety)
    {
        if (m_RenderObject == null)
        {
            return;
        }
        m_RenderObject.SetActive(activety);
    }
    public override void Release()
    {
        base.Release();
        m_AttachRole = null;
        m_CreateUIAnimationCallBack = null;
        m_CreateUIAnimationCallBackParem = null;
        if (m_UIModelLight != null)
        {
            GameObject.DestroyImmediate(m_UIModelLight);
        }
    }


    public override void SetPosition(Vector3 vNewPosition)
    {
        // The position is stored even before the model exists, and SetRenderObjParent applies it
        // later as a local position.
        if (m_vWorldPostion == vNewPosition)
        {
            return;
        }
        needChangePos = true;
        m_vWorldPostion = vNewPosition;
        if (m_RenderObject != null)
        {
			m_RenderObject.transform.localPosition = vNewPosition;   
        }
    }

    public virtual void SetRenderObjParent(Transform tfParent)
    {
        if (m_RenderObject == null)
        {
            return;
        }

        m_RenderObject.transform.parent = tfParent;
        // Reapplies the stored position relative to the new parent.
        m_RenderObject.transform.localPosition = m_vWorldPostion; 
    }

    void RefreshRefreleProbe()
    {
        // Acts only after CloseRefreleProbe; because SetAttachGameObject also calls this, models
        // attached later get their probes turned off too.
        if (!m_bCloseReflection || RenderGameObject == null)
            return;

        SkinnedMeshRenderer[] skms = RenderGameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
        if (skms != null)
        {
            for (int i = 0; i < skms.Length; i++)
            {
                skms[i].reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
            }
        }
    }
    public void CloseRefreleProbe()
    {
        m_bCloseReflection = true;
        RefreshRefreleProbe();
    }

    // mock get object position
    public Vector3 GetObjPosition()
    {
        return m_vWorldPostion;
    }


    public override void Update()
    {
        base.Update();

        if (needChangePos)
        {
            needChangePos = false;
            if (m_RenderObject != null)
            {
            }
        }
    }

    public void SetLayer(int layer)
    {
        Layer = layer;
    }

}
