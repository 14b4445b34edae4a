/*
 * Turns mouse input into logical messages for the local player. Init registers OnEvent with the
 * input manager and builds a raycast mask of the "Juese", "Item" and "Trriger" layers. A click
 * raycasts against that mask first and then against the ground collision mask, and sends
 * ClickObject with the result. OnTimer drives a throttled hover check that classifies what is
 * under the cursor as UI, scene object, ground or empty, and sends MouseOverObject only when that
 * changes. Every result travels in one shared static LocalMouseClickData.
 */
using InputSystem;
using System;
using UI;
using UI.Cursor;
using UnityEngine;

/// <summary>
/// Payload of click and hover messages. For SceneObject, obj1 is the logic object. For Scene, obj1
/// is the ground hit point and obj2 is the isBolck result. For Empty, obj1 is the screen position
/// and obj2 is true. For UI, both are null.
/// </summary>
public class LocalMouseClickData
{
    public ECursorLevel flag;
    public object obj1;
    public object obj2;
}

public class LocalPlayerInput : CoreSingleton<LocalPlayerInput>
{
    public static float MouseOverCheckTimeSpan = 0.05f;
    private static LocalMouseClickData ClickData = new LocalMouseClickData();

    protected object m_curMouseOverObj = null;
    protected ECursorLevel m_CursonLevelTmp;
    protected ECursorLevel m_curMouseOverFlag = ECursorLevel.Empty;
    protected UnityEngine.LayerMask m_rayCastLayerMask;
    protected float m_preMouseTime = float.MinValue;
    protected float m_nextMouseOverCheckTime = -1;

    /// <summary>
    /// Overwrites and returns the single static instance instead of creating a new one, so a
    /// receiver that keeps the reference sees its fields change on the next hover check or click.
    /// </summary>
    public static LocalMouseClickData SetClickData(ECursorLevel flag, object obj1, object obj2 = null)
    {
        ClickData.flag = flag;
        ClickData.obj1 = obj1;
        ClickData.obj2 = obj2;
        return ClickData;
    }

    public void Init()
    {
        InputManager.Instance.Event.AddInputEvent(OnEvent);
        // Until Init runs, the mask is zero and raycasts against it match nothing.
        m_rayCastLayerMask = 1 << LayerMask.NameToLayer("Juese");
        m_rayCastLayerMask |= 1 << LayerMask.NameToLayer("Item");
        m_rayCastLayerMask |= 1 << LayerMask.NameToLayer("Trriger");
        CoreSingleton<KeyboardTest>.Instance.Init();
    }

    /// <summary>
    /// Returns 0 when a left press hits an object or the ground, and 1 for every other event or for
    /// a miss; Event_LeftButton is handled exactly like a button-down.
    /// </summary>
    protected int OnEvent(InputEventType type, int iTouch)
    {
        if (type == InputEventType.Event_MouseLeftButtonDown)
        {
            LogicalMessageNotify.Instance.Notify(ELogicalMessageType.SceneLeftMouseDown);
            if (OnMouseLeftButtonDown(Input.mousePosition))
            {
                return 0;
            }
        }
        else if (type == InputEventType.Event_MouseLeftButtonUp)
        {
            LogicalMessageNotify.Instance.Notify(ELogicalMessageType.SceneLeftMouseUp);
        }
        else if (type == InputEventType.Event_MouseRightButtonUp)
        {
            OnMouseRightButtonUp(Input.mousePosition);
        }
        else if (type == InputEventType.Event_LeftButton)
        {
            LogicalMessageNotify.Instance.Notify(ELogicalMessageType.SceneLeftMouseDown);
            if (OnMouseLeftButtonDown(Input.mousePosition))
            {
                return 0;
            }
        }
        return 1;
    }

    /// <summary>
    /// 每帧更新
    /// </summary>
    /// <param name="timer"></param>
    /// <param name="paramList"></param>
    public void OnTimer(UI.UIGUpdate.TimerHandler timer, object paramList)
    {
        ReferCursor();
    }

    /// <summary>
    /// 刷新光标状态
    /// </summary>
    protected void ReferCursor()
    {
        //检查鼠标下是否有物体
        CheckMouseOverObj();

        //鼠标左键是否是按下状态
        if (Input.GetMouseButtonDown(0))
        {
            CursorMgr.Instance.isPointerDown = true;
        }
        if (Input.GetMouseButtonUp(0))
        {
            CursorMgr.Instance.isPointerDown = false;
        }
    }

