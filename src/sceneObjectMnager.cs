/*
 * Keeps the scene's logic objects. A base manager owns the master list, deferred removal,
 * per-frame updates and ground snapping after a scene load, and a lazily created singleton
 * subclass adds per-kind lists of roles, players, NPCs, ground items and portals. The Create
 * methods build an object, add it to its kind lists and pass it to AddObject, which appends it to
 * the master list and announces it. Removal takes two steps: a "LogicObjectDestory" notify reaches
 * RemoveObject, which announces and queues the object, and the next Update destroys it and drops
 * it from every list. Lookups skip objects whose State is not Running.
 */
using System;

/// <summary>
/// Distance is |dx| + |dz| from the local player, ignoring height. For example, with the player at
/// (0,0,0), a at (3,5,4) and b at (-2,0,1), the distances are 7 and 3, so b sorts first.
/// LocalPlayer must be set whenever this is used.
/// </summary>
public class stPlayerDistanceComparer : System.Collections.Generic.IComparer<SceneObject>
{
    public int Compare(SceneObject a, SceneObject b)
    {
        UnityEngine.Vector3 pos_local = PlayerObject.LocalPlayer.GetPosition();
        UnityEngine.Vector3 pos_a = a.GetPosition();
        UnityEngine.Vector3 pos_b = b.GetPosition();

        float distance_a = Math.Abs(pos_local.x - pos_a.x) + Math.Abs(pos_local.z - pos_a.z);
        float distance_b = Math.Abs(pos_local.x - pos_b.x) + Math.Abs(pos_local.z - pos_b.z);

        if (distance_a > distance_b)
        {
            return 1;
        }
        else if (distance_a < distance_b)
        {
            return -1;
        }

        return 0;
    }
}

public class LogicObjectManager : SceneObjectManager
{    
    private static LogicObjectManager s_Instance;

    /// <summary>
    /// m_ltRoles receives players and NPCs, which are also in their own lists; ground items and
    /// portals are not added to it.
    /// </summary>
    protected System.Collections.Generic.List<SceneObject> m_ltRoles = new System.Collections.Generic.List<SceneObject>();
    protected System.Collections.Generic.List<SceneObject> m_ltNpcs = new System.Collections.Generic.List<SceneObject>();
    protected System.Collections.Generic.List<SceneObject> m_ltItems = new System.Collections.Generic.List<SceneObject>();
    protected System.Collections.Generic.List<SceneObject> m_ltPlayers = new System.Collections.Generic.List<SceneObject>();
    protected System.Collections.Generic.List<SceneObject> m_ltPortals = new System.Collections.Generic.List<SceneObject>();

    /// <summary>
    /// One comparer instance, reused by every PlayerListDistanceSort call.
    /// </summary>
    protected stPlayerDistanceComparer m_PlayerDistanceComparer = new stPlayerDistanceComparer();

    /// <summary>
    /// Construction runs the base constructor, which subscribes this instance to destroy and scene
    /// notifications and registers its Update.
    /// </summary>
    public LogicObjectManager()
    {
        
    }

    public static LogicObjectManager Instance
    {
        get 
        {
            if (s_Instance == null)
            {
                s_Instance = new LogicObjectManager();
            }
            return s_Instance;
        }
    }

    public int GetNpcListCount()
    {
        return m_ltNpcs.Count;
    }

    /// <summary>
    /// Each index getter returns null outside 0..Count-1 instead of throwing.
    /// </summary>
    public SceneObject GetNpcForIndex( int index )
    {
        if ( index < 0 || index >= m_ltNpcs.Count )
        {
            return null;
        }
        return m_ltNpcs[index];
    }

    public int GetGroundItemListCount()
    {
        return m_ltItems.Count;
    }

    public SceneObject GetGroundItemFromIndex( int index )
    {
        if ( index < 0 || index >= m_ltItems.Count )
        {
            return null;
        }
        return m_ltItems[index];
    }

    public int GetRoleListCount()
    {
        return m_ltRoles.Count;
    }

    public SceneObject GetRoleForIndex(int index)
    {
        if (index < 0 || index >= m_ltRoles.Count)
        {
            return null;
        }
        return m_ltRoles[index];
    }

    public int GetPortalListCount()
    {
        return m_ltPortals.Count;
    }

    public SceneObject GetPortalForIndex(int index)
    {
        if (index < 0 || index >= m_ltPortals.Count)
        {
            return null;
        }
        return m_ltPortals[index];
    }

