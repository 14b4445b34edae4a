/*
 * Attaches a separately loaded mount model under a creature's render object and keeps it in step
 * with its owner. rideMount fetches a pooled MountObject from MountObjectController and starts
 * loading it; the load callback parents the body, positions the rider at the mount point and
 * copies the owner's current animation. After that, owner notifications drive the mount: animation
 * changes are cross-faded onto it, action changes update the jump and slip flags that hide it, and
 * Update tilts the owner to the ground slope and copies the owner's play speed to the mount's
 * clips. dismissMount or Removed releases the mount object.
 */
using Logic.Mono;
using UnityEngine;
using Logic.Component;

/// <summary>
/// Invoked with the mount object once its model has finished loading.
/// </summary>
public delegate void LoadMountCallBack(MountObject mi);

/// <summary>
/// 坐骑组件
/// </summary>
public class MountComponent : ComponentBase
{
	/// <summary>
	/// Created on first GetNewComp; Recovery and ClearMemory do nothing until then.
	/// </summary>
	private static SimpleObjectPoll<MountComponent> s_pool;

	private AnimationObject logicOB = null;
	private MountObject mi;

	private LogicalMessageNotifyCallback m_ActionChanged;

	private LogicalMessageNotifyCallback m_AnimationChanged;

    private LogicalMessageNotifyCallback m_OnVisible;
	
	public static string CompName = "Mount";
	
	/// <summary>
	/// Set by OnVisible so the mount's animation is re-matched on the next Update rather than
	/// inside the notification.
	/// </summary>
	bool m_MatchAnimation = false;
	LoadMountCallBack m_LoadMountCallBack;

	public MountComponent()
	{
		m_ActionChanged = new LogicalMessageNotifyCallback( ActionChanged );
		m_AnimationChanged = new LogicalMessageNotifyCallback( AnimationChanged );
		m_LoadMountCallBack = new LoadMountCallBack(LoadMountCallBack);
        m_OnVisible = new LogicalMessageNotifyCallback(OnVisible); 
	}

	/// <summary>
	/// Instances come from the shared pool, so fields must be reset in Removed before the instance
	/// is handed back.
	/// </summary>
	public static MountComponent GetNewComp()
	{
		if (s_pool == null)
		{
			s_pool = new SimpleObjectPoll<MountComponent>();
		}
		return s_pool.GetNode();
	}
	
	public static void Recovery(MountComponent comp)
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
	
	public MountObject MountObject{
		get{return mi;}
	}

    /// <summary>
    /// Only flags the re-match; Update performs it.
    /// </summary>
    private void OnVisible(object value, object attachParam)
    {
        if (logicOB.Visible)
        {
            m_MatchAnimation = true;
        }
    }
	
	public override void Added()
	{		
		base.Added();
		// The owner must be an AnimationObject, because the notify calls below use logicOB
		// directly.
		logicOB = Owner as AnimationObject;
		
		logicOB.AddNotify( "ActionChanged", m_ActionChanged, null );
		logicOB.AddNotify( "AnimationChanged", m_AnimationChanged, null );
        logicOB.AddNotify("OnVisible", m_OnVisible, null);
		bool isJump = false;
		// Seeds the jump and slip flags from the owner's current action, so IsVisable is correct
		// before the first ActionChanged arrives.
		CreatureObject co = logicOB as CreatureObject;
		if(co != null)
		{
			if(co.GetNowAction() is Action.SubAction.JumpAction)
				isJump = true;
			else
				isJump = false;
			
			if(isJump != m_isJump)
			{
				m_isJump = isJump;
			}
			
			bool isSlip = false;
			if(co.GetNowAction() is Action.SubAction.SlipAction)
				isSlip = true;
			else
				isSlip = false;
			
			if(isSlip != m_isSlip)
			{
				m_isSlip = isSlip;
			}
		}
	}
	
	Vector3 headGoWorldPos;
	float headYOffsetForCenter;
	Vector3 tailGoWorldPos;
	float tailYOffsetForCenter;
	Vector3 curForward,tempForward;
	
