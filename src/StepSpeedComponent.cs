/*
 * Scales a creature's animation play speed so its stepping matches its movement speed. On each
 * ActionChanged for its own owner, a movement action sets the speed to move speed divided by step
 * speed, and any other action resets it to 1. The step speed comes from MountComponent while a
 * mount is in use, otherwise from the creature.
 */
using UnityEngine;
using Logic.Component;

public class StepSpeedComponent : ComponentBase {

    public static string CompName = "StepSpeed";

    private static SimpleObjectPoll<StepSpeedComponent> s_pool;

	protected bool m_isUseMount = false;
    protected CreatureObject m_Co = null;
	
    private LogicalMessageNotifyCallback m_OnActionChanged;
	
	public StepSpeedComponent()
	{
        m_OnActionChanged = new LogicalMessageNotifyCallback(OnActionChanged);
	}
	
	public static StepSpeedComponent GetNewComp()
	{
        if (s_pool == null)
        {
            s_pool = new SimpleObjectPoll<StepSpeedComponent>();
        }
        return s_pool.GetNode();
	}
	
	public static void Recovery(StepSpeedComponent comp)
	{
        if (s_pool != null)
        {
            s_pool.RecoverNode(comp);
        }
	}
	
	public static void Clear()
	{
        if (s_pool != null)
        {
            s_pool.Clear();
        }
	}
	
	public override void Added()
	{
		base.Added();
		
        // The owner must be a CreatureObject; the notify calls use m_Co directly.
        m_Co = Owner as CreatureObject;

		m_Co.AddNotify( "ActionChanged", m_OnActionChanged, null);
	}
	
	public override void Removed()
	{
		base.Removed();
		
        m_Co.RemoveNotify("ActionChanged", m_OnActionChanged);

		m_Co = null;
		
		Recovery(this);
	}
	
	private void OnActionChanged( object value, object param )
	{
		LogicNotifyData5 lnd = value as LogicNotifyData5;
		
        Action.Base.IObjectAction newAction = lnd.newAction;
		CreatureObject curActor = lnd.Owner;

		if (curActor != m_Co)
		{
			return;
		}

		// The type must be exactly MovementAction; subclasses take the reset branch.
		if (newAction.GetType() == typeof(Action.SubAction.MovementAction))
		{
			CalcMoveAnimationSpeed();
		}
		else
		{
			ResetOwnerAnimationSpeed();
		}
	}
	
	
	public override void Update () 
	{
			
	}

    /// <summary>
    /// Writes the mount's step speed into stepSpeed only when a mount is in use; otherwise
    /// stepSpeed is left unchanged.
    /// </summary>
    private bool IsUseMount(ref float stepSpeed)
    {
        MountComponent mountCom = m_Owner.GetComponent<MountComponent>() as MountComponent;
        if(mountCom != null)
        {
            if(mountCom.IsUseMount)
            {
                stepSpeed = mountCom.GetStepSpeed();
            }
            return mountCom.IsUseMount;
        }
        return false;
    }

    public float GetStepSpeed()
    {
        float stepSpeed = 0f;
        if (!IsUseMount(ref stepSpeed))
        {
            return ((SceneObject)m_Co).StepSpeed;
        }
        return stepSpeed;
    }

	/// <summary>
	/// For example, move speed 6 and step speed 3 give an animation speed of 2. A step speed or
	/// move speed of 0 leaves the current speed as it is; MountComponent then copies the resulting
	/// speed to the mount's clips.
	/// </summary>
	private void CalcMoveAnimationSpeed()
	{
		if(m_Co == null)
		{
			return ;
		}

		float stepSpeed = GetStepSpeed();
		if (stepSpeed == 0)
        {
            return;
        }
		float moveSpeed = m_Co.GetMoveSpeed();
		if (moveSpeed == 0)
        {
            return;
        }
		float targetAnimationSpeed = moveSpeed / stepSpeed;
		(m_Co.AnimComp as ActionAnimationComp).SetPlayAnimationSpeed(targetAnimationSpeed);
	}
	
	private void ResetOwnerAnimationSpeed()
	{
		if(m_Co == null)
		{
			return ;
		}

		(m_Co.AnimComp as ActionAnimationComp).SetPlayAnimationSpeed(1);
	}
}