    public int GetPlayerListCount()
    {
        return m_ltPlayers.Count;
    }

    public SceneObject GetPlayerForIndex(int index)
    {
        if (index < 0 || index >= m_ltPlayers.Count)
        {
            return null;
        }
        return m_ltPlayers[index];
    }   

    /// <summary>
    /// Sorts m_ltPlayers in place, so indexes passed to GetPlayerForIndex refer to different
    /// players afterwards.
    /// </summary>
    public void PlayerListDistanceSort()
    {
        m_ltPlayers.Sort(m_PlayerDistanceComparer);
    }
    /// <summary>
    /// Linear scan for the nearest Running object in the list, excluding rawObj itself, by full 3D
    /// distance. A tableID above 0 limits the scan to that table ID; 0 or the default -1 disables
    /// the filter. Returns null when rawObj is null or nothing qualifies.
    /// </summary>
    protected SceneObject GetMinDistanceForList(System.Collections.Generic.List<SceneObject> list, SceneObject rawObj, int tableID = -1)
    {
        if (rawObj == null)
        {
            return null;
        }

        float minDistance = float.MaxValue;
        SceneObject targetRole = null;
        UnityEngine.Vector3 rawPosition = rawObj.GetPosition();
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] != rawObj && list[i].State == Logic.Mono.ModelObjectState.Running )
            {
                if (tableID > 0 && list[i].TableID != tableID)
                    continue;

                float distance = UnityEngine.Vector3.Distance(list[i].GetPosition(), rawPosition);
                if (distance < minDistance)
                {
                    minDistance = distance;
                    targetRole = list[i];
                }
            }
        }

        return targetRole;
    }
    /// <summary>
    /// rawObj defaults to the local player. The as-cast yields null if the nearest object is not a
    /// RoleObject.
    /// </summary>
    public RoleObject GetMinDistanceCreature(int tableID = 0, SceneObject rawObj = null)
    {
        if (rawObj == null)
        {
            rawObj = PlayerObject.LocalPlayer;
        }

        return GetMinDistanceForList(m_ltRoles, rawObj, tableID) as RoleObject;
    }

    public GroundItemObject GetMinDistanceCroundItem(int tableID = 0, SceneObject rawObj = null)
    {
        if (rawObj == null)
        {
            rawObj = PlayerObject.LocalPlayer;
        }

        return GetMinDistanceForList(m_ltItems, rawObj, tableID) as GroundItemObject;
    }

    /// <summary>
    /// Matching also requires State Running, so an object with this server ID that is not Running
    /// is not found, and a Create call then builds a new object with the same server ID.
    /// </summary>
    protected SceneObject FindObjectFromServerIDList(System.Collections.Generic.List<SceneObject> list, ulong iServerID)
    {
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].State == Logic.Mono.ModelObjectState.Running && list[i].UniquelyID == iServerID)
            {
                return list[i];
            }
        }

        return null;
    }

    protected SceneObject FindObjectFromClienIDList(System.Collections.Generic.List<SceneObject> list, ulong iClientID)
    {
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].State == Logic.Mono.ModelObjectState.Running && list[i].ClientGUID == iClientID)
            {
                return list[i];
            }
        }

        return null;
    }

    protected SceneObject FindObjectFromTableIDList(System.Collections.Generic.List<SceneObject> list, int iTableID)
    {
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].State == Logic.Mono.ModelObjectState.Running && list[i].TableID == iTableID)
            {
                return list[i];
            }
        }

        return null;
    }

    /// <summary>
    /// If a Running player with this server ID exists, it is returned unchanged and bLocalPlayer
    /// and the other arguments are ignored. A new player becomes LocalPlayer before Init. Init,
    /// SetID, ModelPath and PostCreate then run in that order before the player joins the role and
    /// player lists.
    /// </summary>
    public PlayerObject CreatePlayer( int iTableID, ulong iServerID, bool bLocalPlayer,  string ModelPath)
    {
        PlayerObject newPlayer = FindObjectFromServerIDList(m_ltPlayers, iServerID) as PlayerObject;
        if (newPlayer == null)
        {
            newPlayer = new PlayerObject();
        }
        else
        {
            return newPlayer;
        }

        if ( bLocalPlayer)
        {
            PlayerObject.LocalPlayer = newPlayer;            
        }

        newPlayer.Init();
        newPlayer.SetID( iTableID, iServerID);
        newPlayer.ModelPath = ModelPath;
        newPlayer.PostCreate();
        m_ltRoles.Add( newPlayer );
        m_ltPlayers.Add(newPlayer);
        AddObject( newPlayer );
        return newPlayer;
    }

    public NpcObject CreateNPC(int iTableID, ulong iServerID, string ModelPath)
    {
        NpcObject existingNpc = FindObjectFromServerIDList(m_ltNpcs, iServerID) as NpcObject;
        NpcObject npc = null;
        // Unlike the other Create methods, an existing NPC with the same server ID is not
        // returned: it gets setRelese(false, -1) and a new NPC is built in every case. A server ID
        // of 0 skips the setRelese call.
        if (existingNpc == null || iServerID == 0)
        {
            npc = new NpcObject();
        }
        else
        {
            existingNpc.setRelese(false, -1);
            npc = new NpcObject();
        }

        npc.Init();
        npc.SetID(iTableID, iServerID);
        npc.ModelPath = ModelPath;
        npc.PostCreate();

        m_ltNpcs.Add(npc);
        m_ltRoles.Add(npc);
        AddObject(npc);
        return npc;
    }

    public GroundItemObject CreateGroundItem(int iTableID, ulong iServerID, string modelPath)
    {
        GroundItemObject item = FindObjectFromServerIDList(m_ltItems, iServerID) as GroundItemObject;
        if (item == null)
        {
            item = new GroundItemObject();
        }
        else
        {
            return item;
        }
            
        item.Init();            
        item.SetID(iTableID, iServerID);
        item.ModelPath = modelPath;
        item.PostCreate();            
        m_ltItems.Add( item );
        AddObject(item);
        return item;
    }

    public PortalObject CreatePortal( int iTableID, ulong iServerID, string ModelPath )
    {
        PortalObject portal = FindObjectFromServerIDList(m_ltPortals, iServerID) as PortalObject;
        if (portal == null)
        {
            portal = new PortalObject();
        }
        else
        {
            return portal;
        }
           
        portal.Init();
        portal.SetID(iTableID, iServerID);
        portal.ModelPath = ModelPath;
        portal.PostCreate();
        m_ltPortals.Add(portal);
        AddObject(portal);
        return portal;
    }

    /// <summary>
    /// Runs after the base has destroyed the object and dropped it from the master and
    /// unable-select lists. A role also leaves m_ltRoles and posts ReleaseObject, and the else-if
    /// chain then removes the object from its single kind list.
    /// </summary>
    protected override void RemoveObjectFromList(SceneObject obj)
    {
        base.RemoveObjectFromList(obj);
        if (obj is RoleObject)
        {
            m_ltRoles.Remove(obj);
            LogicalMessageNotify.Instance.Notify(ELogicalMessageType.ReleaseObject, obj);
        }

        if (obj is PlayerObject)
        {
            m_ltPlayers.Remove(obj);
        }
        else if (obj is GroundItemObject)
        {
            m_ltItems.Remove(obj);
        }
        else if (obj is NpcObject)
        {
            m_ltNpcs.Remove(obj);
        }
        else if (obj is PortalObject)
        {
            m_ltPortals.Remove(obj);
        }
    }

    /// <summary>
    /// Calls Release on every object, including the local player (RemoveOtherObject skips it), and
    /// then clears LocalPlayer.
    /// </summary>
    public void ClearAllObject()
    {
        for (int i = 0; i < m_ltObjects.Count; i++ )
        {
            m_ltObjects[i].Release();
        }

        PlayerObject.LocalPlayer = null;
    }
}