	float m_curAnimationSpeed=0.0f;
	/// <summary>
	/// Runs only while a mount object exists; with headOffSet and tailOffSet both 0, for example
	/// after dismissMount, the slope tilt is skipped.
	/// </summary>
	public override void Update ()
	{
		
		if (logicOB == null)
		{
			return;
		}	
		if(mi == null)
			return;
		
        // Samples the ground ahead of and behind the owner along its flattened forward and sets
        // the owner's forward Y to the slope between the two points. For example, with both
        // offsets 2, a unit horizontal forward, the owner at y 0, ground 1 under the head and 0
        // under the tail, the direction is (4, 1) normalized, giving a Y of about 0.24.
        if (mi.headOffSet != 0 || mi.tailOffSet != 0)
        {
            if (IsVisable)
            {
                curForward = logicOB.GetForward();
                curForward.y = 0;
                headGoWorldPos = logicOB.GetPosition() + curForward * mi.headOffSet;
                headGoWorldPos.y = PhysicsUtil.GetGroundHeight(headGoWorldPos);
                headYOffsetForCenter = Mathf.Abs(headGoWorldPos.y - logicOB.GetPosition().y);
                // A height gap larger than the offset itself is treated as a drop or a wall, and
                // the point is flattened to the owner's height.
                if (headYOffsetForCenter > mi.headOffSet)
                {
                    headGoWorldPos.y = logicOB.GetPosition().y;
                }
                tailGoWorldPos = logicOB.GetPosition() - curForward * mi.tailOffSet;
                tailGoWorldPos.y = PhysicsUtil.GetGroundHeight(tailGoWorldPos);
                tailYOffsetForCenter = Mathf.Abs(tailGoWorldPos.y - logicOB.GetPosition().y);
                if (tailYOffsetForCenter > mi.tailOffSet)
                {
                    tailGoWorldPos.y = logicOB.GetPosition().y;
                }
                tempForward = (headGoWorldPos - tailGoWorldPos).normalized;
                logicOB.SetForwardY(tempForward.y);
            }
        }

		
		if (m_MatchAnimation)
		{
			m_MatchAnimation = false;
			MatchMainAnimation(mi);
		}

        // The owner's play speed is set by StepSpeedComponent; it is copied to every mount clip
        // only when it changes. The return below when the Animation is missing also skips the body
        // positioning for this frame.
        if(logicOB != null && (logicOB.AnimComp as ActionAnimationComp).GetPlayAnimationSpeed() != m_curAnimationSpeed)
        {
            m_curAnimationSpeed = (logicOB.AnimComp as ActionAnimationComp).GetPlayAnimationSpeed();
            if(mi.MainBody != null  && mi.isMount)
            {
                if (mi.ani == null)
                    return;
                
                foreach (AnimationState state in mi.ani)
				{
					state.speed = m_curAnimationSpeed;
				}
            }
        }

        // The mount point moves with the mount's animation, so the rider's body offset is
        // recomputed every visible frame.
        if(mi.MainBody != null && mi.isMount && IsVisable)
        {		
            Vector3 mBodyPos = CalcMainBodyPOs();
            logicOB.SetMainBodyPos(mBodyPos);
        }
	}
	
	/// <summary>
	/// Unregisters the handlers, resets every flag to its pooled default and releases the mount
	/// before returning this instance to the pool.
	/// </summary>
	public override void Removed()
	{
		base.Removed();
		
		logicOB.RemoveNotify( "ActionChanged", m_ActionChanged );
		
		logicOB.RemoveNotify( "AnimationChanged", m_AnimationChanged );

        logicOB.RemoveNotify("OnVisible", m_OnVisible);
        
		logicOB = null;
		
		m_isUseMount = false;
		
		m_isJump = false;
		m_isSlip = false;
		m_isVisable = true;

		m_MatchAnimation = false;
		
		m_Dbc = null;
		
		if(mi != null)
			mi.Release();
		mi = null;
		
		
		Recovery(this);
	}

	/// <summary>
	/// Passed to the controller as the load callback; MountObject.OnLoadSuccess calls it.
	/// </summary>
	void LoadMountCallBack(MountObject mi)
	{
		mountObject(mi);
	}
	
	/// <summary>
	/// Runs after the model loads. It parents the mount under the owner's render object with a zero
	/// local transform, caches its Animation, places the rider and matches the animation before
	/// notifying SetMountEnd. Only then is the body activated according to IsVisable and isMount
	/// set, which lets Update start syncing speed and position.
	/// </summary>
	void mountObject(MountObject mi)
	{
		if (mi.MainBody == null)
		{
			return;
		}

        mi.Layer = logicOB.Layer;

		// 挂节点
        mi.MainBody.transform.parent = logicOB.RenderGameObject.transform;

        // Material data is saved only while the mount body is shown; ActionChanged and
        // SetMountVisable save or clear it as visibility flips.
        ModelMaterialComponent mc = logicOB.GetComponent<ModelMaterialComponent>() as ModelMaterialComponent;
        if (mc != null)
        {
            mc.SaveOrignalMatData(mi.MainBody);
        }

        mi.MainBody.transform.localPosition = Vector3.zero;
        mi.MainBody.transform.localEulerAngles = Vector3.zero;
        mi.ani = mi.MainBody.GetComponent<Animation>();

        Vector3 mBodyPos = CalcMainBodyPOs();
        logicOB.SetMainBodyPos(mBodyPos);

        MatchMainAnimation(mi);

        logicOB.Notify("SetMountEnd", mi);

		mi.MainBody.SetActive(IsVisable);
        mi.isMount = true;
        if (!IsVisable)
        {
            logicOB.SetMainBodyPos(Vector3.zero);
        }
	}

