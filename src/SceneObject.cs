/*
 * Scene entity holding a table ID, unique and client IDs, a fight flag and the height from foot to
 * head. The height starts at the float.MaxValue sentinel; when a model is attached while it is
 * still unset, it is measured from the combined renderer bounds, and HeadToFootDistance scales it
 * by the render object's local y scale. Release resets the IDs, display values and the sentinel,
 * so a reused object measures again on its next attach.
 */
using UnityEngine;

public class SceneObject : CreatureObject {
    protected float					m_fHeadToFootDistance		= float.MaxValue;		// 脚到头顶的距离
    protected ulong					m_iUniquely					= 0;			// Unique global identity
    protected ulong					m_iClientGUID				= 0;			// target object global identify at client
    protected int					m_iTableID					= 0;			// 物件模板ID If 0 then unknow any objects
    protected bool					m_isFight					= false;
    public float                    StepSpeed                   = 0;

    public float fHighLightRate = 1f;
    public float fAlpha = 1f;
    public bool SceneVisible = true;

    public SceneObject(AnimationComponent comp) : base(comp) {

        m_eClass = "SceneObject";
    }

    public int TableID {
        get { return m_iTableID; }
    }

    public ulong UniquelyID {
        get { return m_iUniquely; }
    }

    public ulong ClientGUID { get { return m_iClientGUID; } set { m_iClientGUID = value; } }

    public bool IsFight {
        get { return m_isFight; }
        set {
            if (m_isFight != value) {
                m_isFight = value;
                // Observers are notified only when the value actually changes.
                Notify("FightChanged", this);
            }
        }
    }

    public virtual void PostCreate() {

    }



    protected override void AddModelMaterialComponent() {
        base.AddModelMaterialComponent();
        this.m_Mmc.IsAddWillRenderSc = true;
    }

    public override void SetScale(Vector3 vNewScale) {
        base.SetScale(vNewScale);

        if (this.MainBody != null && this.RenderGameObject != null) {
            this.SetHeadToFootDistance(this.m_fHeadToFootDistance);
        }
    }

    // get head position
    public Vector3 GetHeadPosition(bool bSmooth) {
        Vector3 vCenterPos = this.m_vWorldPostion;
        vCenterPos.y += this.HeadToFootDistance;

        return vCenterPos;
    }

    public virtual void SetHeadToFootDistance(float height = 0) {

        // Zero means measure from the model: the full bounds height is twice extents.y, so
        // extents.y 0.9 gives 1.8.
        if (height == 0) {
            Bounds bou = CalcRenderBounds(m_RenderObject);
            this.m_fHeadToFootDistance = bou.extents.y * 2;
        } else {
            this.m_fHeadToFootDistance = height;
        }
    }

    public float HeadToFootDistance {
        get {
            float fDistance = this.m_fHeadToFootDistance;
            // Scaling applies only when the world scale is not one: a stored 1.8 with local y
            // scale 1.5 gives 2.7.
            if (this.RenderGameObject != null && this.m_vWorldScale != Vector3.one) {
                float adjustScale = this.RenderGameObject.transform.localScale.y;
                fDistance = this.m_fHeadToFootDistance * adjustScale;

            }
            return fDistance;
        }
    }

    static public Bounds CalcRenderBounds(GameObject gameObject) {
        Bounds rBound = new Bounds();
        if (gameObject != null) {
            Renderer[] rs = gameObject.GetComponentsInChildren<Renderer>();
            for (int i = 0; i < rs.Length; i++) {
                // Seeding with the first renderer's bounds keeps the origin out of the result;
                // with no renderers or a null object, an empty Bounds at the origin is returned.
                if (i == 0) {
                    rBound = rs[i].bounds;
                } else {
                    rBound.Encapsulate(rs[i].bounds);
                }
            }
        }
        return rBound;
    }

    public override void SetAttachGameObject(GameObject go) {
        base.SetAttachGameObject(go);
        if (this.m_fHeadToFootDistance == float.MaxValue) {
            this.SetHeadToFootDistance(0);
        }
    }

    public void AutoAddCollider() {
        // Background objects, and objects that already have a BoxCollider, get none added.
        if (this.ClassType == ELogicalClass.background) {
            return;
        }
        if (m_RenderObject == null) { return; }
        BoxCollider bc = m_RenderObject.GetComponent<BoxCollider>();
        if (bc == null) {
            Bounds bou = CalcRenderBounds(m_RenderObject);

            BoxCollider bcCollider = m_RenderObject.AddComponent<BoxCollider>();
            // Renderer bounds are in world space, so the center becomes an offset from the render
            // object's position.
            bcCollider.center = bou.center - m_RenderObject.transform.position;
            bcCollider.size = bou.size;
        }
    }


    public void SetID(int iTableID, ulong iUniquely) {
        m_iTableID = iTableID;
        m_iUniquely = iUniquely;
    }

    public override void Release() {
        base.Release();
        m_iUniquely = 0;
        m_iClientGUID = 0;
        m_iTableID = 0;
        m_fHeadToFootDistance = float.MaxValue;

        fHighLightRate = 1;
        fAlpha = 1;
        m_isFight = false;
    }
}