/// <summary>
/// Owns the master list, the pending-removal list and the unable-select list. m_GlobalObj is
/// updated every frame but is never placed in m_ltObjects.
/// </summary>
public class SceneObjectManager
{ 
    protected LogicObjectBase m_GlobalObj;	// 全局对象，挂载逻辑全局组件
    protected System.Collections.Generic.List<SceneObject> m_ltObjects = new System.Collections.Generic.List<SceneObject>();   
    protected System.Collections.Generic.List<SceneObject> m_ltRemoveList = new System.Collections.Generic.List<SceneObject>();
    
    protected System.Collections.Generic.List<SceneObject> m_UnableSelectList = new System.Collections.Generic.List<SceneObject>();

    protected CustomTimerController.OnTimerEvent m_OnCheckPosition; //人物及物体加载完场景后调整高度

    public SceneObjectManager()
    {
        if (m_GlobalObj == null)
        {
            m_GlobalObj = new LogicObjectBase();
        }

        m_OnCheckPosition = OnCheckPosition; 

        // These subscriptions connect this instance to object destruction, scene-load requests and
        // scene-load end; the updater then drives Update each frame.
        LogicBaseGlobal.LogicGlobalNotify.AddNotify("LogicObjectDestory", RemoveObject);
        LogicalMessageNotify.Instance.AddNotify(ELogicalMessageType.RequestSceneLoad, SceneChangeBegin);
        LogicalMessageNotify.Instance.AddNotify(ELogicalMessageType.SceneLoadEnd, SceneLoadEnd);

        Updater.UpdaterManager.Instance.RegisterUpdater(Update,"SceneObjectManager");
    }