    /// <summary>
    /// Returns the mount point in the owner render object's local space, so the rider's main body
    /// can be offset onto the saddle. A non-zero mountPos is read as an offset in the mount point's
    /// own space. Returns zero until the body and the mount point transform exist.
    /// </summary>
    private Vector3 CalcMainBodyPOs()
    {
        if (mi.MainBody == null || mi.mountTramfrom == null)
        {
            return Vector3.zero;
        }
        Vector3 mountTs;
        if (mi.mountPos == Vector3.zero)
        {
            mountTs = mi.mountTramfrom.position;
        }
        else
        {
            mountTs = mi.mountTramfrom.localToWorldMatrix.MultiplyPoint(mi.mountPos);
        }
        Vector3 mBodyPos = logicOB.RenderGameObject.transform.worldToLocalMatrix.MultiplyPoint(mountTs);

        return mBodyPos;
    }
	
	/// <summary>
	/// Copies the owner's current clip onto the mount, with the same playback time and wrap mode,
	/// so a mount spawned or reshown mid-animation does not start from frame zero.
	/// </summary>
	void MatchMainAnimation(MountObject mi)
    {
        if (mi == null)
        {
            return;
        }

        if (mi.MainBody == null)
        {
            return;
        }

        if (mi.ani == null)
        {
            return;
        }

		AnimationObject ao = logicOB;
		if(ao.GetAnimation() == null){
			return ;
		}
        string nowAnimName = ao.AnimName;

		AnimationState aniState = ao.GetAnimation()[nowAnimName];
		if(aniState != null)
		{
			string animationName = aniState.clip.name;
			// Only owner clips whose names contain "mount" have a mount counterpart; Substring(5)
			// drops the first five characters, so "mountRun" plays "Run" on the mount.
			if (animationName.Contains("mount") == false)
			{
				return;
			}
			animationName = animationName.Substring(5);
			if(mi.ani.GetClip(animationName) != null)
			{
                mi.ani[animationName].time = aniState.time;
                mi.ani[animationName].wrapMode = aniState.wrapMode;
				mi.ani[animationName].enabled = true;
				mi.ani.Play(animationName);
			}
		}
    }
	
	#region 动作文件

    /// <summary>
    /// True from rideMount until dismissMount, even while the model is still loading;
    /// StepSpeedComponent reads it to pick the mount's step speed.
    /// </summary>
    public bool IsUseMount
	{
		get {return m_isUseMount;}
	}
	
	private bool m_isUseMount = false;

    /// <summary>
    /// 骑上坐骑
    /// </summary>
    /// <param name="res"></param>
    /// <param name="mountPoint"></param>
    /// <param name="mountPos"></param>
    /// <param name="stepSpeed"></param>
    /// <param name="headOffSet"></param>
    /// <param name="tailOffSet"></param>
    /// <param name="isRefresh"></param>
    public void rideMount(string res, string mountPoint, Vector3 mountPos, float stepSpeed, float headOffSet = 2.0f, float tailOffSet = 2.0f, bool isRefresh = false)
	{
		m_isUseMount = true;
		
		if(mi == null)
		{
			// The mount object is requested with pooling allowed, and this component's callback is
			// attached so mountObject runs when loading succeeds.
			mi = MountObjectController.Instance.GetMountObject(m_LoadMountCallBack, true);
			mi.Init();
		}
		
		// The cached collider belongs to the previous body, so it is dropped here and found again
		// by AddDynamicBoneCollider.
		m_Dbc = null;

		mi.mountPoint = mountPoint;
		mi.mountPos = mountPos;
		mi.stepSpeed = stepSpeed;
        
        mi.headOffSet = headOffSet;
        mi.tailOffSet = tailOffSet;

        mi.LoadModel(res);
	}
	
