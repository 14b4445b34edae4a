// 功能：阴影层圆球坐标物体记录组件
// 用法：在角色表（Creature.xml）和怪表（Monster.xml）的动态组件内添加
using UnityEngine;
using Logic.Component;

/// <summary>
/// Pooled component on a creature that caches the pelvis and both foot bones of its main body, and
/// hands their world positions, each with a fixed w value, to callers of GetSpherePos.
/// </summary>
public class ShadowPanelSphereCom : ComponentBase
{
    public static string CompName = "ShadowPanelSphere";
    private static string SPHERE_PELVIS = "Bip001 Pelvis";
    private static string SPHERE_FOOT_1 = "Bip001 L Foot";
    private static string SPHERE_FOOT_2 = "Bip001 R Foot";
    /// <summary>
    /// One pool shared by all instances, created lazily by GetNewComp; Recovery and ClearMemory do
    /// nothing until it exists.
    /// </summary>
    private static SimpleObjectPoll<ShadowPanelSphereCom> s_pool;
    private CreatureObject m_Co = null;
    private LogicalMessageNotifyCallback m_OnMainBodyAttached;
    private LogicalMessageNotifyCallback m_OnMainBodyReplace;
    private LogicalMessageNotifyCallback m_OnSelfRelease;
    /// <summary>
    /// Cleared by OnSelfRelease, OnMainBodyReplace and Removed, so the next attach looks the bones
    /// up again.
    /// </summary>
    private bool m_IsRecord = false; //是否已经获取过骨骼圆球信息
    private Transform m_SpherePelvis = null;
    private Transform m_SphereFoot1 = null;
    private Transform m_SphereFoot2 = null;

    /// <summary>
    /// Cached so that Added and Removed pass the very same delegate instances to AddNotify and
    /// RemoveNotify.
    /// </summary>
    public ShadowPanelSphereCom()
    {
        m_OnMainBodyAttached = OnMainBodyAttached;
        m_OnMainBodyReplace = OnMainBodyReplace;
        m_OnSelfRelease = OnSelfRelease;
    }

    public static ShadowPanelSphereCom GetNewComp()
    {
        if (s_pool == null)
        {
            s_pool = new SimpleObjectPoll<ShadowPanelSphereCom>();
        }

        return s_pool.GetNode();
    }

    public static void Recovery(ShadowPanelSphereCom comp)
    {
        if (s_pool != null)
        {
            s_pool.RecoverNode(comp);
        }
    }

    public static void ClearMemory()
    {
        if (s_pool != null)
        {
            s_pool.Clear();
        }
    }

    public override void Added()
    {
        base.Added();
        // The owner must be a CreatureObject; otherwise m_Co is null and the calls below throw.
        m_Co = m_Owner as CreatureObject;

        // Run once right away in case the main body is already there; with no MainBody it just
        // returns and waits for the notify.
        OnMainBodyAttached(null, null);
        m_Co.AddNotify("MainBodyAttached", m_OnMainBodyAttached);
        m_Co.AddNotify("MainBodyReplace", m_OnMainBodyReplace);
        m_Co.AddNotify("SelfRelease", m_OnSelfRelease);
    }

    /// <summary>
    /// 角色的骼身挂载成功后的回调
    /// </summary>
    private void OnMainBodyAttached(object value, object attachParam)
    {
        if (m_Co.MainBody == null)
        {
            return;
        }

        if (m_IsRecord == true)
        {
            return;
        }
        m_IsRecord = true;

        // The lookups run only once per body, and any that come back null are reported as absent
        // by GetSpherePos.
        m_SpherePelvis = MountPoint.MountPointManager.Instance.FindChildTransform(m_Co.MainBody.transform, SPHERE_PELVIS);
        m_SphereFoot1 = MountPoint.MountPointManager.Instance.FindChildTransform(m_Co.MainBody.transform, SPHERE_FOOT_1);
        m_SphereFoot2 = MountPoint.MountPointManager.Instance.FindChildTransform(m_Co.MainBody.transform, SPHERE_FOOT_2);
    }

    /// <summary>
    /// 角色回池时的回调
    /// </summary>
    private void OnSelfRelease(object value, object attachParam)
    {
        m_IsRecord = false;
        m_SpherePelvis = null;
        m_SphereFoot1 = null;
        m_SphereFoot2 = null;
    }
    
    /// <summary>
    /// 角色骼身被替换时的回调
    /// </summary>
    private void OnMainBodyReplace(object value, object attachParam)
    {
        // The cache is dropped here, and OnMainBodyAttached fills it again from the new body when
        // it next runs.
        m_IsRecord = false;
        m_SpherePelvis = null;
        m_SphereFoot1 = null;
        m_SphereFoot2 = null;
    }

    /// <summary>
    /// 获取骨骼圆球的坐标信息
    /// </summary>
    public void GetSpherePos(
        ref bool isPelvisExist, ref Vector4 spherePelvis, 
        ref bool isFoot1Exist, ref Vector4 sphereFoot1, 
        ref bool isFoot2Exist, ref Vector4 sphereFoot2)
    {
        isPelvisExist = m_SpherePelvis != null;
        if (isPelvisExist == true)
        {
            spherePelvis.x = m_SpherePelvis.position.x;
            spherePelvis.y = m_SpherePelvis.position.y;
            spherePelvis.z = m_SpherePelvis.position.z;
            spherePelvis.w = 0.6f;
            // Players get a pelvis w of 0.8, other creatures 0.6.
            if (m_Co is PlayerObject)
            {
                spherePelvis.w = 0.8f;
            }
        }
        //没骨骼时角色默认阴影球坐标
        else
        {
            // With no pelvis bone a pelvis sphere is still produced, so the flag is forced true: a
            // creature at (1, 0, 2) gives (1, 0.2, 2, 0.4).
            isPelvisExist = true;
            spherePelvis.x = m_Co.GetPosition().x;
            spherePelvis.y = m_Co.GetPosition().y + 0.2f;
            spherePelvis.z = m_Co.GetPosition().z;
            spherePelvis.w = 0.4f;
        }

        // Feet have no fallback; when a foot is missing its flag is false and its vector keeps
        // whatever the caller passed in.
        isFoot1Exist = m_SphereFoot1 != null;
        if (isFoot1Exist == true)
        {
            sphereFoot1.x = m_SphereFoot1.position.x;
            sphereFoot1.y = m_SphereFoot1.position.y;
            sphereFoot1.z = m_SphereFoot1.position.z;
            sphereFoot1.w = 0.3f;
        }

        isFoot2Exist = m_SphereFoot2 != null;
        if (isFoot2Exist == true)
        {
            sphereFoot2.x = m_SphereFoot2.position.x;
            sphereFoot2.y = m_SphereFoot2.position.y;
            sphereFoot2.z = m_SphereFoot2.position.z;
            sphereFoot2.w = 0.3f;
        }
    }

    /// <summary>
    /// 释放前
    /// </summary>
    public override void Removed()
    {
        base.Removed();
        // Unregistering has to happen before m_Co is cleared, since it goes through m_Co.
        m_Co.RemoveNotify("MainBodyAttached", m_OnMainBodyAttached);
        m_Co.RemoveNotify("MainBodyReplace", m_OnMainBodyReplace);
        m_Co.RemoveNotify("SelfRelease", m_OnSelfRelease);
        m_Co = null;

        m_IsRecord = false;
        m_SpherePelvis = null;
        m_SphereFoot1 = null;
        m_SphereFoot2 = null;

        // Returned to the pool last, after every field is reset, so the pooled instance holds no
        // creature or bones.
        Recovery(this);
    }
}
