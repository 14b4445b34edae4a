/// <summary>
/// A lazily created singleton that routes interactions with logic objects to the action layer and
/// the logical message bus. NearlyObject dispatches on runtime type to TalkNPC, CollectObject or
/// EnterTransport. Each of these returns on null and otherwise posts a matching message; TalkNPC
/// first starts the talk animation. The only shared state is the hovered object: MouseInObject sets
/// or clears it, GetMouseInObject and IsMouseOnObj read it, and RoleDieOrRevive checks it before
/// running the revive or die action. IsScreen maps a position to a scene cell and checks that cell
/// against the world range.
/// </summary>
public class LogicObjectInterface  
{  
    static private LogicObjectInterface s_Instance;
    LogicObjectBase m_nowMouseObject = null;

    private LogicObjectInterface()
    {
    }

    static public LogicObjectInterface Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new LogicObjectInterface();
            }
            return s_Instance;
        }
    }

    public bool IsRole( object role )
    {
        return role is RoleObject;
    }

    public void RoleDieOrRevive( RoleObject role,  bool isDie)
    {
        if (role == m_nowMouseObject)
        {
            // Only the role under the mouse has its luminance reset to normal; other roles are
            // left as they are.
            MaterialController.Instance.SetObjectLuminanceNormal(role);           
        }       

        if (isDie == false)
        {
            Action.ActionInterface.Instance.Revive(role);
        }
        else
        {
            Action.ActionInterface.Instance.Die( role, UnityEngine.Vector3.zero );
            // The die action runs before ObjectDie is posted, so listeners see the role after its
            // die action has started.
            LogicalMessageNotify.Instance.Notify(ELogicalMessageType.ObjectDie, role);
        }
    }

    public void CollectObject( GroundItemObject obj )
    {
        if (obj == null)
        {
            return;
        }       
        LogicalMessageNotify.Instance.Notify(ELogicalMessageType.Collect_Object, obj);
    }

    public void EnterTransport( PortalObject obj)
    {
        if (obj == null)
        {
            return;
        }
        LogicalMessageNotify.Instance.Notify(ELogicalMessageType.Transport_Object, obj);
    }

    public void TalkNPC( NpcObject obj )
    {
        if (obj == null)
        {
            return;
        }

        (obj.AnimComp as ActionAnimationComp).PlayTalkAnimation();
        LogicalMessageNotify.Instance.Notify(ELogicalMessageType.Talk_ToNpc, obj);
    }

    public void NearlyObject( LogicObjectBase obj )
    {
        if (obj == null)
        {
            return;
        }
        // Types are tested in this order, and an object that matches none of the three is ignored.
        if (obj is NpcObject)
        {
            TalkNPC(obj as NpcObject);
        }
        else if (obj is GroundItemObject)
        {
            CollectObject(obj as GroundItemObject);
        }
        else if (obj is PortalObject)
        {
            EnterTransport(obj as PortalObject);
        }
    }

    public void MouseInObject(LogicObjectBase obj)
    {     
        if (obj == null)
        {           
            m_nowMouseObject = null;
        }
        else if(m_nowMouseObject != obj )
        {
            m_nowMouseObject = obj;
        }
    }

    public LogicObjectBase GetMouseInObject()
    {
        return m_nowMouseObject;
    }

    public bool IsMouseOnObj( LogicObjectBase obj )
    {
        if (obj == null)
        {
            return false;
        }

        return obj == m_nowMouseObject;
    }

    public bool IsCanSelect(object obj)
    {
        if (obj == null)
            return false;

        if (obj is LogicObjectBase)
        {
            return !LogicObjectManager.Instance.InUnableSelectList(obj as LogicObjectBase);
        }
        return false;
    }

    public   bool IsScreen(LogicObjectBase ob)
    {
        if (ob== null) return false;
        UnityEngine.Vector2 location = SceneBlockData.Instance.WorldPosToCell(ob.GetPosition());
        return SceneBlockData.Instance.InWorldRange(location);
    }

    public   bool IsScreen(float x, float y)
    {
        // The 2D pair is placed on the ground plane: x stays x, y becomes z, and height is 0. For
        // example, (3, 7) becomes (3, 0, 7).
        UnityEngine.Vector3 pos = new UnityEngine.Vector3(x, 0f, y);
        UnityEngine.Vector2 location = SceneBlockData.Instance.WorldPosToCell(pos);
        return SceneBlockData.Instance.InWorldRange(location);
    }
}