	/// <summary>
	/// 下马
	/// </summary>
	public void dismissMount()
	{
		m_isUseMount = false;
		// Moves the rider's body back to its unmounted position before the mount is released.
		logicOB.SetMainBodyPos(Vector3.zero);
        
		m_Dbc = null;

		if(mi != null)
		{
            ModelMaterialComponent mc = logicOB.GetComponent<ModelMaterialComponent>() as ModelMaterialComponent;
            if (mc != null)
            {
                mc.ClearOrignalMatData(mi.MainBody);
            }
            mi.mountPoint = string.Empty;
            mi.mountPos = Vector3.zero;

            // Zero offsets switch off the slope tilt in Update; SetForwardY(0) below levels the
            // owner again.
            mi.headOffSet = 0;
            mi.tailOffSet = 0;
            mi.isMount = false;
			mi.Release();
			mi = null;
		}
		
		if(logicOB != null)
		{
			logicOB.SetForwardY(0);
		}
	}
	
	#endregion
	
	#region 骑乘的动作
	
	/// <summary>
	/// Mirrors the owner's animation changes on the mount. Notifications for other objects are
	/// ignored. A repeat of the same clip is queued only when the previous one is being cleared; a
	/// new clip is cross-faded with the notified fade time and wrap mode.
	/// </summary>
	void AnimationChanged( object value, object param )
	{
		LogicNotifyData3 lnd = value as LogicNotifyData3;
		AnimationObject ao = lnd.animObj;
		string nowAnimName = lnd.nowAnimName;
		string preAnimName = lnd.preAnimName;
		WrapMode wrapMode = lnd.wrapMode;
		bool bClearPreAnim = lnd.bClearPreAnim;
		float fFadeTime = lnd.fFadeTime;
		QueueMode qm = lnd.queueMode;
		
		if( ao != logicOB )
			return;

		if( nowAnimName == preAnimName )
		{
			if( bClearPreAnim == true )
			{
				CrossFadeQueued( nowAnimName, fFadeTime, qm );
			}
		}
		else
		{
			CrossFade( nowAnimName, fFadeTime, wrapMode );
		}
	}
	
	/// <summary>
	/// 播放坐骑动作
	/// </summary>
	/// <param name="animation"></param>
	/// <param name="fadeLength"></param>
	/// <param name="queue"></param>
	public void CrossFadeQueued( string animation, float fadeLength, QueueMode queue )
	{
		if (mi == null || mi.MainBody == null)
		{
			return;
		}
		if (mi.ani != null) {
			string animationName =animation;  
			// As in CrossFade, the mount's clip is the owner's clip name without "mount".
			if (animationName.Contains("mount") == false)
			{
				return;
			}
			animationName = animationName.Substring(5);
			if (mi.ani.GetClip(animationName) != null)
			{
				mi.ani.CrossFadeQueued(animationName, fadeLength, queue);
			}
		}
	}
	
	/// <summary>
	/// 播放坐骑动作
	/// </summary>
	/// <param name="animation"></param>
	/// <param name="fadeLength"></param>
	/// <param name="wrapMode"></param>
	public void CrossFade( string animation, float fadeLength, WrapMode wrapMode )
	{
		if(mi == null || mi.MainBody == null || mi.ani == null)
			return;
		
		//从站立态切换到其他一些动作时播放了Go_Stand, 会导致没有被替换的动作用的还是Go_Stand， 这里是改用播放当前Clip时用他自己，解决这个问题
		string animationName = string.Empty;
		// For the owner's default animation the mount's own default clip name is used instead of
		// the notified name.
		if (animation == (logicOB.AnimComp as ActionAnimationComp).DefaultName)
		{
			animationName = mi.ani.clip.name;
		}
		else
		{
			animationName = animation;  
		}
		if (animationName.Contains("mount") == false)
		{
			return;
		}
		animationName = animationName.Substring(5);
		if(mi.ani.GetClip(animationName) != null)
		{
			mi.ani.CrossFade(animationName, fadeLength);
			if( wrapMode != WrapMode.Default )
			{
				mi.ani[animationName].wrapMode = wrapMode;
			}
		}
		else
		{
			mi.ani.CrossFade(mi.ani.clip.name, fadeLength);
			mi.ani[mi.ani.clip.name].wrapMode = WrapMode.Default;
		}
	}
	