    public LogicObjectBase GlobalObj
    {
        get
        {
            if (m_GlobalObj == null)
            {
                m_GlobalObj = new LogicObjectBase();
            }

            return m_GlobalObj;
        }
    }

    /// <summary>
    /// Stops at the first object with no ground below it. The timer is removed only once every
    /// object has ground under it.
    /// </summary>
    private void OnCheckPosition(CustomTimer timer, object param)
    {
        bool finish = true;
        for (int i = 0; i < m_ltObjects.Count; i++)
        { 
            UnityEngine.Vector3 pos = m_ltObjects[i].GetPosition();
            bool IsGround = false;
            pos.y = PhysicsUtil.GetGroundHeight(pos, ref IsGround);
            if (!IsGround)
            {
                finish = false;
                break;
            }

            // Objects before the first ungrounded one are snapped on every pass, so they may be
            // set again on later ticks until the whole list is grounded.
            m_ltObjects[i].SetPosition(pos);
        }

        if (finish)
        {
            CustomTimerController.Instance.RemoveListener(timer);
        }
    }

    /// <summary>
    /// Snaps each object to ground height in one pass. At the first object with no ground below it,
    /// the loop stops and the OnCheckPosition timer is registered; that timer retries from the
    /// start of the list.
    /// </summary>
    private void SceneLoadEnd(object value, object attachParam)
    {
        bool IsGround = false;
        for (int i = 0; i < m_ltObjects.Count; i++)
        {
            UnityEngine.Vector3 pos = m_ltObjects[i].GetPosition();
            pos.y = PhysicsUtil.GetGroundHeight(pos, ref IsGround);
            
            if (IsGround)
            {
                m_ltObjects[i].SetPosition(pos);
            }
            else
            { 
                CustomTimerController.Instance.AddListener(m_OnCheckPosition, null, 0f);
                break;
            }
        }
    }

    public void SceneChangeBegin(object value, object attachParam)
    {
        // Every object except the local player gets Release when a scene load is requested.
        RemoveOtherObject();
    }

    public int GetObjectCount()
    {
        return m_ltObjects.Count;
    }

    public SceneObject GetObjectAt(int index)
    {
        if (index < 0 || index >= m_ltObjects.Count)
        {
            return null;
        }
        return m_ltObjects[index];
    }

    public SceneObject FindObjectFromServerGUID(ulong id)
    {
        for (int i = 0; i < m_ltObjects.Count; i++)
        {
            if (m_ltObjects[i].State == Logic.Mono.ModelObjectState.Running && m_ltObjects[i].UniquelyID == id)
            {
                return m_ltObjects[i];
            }
        }

        return null;
    }

    public SceneObject FindObjectFromClientGUID(ulong GUID)
    {
        for (int i = 0, imax = m_ltObjects.Count; i < imax; i++ )
        {
            if (m_ltObjects[i].State == Logic.Mono.ModelObjectState.Running && m_ltObjects[i].ClientGUID == GUID)
            {
                return m_ltObjects[i];
            }
        }

        return null;        
    }

