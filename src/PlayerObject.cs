/*
 * A player role object, one instance of which can be marked as the static LocalPlayer. After
 * creation every player loads its model, and the local one also gets a third-person camera and a
 * listener for action changes that can send StopSelfMove. The time the local player's game object
 * is attached is kept in LocalPlayerAttachTime, and the portal code uses it to ignore entries
 * right after attachment. The camera component is removed again on release.
 */
using Action;
using UnityEngine;
using Action.SubAction;

public class PlayerObject : RoleObject
{
    public string ModelPath = string.Empty;
    private static PlayerObject s_LocalPlayer = null;
    public bool bFirstLogin = false;
    public int Race;
    private static LogicalMessageNotifyCallback ck;
    /// <summary>
    /// Stays -1 until a local player's game object is attached.
    /// </summary>
    private static float m_LocalPlayerAttachTime = -1;
    /// <summary>
    /// 主控对象属性。
    /// </summary>
    public static PlayerObject LocalPlayer
    {
        get { return s_LocalPlayer; }
        set { s_LocalPlayer = value; }
    }
    public static float LocalPlayerAttachTime
    {
        get { return m_LocalPlayerAttachTime; }
    }


    public PlayerObject()
        : base(new PlayerAnimationComp())
    {
        m_eClass = ELogicalClass.Player;
        m_nowAction = ActionInterface.Instance.GetActionForType(typeof(Action.SubAction.IdleAction));
        m_nowAction.Init(this);
        m_nowAction.Begin();

        AddComponent(StepSpeedComponent.CompName, StepSpeedComponent.GetNewComp());
    }

    public bool IsLocal
    {
        get { return this == s_LocalPlayer; }
    }

    protected static void ActionChanged(object value, object param)
    {
        LogicNotifyData5 val = value as LogicNotifyData5;
        // StopSelfMove is sent only when the new action is idle and the action in nowAction is
        // neither a movement nor a move-attack action.
        if (val.nowAction != null
            && val.newAction != null
            && val.newAction.GetType() == typeof(Action.SubAction.IdleAction)
            )
        {//真正停下来了
            if (val.nowAction.GetType() == typeof(Action.SubAction.MovementAction)
                || val.nowAction.GetType() == typeof(Action.SubAction.MoveAttackAction))
                return;
            LogicalMessageNotify.Instance.Notify(ELogicalMessageType.StopSelfMove);
        }
    }

    public override void PostCreate()
    {
        base.PostCreate();

        this.LoadModel(ModelPath);

        if (string.IsNullOrEmpty(ModelPath))
        {
            LogSystem.Instance.LogError("Create player model path is empty.table id is:" + TableID);
        }
        RenderGameObject.transform.name = "Player " + Name;
        if (IsLocal)
        {
            ThirdPersonCamera camera = RenderGameObject.GetComponent<ThirdPersonCamera>();
            if (camera == null)
            {
                // AttachGameObject is called only when the camera is first added, not when the
                // model already has one.
                camera = RenderGameObject.AddComponent<ThirdPersonCamera>();
                camera.AttachGameObject(RenderGameObject, false);
            }

            AddNotify("ActionChanged", ActionChanged, null);
        }
    }

    public override void SetAttachGameObject(GameObject go)
    {
        base.SetAttachGameObject(go);
        if (PlayerObject.LocalPlayer == this)
        {
            m_LocalPlayerAttachTime = Time.time;
        }
    }

    public override void Release()
    {
        if (IsLocal)
        {
            // The camera lookup goes through RenderGameObject, so it is done before base.Release.
            ThirdPersonCamera target = RenderGameObject.GetComponent<ThirdPersonCamera>();
            if (target != null)
                Object.DestroyImmediate(target);
        }

        base.Release();
    }
}