	/// <summary>
	/// IsVisable is read before and after the jump and slip flags are updated; only when the result
	/// flips is the mount body shown or hidden and the rider repositioned. For example, starting a
	/// jump while visible hides the mount and sets the body offset to zero.
	/// </summary>
	void ActionChanged( object value, object param )
	{
		if(mi == null)
			return;
		LogicNotifyData5 lnd = value as LogicNotifyData5;
        
		bool isVisible = IsVisable;
		
		bool isJump = false;
		if(lnd.newAction is Action.SubAction.JumpAction)
			isJump = true;
		else
			isJump = false;
		
		if(isJump != m_isJump)
		{
			m_isJump = isJump;
		}
		
		bool isSlip = false;
		if(lnd.newAction is Action.SubAction.SlipAction)
			isSlip = true;
		else
			isSlip = false;
		
		if(isSlip != m_isSlip)
		{
			m_isSlip = isSlip;
		}

        if (isVisible == IsVisable)
        {
            return;
        }

		if(mi == null)
			return;
		if (mi.MainBody == null)
		{
			return;
		}


        ModelMaterialComponent mc = logicOB.GetComponent<ModelMaterialComponent>() as ModelMaterialComponent;
        if (mc != null)
        {
            if (IsVisable)
            {
                mc.SaveOrignalMatData(mi.MainBody);
            }
            else
            {
                mc.ClearOrignalMatData(mi.MainBody);
            }
        }

        mi.MainBody.SetActive(IsVisable);
		if(IsVisable)
        {
            Vector3 mBodyPos = CalcMainBodyPOs();
            logicOB.SetMainBodyPos(mBodyPos);
            MatchMainAnimation(mi);
		}
        else
        {
            logicOB.SetMainBodyPos(Vector3.zero);
        }

        // Also re-matches when the action type changes, so the mount picks up the owner's new
        // clip.
        if (lnd.newAction.GetType() != lnd.nowAction.GetType())
        {
			MatchMainAnimation(mi);
        }
	}
	
	private bool m_isJump = false;
	private bool m_isSlip = false;
	/// <summary>
	/// The mount is shown only when it is not hidden by SetMountVisable and the owner is neither
	/// jumping nor slipping.
	/// </summary>
	public bool IsVisable
	{
		get{ return m_isVisable && !m_isJump && !m_isSlip;}
	}
	
	private bool m_isVisable = true;
	/// <summary>
	/// The requested visibility is stored even before the mount has loaded, so mountObject applies
	/// it once the body exists.
	/// </summary>
	public void SetMountVisable(bool isVisable)
	{
		m_isVisable = isVisable;
		if (mi == null || mi.MainBody == null)
		{
			return;
		}
        
        ModelMaterialComponent mc = logicOB.GetComponent<ModelMaterialComponent>() as ModelMaterialComponent;
        if (mc != null)
        {
            if (IsVisable)
            {
                mc.SaveOrignalMatData(mi.MainBody);
            }
            else
            {
                mc.ClearOrignalMatData(mi.MainBody);
            }
        }
		
		mi.MainBody.SetActive(IsVisable);
		if(IsVisable)
        {
            Vector3 mBodyPos = CalcMainBodyPOs();
            logicOB.SetMainBodyPos(mBodyPos);
            MatchMainAnimation(mi);
		}
        else
        {
            logicOB.SetMainBodyPos(Vector3.zero);
        }
	}

	
	#endregion
	
	/// <summary>
	/// 得到该模型的步频
	/// </summary>
	/// <returns></returns>
	public float GetStepSpeed()
	{
		// Returns 0 when no mount exists; StepSpeedComponent treats 0 as having no step speed.
		if(mi == null)
		{
			return 0f;
		}
		return mi.stepSpeed;
	}
	
	#region Dynamicbone collider
	
	/// <summary>
	/// Cached by AddDynamicBoneCollider and cleared whenever the mount body changes or is
	/// dismissed.
	/// </summary>
	DynamicBoneCollider m_Dbc;
	/// <summary>
	///  增加Collider
	/// </summary>
	/// <returns></returns>
	public DynamicBoneCollider AddDynamicBoneCollider( string point )
	{
		if( mi == null)
		{
			return null;
		}
		
		if(mi.MainBody == null)
		{
			return null;
		}


		if( m_Dbc == null )
		{
			m_Dbc = mi.MainBody.GetComponentInChildren<DynamicBoneCollider>();
			if( m_Dbc == null )
			{
				Transform tTran = MountPoint.MountPointManager.Instance.FindChildTransform(mi.MainBody.transform, point);
				if( tTran == null )
				{
					return null;
				}
				
				m_Dbc = tTran.gameObject.AddComponent<DynamicBoneCollider>();
			}
		}
		
		return m_Dbc;
	}
	
	#endregion
}