    public SceneObject FindObjectFromTableID( int tableId )
    {
        for (int i = 0, imax = m_ltObjects.Count; i < imax; i++)
        {
            if (m_ltObjects[i].State == Logic.Mono.ModelObjectState.Running && m_ltObjects[i].TableID == tableId)
            {
                return m_ltObjects[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Returns the first Running object whose render object contains go, as judged by
    /// IsChildGameObject, so a child part of a model resolves to its logic object.
    /// </summary>
    public SceneObject FindLogicFromGameObject( UnityEngine.GameObject go )
    {
        if (go == null)
        {
            return null;
        }

        for (int i = 0; i < m_ltObjects.Count; i++)
        {
            if (m_ltObjects[i].State == Logic.Mono.ModelObjectState.Running &&
                (RenderObjectInterface.Instance.IsChildGameObject( m_ltObjects[i].RenderGameObject, go)))
            {
                return m_ltObjects[i];
            }
        }

        return null;
    }



    public bool ValidateObject(SceneObject ob)
    {
        if (m_ltObjects.Contains(ob))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Collects the UniquelyID of each object that passes the ClassType test and lies within radius
    /// of obj, with "|" after each one, for example "12|40|". Returns an empty string when none
    /// pass and null when obj or classType is null. Unlike the lookups, there is no Running filter.
    /// </summary>
    public string GetSceneObjectByRange(SceneObject obj, string classType, int radius)
    {
        if (obj == null || classType == null)
        {
            return null;
        }

        UnityEngine.Vector3 pos = obj.GetPosition();
        string tar = string.Empty;
        for (int i = 0; i < m_ltObjects.Count; i++)
        {
            if (m_ltObjects[i].ClassType.Equals(classType.ToString()))
            {
                float dis = UnityEngine.Vector3.Distance(pos, m_ltObjects[i].GetPosition());
                if (dis <= radius)
                {
                    tar += m_ltObjects[i].UniquelyID + "|";
                }
            }
        }
        return tar;
    }

    #region unable select
    /// <summary>
    /// An entry counts only while it is not queued in m_ltRemoveList, so an object pending removal
    /// already reads as selectable; null entries are skipped.
    /// </summary>
    public bool InUnableSelectList(LogicObjectBase go)
    {
        for (int i = 0; i < m_UnableSelectList.Count; i++ )
        {
            if (m_UnableSelectList[i] != null && m_ltRemoveList.IndexOf(m_UnableSelectList[i]) < 0)
            {
                 if (m_UnableSelectList[i] == go)
			     {
					 return true;
				 }
            }
        }

        return false;
    }

    public void AddUnableSelect(SceneObject obj)
    {
        // The membership check keeps a second copy of an active entry out of the list.
        if ( !InUnableSelectList( obj ) )
        {
            m_UnableSelectList.Add(obj);
        }
    }

    public void RemoveUnableSelect(SceneObject obj)
    {
        // Because the check ignores objects pending removal, such an object stays in the list
        // until RemoveObjectFromList takes it out.
        if (InUnableSelectList( obj ))
        {
            m_UnableSelectList.Remove(obj);
        }
    }
    #endregion

    /// <summary>
    /// Pending removals are flushed before objects update, so an object queued during this frame's
    /// updates is removed at the start of the next call. The global object updates last.
    /// </summary>
    private void Update()
    {
        for (int i = 0; i < m_ltRemoveList.Count; i++)
        {
            RemoveObjectFromList(m_ltRemoveList[i]);            
        }        
        m_ltRemoveList.Clear();
        
        for (int i = 0; i < m_ltObjects.Count; i++)
        {
            m_ltObjects[i].Update();
        }
        GlobalObj.Update();
    }

    /// <summary>
    /// Destory runs before the list removals; subclasses extend this to drop the object from their
    /// own lists.
    /// </summary>
    protected virtual void RemoveObjectFromList(SceneObject obj)
    {
        obj.Destory();
        m_ltObjects.Remove(obj);
        m_UnableSelectList.Remove(obj);
    }

    protected virtual void AddObject(SceneObject obj)
    {
        m_ltObjects.Add(obj);
        LogicalMessageNotify.Instance.Notify(ELogicalMessageType.CreateSceneObject, obj);
    }

    public void RemoveOtherObject()
    {
        for (int i = 0; i < m_ltObjects.Count; i++)
        {
            // The local player is skipped; every other object gets Release.
            if (m_ltObjects[i] == PlayerObject.LocalPlayer)
            {
                continue;
            }
            m_ltObjects[i].Release();
        }
    }

    /// <summary>
    /// Handles the destroy notification. Objects not in the master list are ignored; any other
    /// object announces RemoveObject at once but leaves the lists only on the next Update.
    /// </summary>
    public void RemoveObject(object value, object param)
    {
        SceneObject removeObj = value as  SceneObject;
        if (removeObj == null || !m_ltObjects.Contains( removeObj ))
        {
            return ;
        }

        LogicalMessageNotify.Instance.Notify(ELogicalMessageType.RemoveObject, removeObj);
        m_ltRemoveList.Add(removeObj);
    }
}

public class SceneObjectPool
{
    public SceneObjectPool()
    {

    }
}
