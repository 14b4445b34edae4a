/*
 * An NPC role object that starts in the idle action, loads its model after creation and can add
 * trigger capsule colliders to mount points described in a string. Release can be immediate or
 * delayed: setRelese records the start time and the delay, and Update releases the object once
 * that delay has passed.
 */
using System;
using Action;
using UnityEngine;


public class NpcObject : RoleObject
{
	public NpcObject()
		: base(new NpcAnimationComp())
	{
        m_eClass = ELogicalClass.Npc;
        m_nowAction = ActionInterface.Instance.GetActionForType(typeof(Action.SubAction.IdleAction));
        m_nowAction.Init(this);
        m_nowAction.Begin();
    }

    public int NpcType
    {
        get { return m_npcType; }
        set { m_npcType = value; }
    }//0为和平npc
    /// <summary>
    /// npc类型
    /// </summary>
    protected int m_npcType;

    /// <summary>
    /// 设置npc类型
    /// </summary>
    /// <param name="classType"></param>
    public void SetClassType(string classType)
    {
        m_eClass = classType;
    }

	public string ModelPath = string.Empty;

	public bool bIsCreate;

	public override void PostCreate()
	{
		base.PostCreate();
        if (string.IsNullOrEmpty(ModelPath))
        {
            LogSystem.Instance.LogError("Create npc model path is empty.table id is:" + TableID);
        }
		this.LoadModel(ModelPath);
        RenderGameObject.transform.name = "Npc " + Name;
	}

    private float delTime = -1;
    private float dieTime = 0.0f;
    public void setRelese(bool isDeath,float fTime = -1)
    {
        // Only the first positive delay is kept, and a later call cannot replace it.
        if (delTime <=0f)
        {
            delTime = fTime;
        }
		if (isDeath)
		{
			dieTime = Time.time;
			if (MainBody != null)
			{
				var box = MainBody.GetComponent<BoxCollider>();
				if (box != null)
					box.enabled = false;
			}
		}

		// A non-death release with no positive delay releases at once. A death with no positive
		// delay schedules nothing, because Update acts only while delTime is positive.
		if (!isDeath)
		{
			m_iUniquely = 0;
			dieTime = Time.time;
			if (delTime <=0)
				Release();
		}
    }
    public override void Update()
    {
        base.Update();
		if (delTime > 0)
		{
			// The delay counts from the setRelese call.
			float ctime = Time.time - dieTime;
			// For example, setRelese(true, 2) at time 10 releases on the first Update after time
			// 12.
			if (ctime > delTime)
			{
				if (this != null && RenderGameObject != null)
				{
					Release();
				}
			}
		}
    }

    //怪物碰撞盒子信息
    public bool isCollect = false;
    public int hurtPointType = 0;
    public string hurtPointIDs = string.Empty;
    public bool bIsSitWhenCreate;
    //碰撞检测盒子
    public void SetHurtCapsuleCollider(string sccInfo)
    {
        if (m_MainBody == null)
            return;

        // Entries are split on '|' and fields on '_' as mount, center x, y, z, radius, height and
        // direction; "Head_0_1.5_0_0.3_1_1" adds a capsule at (0, 1.5, 0) with radius 0.3, height
        // 1 and axis 1 (Y) under the mount "Head".
        string[] strArray1 = sccInfo.Split('|');
        string[] strArray2;
        for (int i = 0; i < strArray1.Length;i++ )
        {
            strArray2 = strArray1[i].Split('_');
            string mntName = strArray2[0];
            Transform mnt = MountPoint.MountPointManager.Instance.FindChildTransform(m_MainBody.transform, mntName);
            // A missing mount point ends the whole call, and colliders already added for earlier
            // entries stay in place.
            if (mnt == null)
                return;
            GameObject mntObject = mnt.gameObject;
            Vector3 boxCenter = new Vector3(Convert.ToSingle(strArray2[1]), Convert.ToSingle(strArray2[2]), Convert.ToSingle(strArray2[3]));
            float radius = Convert.ToSingle(strArray2[4]);
            float height = Convert.ToSingle(strArray2[5]);
            int direction = Convert.ToUInt16(strArray2[6]);

            CapsuleCollider capcoll = mntObject.AddComponent<CapsuleCollider>();
            capcoll.center = boxCenter;
            capcoll.radius = radius;
            capcoll.height = height;
            capcoll.direction = direction;
            capcoll.isTrigger = true;
        }
    }
}
