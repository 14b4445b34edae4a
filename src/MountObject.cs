/*
 * Pools MountObject instances and defines the mount model itself. Each model loads into a pooled
 * "MountObject" GameObject, finds its named mount point transform and Animation when the body
 * attaches, and calls its load callback after a successful load. Recover resets the mount fields
 * before an instance goes back into the pool; Destory returns the render GameObject to the
 * GameObject pool.
 */
using UnityEngine;
using Logic.Mono;
using Logic.Component;

 
public class MountObjectObjectPool 
{
	protected SimpleObjectPoll<MountObject> m_Pool = new SimpleObjectPoll<MountObject>(); 

	public MountObjectObjectPool() 
	{ 
		
	}
		
	/// <summary>
	/// The pool flag is stored on the model data and later decides whether Destory hands the render
	/// GameObject back to the GameObject pool.
	/// </summary>
	public MountObject GetPartNode(bool bCanPool = false) 
	{  
		MountObject ret = m_Pool.GetNode();
		ret.MData.bCanPool = bCanPool;
		return ret;
	}
		
	public void RecoverNode(MountObject node)
	{
		// Fields are reset before pooling, so a reused node carries no callback or mount point
		// from its previous use.
		node.Recover();
		m_Pool.RecoverNode(node);
	}
	
	public void Clear()
	{
		m_Pool.Clear();
	}
}
	
public class MountObject : ModelObject
{
	
	
	public Animation ani = null;
	public float headOffSet = 0f;  // 头部偏移
	public float tailOffSet = 0f;  // 尾部偏移
	public float stepSpeed =0f ; // 步频
	
	public string mountPoint = null; // 骑乘点

	public Vector3	mountPos;
    /// <summary>
    /// Found by name from mountPoint when the body attaches; null until then and whenever no child
    /// with that name exists.
    /// </summary>
    public Transform mountTramfrom = null;

    public bool isMount = false;	
    public LoadMountCallBack loadMountCallBack;

    public MountObject()
        : base()
	{
		
	}

    public override void Init()
    {
		// 添加组件
		base.Init();

        ModelMaterialComponent mc = GetComponent<ModelMaterialComponent>() as ModelMaterialComponent;
        if (mc == null)
        {
            AddComponent(ModelMaterialComponent.CompName, ModelMaterialComponent.GetNewComp());
        }
    }

    /// <summary>
    /// The render root is fetched once and reused by later loads of the same object.
    /// </summary>
    public override void LoadModel(string resPath)
    {
		if(m_RenderObject == null)
		{
			m_RenderObject = GameObjectPool.Instance.GetGameObject("MountObject");
			m_RenderObject.SetActive(true);
		}
        base.LoadModel(resPath);
    }

    /// <summary>
    /// The mount point lookup uses mountPoint, so it must be set before LoadModel, as rideMount
    /// does.
    /// </summary>
    public override void SetAttachGameObject(GameObject go)
    {
        base.SetAttachGameObject(go);
        mountTramfrom = null;

        if (m_RenderObject == null)
        {
            return;
        }

		m_MainBody.transform.parent = m_RenderObject.transform;
		ani = m_MainBody.GetComponent<Animation>();
		mountTramfrom = MountPoint.MountPointManager.Instance.FindChildTransform(m_MainBody.transform, mountPoint);
    }

    public override bool OnLoadSuccess(object resObj)
    {
        bool ret = base.OnLoadSuccess(resObj);
        if (loadMountCallBack != null)
        {
            loadMountCallBack(this);
        }
        return ret;
    }
	
	public override void Release()
	{
        // Releasing an object that is already destroyed or never set up does nothing.
        if (m_State == Logic.Mono.ModelObjectState.Destory || m_State == Logic.Mono.ModelObjectState.None)
            return;

		m_RenderObject.transform.parent = null;
		m_RenderObject.SetActive(false);
		
		base.Release();
	}
	
	public override void Destory()
	{
		// Recycling only happens when the model data allowed pooling.
		GameObjectPool.Instance.RecoverNode(m_RenderObject, m_modelData.bCanPool, "MountObject");
		
		base.Destory();
		
		m_RenderObject = null;
	}

    public void Recover()
    {
        mountTramfrom = null;
        isMount = false;
        mountPoint = string.Empty;
        mountPos = Vector3.zero;
        loadMountCallBack = null;
        ani = null;
    }
}