    protected virtual void CheckMouseOverObj()
    {
        // Throttles the check to once per MouseOverCheckTimeSpan: a check at time 1.00 sets the
        // next one to 1.05, and the initial -1 lets the first call run.
        if (Time.time < m_nextMouseOverCheckTime)
        {
            return;
        }
        m_nextMouseOverCheckTime = Time.time + MouseOverCheckTimeSpan;

        object valueTmp = null;
        // UI under the pointer takes priority, so scene objects behind a panel are not reported.
        if (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject())
        {
            m_CursonLevelTmp = ECursorLevel.UI;
            valueTmp = null;
            SetClickData(m_CursonLevelTmp, valueTmp);
        }
        else
        {
            //探测鼠标点击的 对象
            Vector3 viewPos = Input.mousePosition;
            Ray ray = Camera.main.ScreenPointToRay(viewPos);
            RaycastHit hitInfo;
            //第一优先级是 射中 带有玩家 怪物 npc 的GameObjec
            if (Physics.Raycast(ray, out hitInfo, 1000, m_rayCastLayerMask))
            {
                m_CursonLevelTmp = ECursorLevel.SceneObject;
                valueTmp = LogicObjectManager.Instance.FindLogicFromGameObject(hitInfo.collider.gameObject);
                SetClickData(m_CursonLevelTmp, valueTmp);
            }
            //第二优先级是 射中 场景的对象
            else if (Physics.Raycast(ray, out hitInfo, 1000, GlobalData.Instance.m_iCollisionGround))
            {
                m_CursonLevelTmp = ECursorLevel.Scene;
                valueTmp = hitInfo.point;
                SetClickData(m_CursonLevelTmp, hitInfo.point, SceneBlockData.Instance.isBolck(hitInfo.point));//转换真实地图数据检测
            }
            else
            {
                m_CursonLevelTmp = ECursorLevel.Empty;
                valueTmp = null;
                SetClickData(m_CursonLevelTmp, viewPos, true);
            }
        }
        //如果射出对象，和上一次不一样
        if (m_curMouseOverFlag != m_CursonLevelTmp || !object.Equals(m_curMouseOverObj, valueTmp))
        {
            // Reached when the level or the object differs. Because object.Equals compares boxed
            // Vector3 hit points by value, moving across the ground to a new point sends the
            // message again, while staying on one object does not.
            m_curMouseOverFlag = m_CursonLevelTmp;
            m_curMouseOverObj = valueTmp;
            LogicalMessageNotify.Instance.Notify(ELogicalMessageType.MouseOverObject, ClickData);
        }
    }

    /// <summary>
    /// 鼠标左键按下
    /// </summary>
    /// <param name="vMousePos">在屏幕上的坐标</param>
    private bool OnMouseLeftButtonDown(Vector3 vMousePos)
    {
        Ray ray = Camera.main.ScreenPointToRay(vMousePos);
        RaycastHit hitInfo;

        // Both raycasts reach at most 1000 units, and the ground is tested only when the
        // special-layer mask hits nothing.
        bool checkRes = Physics.Raycast(ray, out hitInfo, 1000, (int)m_rayCastLayerMask);//优先射中 人物 npc怪物 道具这些特殊对象
        if (checkRes)
        {
            SceneObject hitObject = LogicObjectManager.Instance.FindLogicFromGameObject(hitInfo.collider.gameObject);
            if (hitObject != null)
            {
                LogicalMessageNotify.Instance.Notify(ELogicalMessageType.ClickObject, SetClickData(ECursorLevel.SceneObject, hitObject));
            }
            else
            {
                // A mask hit with no logic object behind it is passed to the trigger manager
                // instead of sending ClickObject.
                GameTrrigerManager.Instance.CheckIsHitTrriger(hitInfo.collider.gameObject);
            }
        }
        else
        {
            checkRes = Physics.Raycast(ray, out hitInfo, 1000, GlobalData.Instance.m_iCollisionGround);//射中地面
            if (checkRes)
            {
                LogicalMessageNotify.Instance.Notify(ELogicalMessageType.ClickObject, SetClickData(ECursorLevel.Scene, hitInfo.point, SceneBlockData.Instance.isBolck(hitInfo.point)));//转换真实地图数据检测
            }
        }
        // True for a hit in either raycast, including when only the trigger manager was told.
        return checkRes;
    }

    /// <summary>
    /// 鼠标右键松开
    /// </summary>
    /// <param name="vMousePos"></param>
    private bool OnMouseRightButtonUp(Vector3 vMousePos)
    {
        // Returns false without using the position, and OnEvent ignores the result.
        return false;
    }

    /// <summary>
    /// 返回鼠标点击对应的场景地面坐标。
    /// </summary>
    /// <returns></returns>
    public static Vector3 GetMouseGroundPos()
    {
        Vector3 vMousePos = Input.mousePosition;
        Ray ray = Camera.main.ScreenPointToRay(vMousePos);
        RaycastHit hitInfo;
        // A miss returns Vector3.zero, which callers cannot tell apart from a ground hit at the
        // origin.
        bool checkRes = Physics.Raycast(ray, out hitInfo, 1000, GlobalData.Instance.m_iCollisionGround);//射中地面
        if (checkRes)
        {
            return hitInfo.point;
        }
        else
            return Vector3.zero;
    }

    public static void AddKeyEvent(KeyCode code, OnKeyEvent callBack)
    {
        // A null callback is logged and not registered.
        if (callBack == null)
        {
            LogSystem.Instance.LogError("AddKeyEvent Function Is Null, AddKeyEvent Failed");
            return;
        }

        InputManager.Instance.Event.KeyMgr.AddKeyDownEvent(code, callBack);
    }

    public static void RemoveKeyEvent(KeyCode code)
    {
        InputManager.Instance.Event.KeyMgr.RemoveKeyDownEvent(code);
    }

    public static void AddAllKeyEvent(OnKeyEvent callBack)
    {
        if (callBack == null)
        {
            LogSystem.Instance.LogError("AddAllKeyEvent Function Is Null, AddAllKeyEvent Failed");
            return;
        }
        InputManager.Instance.Event.KeyMgr.RegisterAllKeyEvent(callBack);
    }

    public static void RemoveAllKeyEvent(OnKeyEvent callBack)
    {
        InputManager.Instance.Event.KeyMgr.UnregisterAllKeyEvent(callBack);
    }
}
