/*
 * A portal scene object that sends the local player through when the player walks into its
 * trigger. PostCreate loads the model and makes sure it has a trigger collider, a kinematic
 * Rigidbody without gravity and a PortalTrigger whose callback is TriggerEnterFunc. That component
 * forwards Unity's trigger-enter events back to this object.
 */
using UnityEngine;

public class PortalObject : SceneObject
{
    private PortalTrigger m_Pt;
    private float m_AttachTime = 0f;//对象出现的时间
    public float fYangle;
    public float fPosOffsetY = 0;//需要修正的Y坐标偏移

    public Vector3 BodySize = new Vector3(2.0f, 2.0f, 2.0f);
    public string ModelPath = string.Empty;

    public PortalObject() : base(null)
    {
        m_eClass = ELogicalClass.Portal;
    }

    public override void PostCreate()
    {
        base.PostCreate();

        this.LoadModel(ModelPath);
        if (string.IsNullOrEmpty(ModelPath))
        {
            LogSystem.Instance.LogError("Create portal model path is empty.table id is:" + TableID);
        }
        //增加碰撞组件
        Collider col = m_RenderObject.GetComponent<Collider>();
        // A collider that comes with the model is kept as it is; only a model without one gets a
        // trigger box centred on the object and sized by BodySize.
        if (col == null)
        {
            BoxCollider cd = m_RenderObject.AddComponent<BoxCollider>();
            cd.center = Vector3.zero;
            cd.size = BodySize;
            cd.isTrigger = true;
        }

        //增加刚体组件
        Rigidbody rd = m_RenderObject.GetComponent<Rigidbody>();
        if (rd == null)
        {
            rd = m_RenderObject.AddComponent<Rigidbody>();
        }
        // Unity raises trigger events only when one of the colliders has a Rigidbody, and making
        // it kinematic without gravity keeps physics from moving the portal.
        rd.useGravity = false;
        rd.isKinematic = true;

        //增加触发脚本组件
        m_Pt = m_RenderObject.GetComponent<PortalTrigger>();
        if (m_Pt == null)
        {
            m_Pt = m_RenderObject.AddComponent<PortalTrigger>();
        }
        //注册事件
        m_Pt.s_TriggerEnterFunc = this.TriggerEnterFunc;
    }

    public override void SetAttachGameObject(GameObject go)
    {
        base.SetAttachGameObject(go);
        m_AttachTime = Time.time;
        RenderGameObject.transform.name = "Portal " + Name;
    }

    public override void SetPosition(Vector3 vNewPosition)
    {
        // Every position set is shifted up by fPosOffsetY, and the stored yaw fYangle is applied
        // again.
        vNewPosition.y += fPosOffsetY;
        base.SetPosition(vNewPosition);
        base.SetYAngle(fYangle);
    }

    //对象经过触发传送门
    private void TriggerEnterFunc(Collider other)
    {
        SceneObject obj = LogicObjectManager.Instance.FindLogicFromGameObject(other.gameObject);
        // Objects other than the local player are ignored, and so is a local player entering
        // within 0.5 s after LocalPlayerAttachTime.
        if (obj == PlayerObject.LocalPlayer && (Time.time - PlayerObject.LocalPlayerAttachTime) > 0.5f)
        {
            Action.ActionInterface.Instance.Idle(PlayerObject.LocalPlayer);

            LogicObjectInterface.Instance.EnterTransport(this);
        }
    }
}

public class PortalTrigger : MonoBehaviour
{
    //触发进入事件
    public delegate void EventTriggerEnter(Collider other);
    public EventTriggerEnter s_TriggerEnterFunc = null;

    private void OnEnable()
    {

    }

    void Awake()
    {

    }

    void Start()
    {

    }

    void Update()
    {

    }

    private void OnTriggerEnter(Collider other)
    {
        if (s_TriggerEnterFunc != null) s_TriggerEnterFunc(other);
    }
}
