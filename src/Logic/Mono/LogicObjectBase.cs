using UnityEngine;
using Logic.Mono;
using Logic.Component;

/// <summary>
/// A model object placed in the world. Init takes an empty render object from GameObjectPool, and
/// position, rotation, scale and visibility are kept here and applied to it; the loaded model
/// (MainBody) hangs under it.
/// </summary>
public class LogicObjectBase : ModelObject
{
    protected string m_eClass = "LogicObjectBase";
    protected Vector3 m_vWorldPostion = Vector3.zero;
    protected Vector3 m_vWorldRotation = Vector3.zero;
    protected Vector3 m_vWorldScale = Vector3.one;
    /// <summary>
    /// Pitch of the facing set by SetForwardY; 0 keeps the object upright.
    /// </summary>
    protected float m_fForwardY = 0;
    protected bool m_bVisible = true;
    protected ModelMaterialComponent m_Mmc = null;

    public LogicObjectBase()
    {
    }

    public string ClassType
    {
        get { return m_eClass; }
    }

    public ModelMaterialComponent ModelMaterialComp
    {
        get { return m_Mmc; }
    }

    /// <summary>
    /// Shows or hides the render object; every change raises "OnVisible" with this object.
    /// </summary>
    public virtual bool Visible
    {
        get { return m_bVisible; }
        set
        {
            if (m_bVisible == value)
                return;
            m_bVisible = value;
            if (m_RenderObject != null)
                m_RenderObject.SetActive(m_bVisible);
            Notify("OnVisible", this);
        }
    }

    public override void Init()
    {
        if (m_RenderObject == null)
        {
            m_RenderObject = GameObjectPool.Instance.GetGameObject(m_eClass);
            m_RenderObject.name = m_eClass;
        }
        m_RenderObject.SetActive(m_bVisible);
        ApplyTransform();

        base.Init();

        if (m_Mmc == null)
            AddModelMaterialComponent();
        // Models bound to this one (MonoInterface.BindModleTo, e.g. equipment parts) hang on it.
        if (GetComponent<ModelMountPointComponent>() == null)
            AddComponent(ModelMountPointComponent.CompName, ModelMountPointComponent.GetNewComp());
    }

    protected virtual void AddModelMaterialComponent()
    {
        m_Mmc = GetComponent<ModelMaterialComponent>() as ModelMaterialComponent;
        if (m_Mmc == null)
            m_Mmc = AddComponent(ModelMaterialComponent.CompName, ModelMaterialComponent.GetNewComp()) as ModelMaterialComponent;
    }

    /// <summary>
    /// The loaded model is put under the render object with no offset of its own.
    /// </summary>
    public override void SetAttachGameObject(GameObject go)
    {
        base.SetAttachGameObject(go);
        if (m_MainBody == null || m_RenderObject == null)
            return;
        m_MainBody.transform.parent = m_RenderObject.transform;
        m_MainBody.transform.localPosition = Vector3.zero;
        m_MainBody.transform.localRotation = Quaternion.identity;
        m_MainBody.SetActive(true);
    }

    public Vector3 GetPosition()
    {
        return m_vWorldPostion;
    }

    public virtual void SetPosition(Vector3 vNewPosition)
    {
        m_vWorldPostion = vNewPosition;
        if (m_RenderObject != null)
            m_RenderObject.transform.position = m_vWorldPostion;
    }

    /// <summary>
    /// Euler angles in degrees.
    /// </summary>
    public Vector3 GetRotation()
    {
        return m_vWorldRotation;
    }

    public void SetRotation(Vector3 vEuler)
    {
        m_vWorldRotation = vEuler;
        ApplyRotation();
    }

    public float GetYAngle()
    {
        return m_vWorldRotation.y;
    }

    public void SetYAngle(float fYAngle)
    {
        m_vWorldRotation.y = fYAngle;
        ApplyRotation();
    }

    public Vector3 GetForward()
    {
        return Quaternion.Euler(m_vWorldRotation) * Vector3.forward;
    }

    /// <summary>
    /// A zero vector keeps the old facing.
    /// </summary>
    public void SetForward(Vector3 vForward)
    {
        if (vForward == Vector3.zero)
            return;
        m_vWorldRotation = Quaternion.LookRotation(vForward).eulerAngles;
        ApplyRotation();
    }

    /// <summary>
    /// Tilts only the render object so its facing climbs by y (the y of a unit vector); the stored
    /// rotation stays level.
    /// </summary>
    public void SetForwardY(float y)
    {
        m_fForwardY = y;
        ApplyRotation();
    }

    public Vector3 GetScale()
    {
        return m_vWorldScale;
    }

    public virtual void SetScale(Vector3 vNewScale)
    {
        m_vWorldScale = vNewScale;
        if (m_RenderObject != null)
            m_RenderObject.transform.localScale = m_vWorldScale;
    }

    /// <summary>
    /// Offsets the model inside the render object, e.g. to seat a rider on a mount.
    /// </summary>
    public void SetMainBodyPos(Vector3 vLocalPos)
    {
        if (m_MainBody != null)
            m_MainBody.transform.localPosition = vLocalPos;
    }

    protected void ApplyTransform()
    {
        if (m_RenderObject == null)
            return;
        m_RenderObject.transform.position = m_vWorldPostion;
        m_RenderObject.transform.localScale = m_vWorldScale;
        ApplyRotation();
    }

    protected void ApplyRotation()
    {
        if (m_RenderObject == null)
            return;
        if (m_fForwardY == 0)
        {
            m_RenderObject.transform.eulerAngles = m_vWorldRotation;
            return;
        }
        Vector3 vFor = GetForward();
        vFor.y = 0;
        vFor = vFor.normalized * Mathf.Sqrt(Mathf.Max(0, 1 - m_fForwardY * m_fForwardY));
        vFor.y = m_fForwardY;
        m_RenderObject.transform.rotation = Quaternion.LookRotation(vFor);
    }

    /// <summary>
    /// Raises "LogicObjectDestory" on LogicBaseGlobal.LogicGlobalNotify, then hides the render object
    /// and keeps it until Destory gives it back to the pool.
    /// </summary>
    public override void Release()
    {
        if (m_State == ModelObjectState.Destory || m_State == ModelObjectState.None)
            return;

        LogicBaseGlobal.LogicGlobalNotify.Notify("LogicObjectDestory", this);

        base.Release();

        m_Mmc = null;
        if (m_RenderObject != null)
        {
            m_RenderObject.transform.parent = null;
            m_RenderObject.SetActive(false);
        }
    }

    public override void Destory()
    {
        if (m_RenderObject != null)
        {
            GameObjectPool.Instance.RecoverNode(m_RenderObject, m_modelData.bCanPool, m_eClass);
            m_RenderObject = null;
        }
        base.Destory();
        m_vWorldPostion = Vector3.zero;
        m_vWorldRotation = Vector3.zero;
        m_vWorldScale = Vector3.one;
        m_fForwardY = 0;
        m_bVisible = true;
    }
}
