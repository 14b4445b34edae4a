/*
 * Builds the trigger objects for the current scene from data tables, removes them again on the
 * next scene load, and turns trigger contacts and clicks into jumps, rope slides, scene events and
 * camera changes. Init must run once: it registers listeners for scene-load begin and end and for
 * story trigger creation, and it points the static enter and leave delegates of the four trigger
 * component types at this instance. Load begin clears every list and dictionary, load end rebuilds
 * them from tables filtered by the current LevelID, and the story message rebuilds only the story
 * triggers. Slip triggers load up to four prefabs asynchronously, and each load callback finds its
 * trigger by id in m_SlipTrrigerDic before placing the object. The enter and leave handlers record
 * the jump and slip ids the local player stands in, and CheckIsHitTrriger reads them to act at
 * once or to path-find first.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GroundMesh;
using Effect;

public class GameTrrigerManager
{
    #region 单例
    /// <summary>
    /// Created on the first read of Instance and kept from then on. The constructor does nothing,
    /// so nothing is wired until Init is called.
    /// </summary>
    private static GameTrrigerManager s_instance;
    public static GameTrrigerManager Instance
{
        get
        {
            if (s_instance == null)
            {
                s_instance = new GameTrrigerManager();
            }
            return s_instance;
        }
    }

    #endregion

    #region 成员变量
    //场景事件触发器列表
    private List<GameObject> m_SceneEventTrrigerObjects = new List<GameObject>();//场景事件
    //剧情事件触发器列表
    private List<GameObject> m_StoryEventTrrigerObjects = new List<GameObject>();//剧情事件
    //跳点触发器列表
    private List<GameObject> m_JumpTrrigerObjects = new List<GameObject>();
    //镜头触发器列表
    private List<GameObject> m_CameraTrrigerObjects = new List<GameObject>();
    //滑点触发器表
    private Dictionary<int, Trigger.SlipPointTrriger> m_SlipTrrigerDic = new Dictionary<int, Trigger.SlipPointTrriger>();
    //滑点触发器的特效
    private Dictionary<int, GroundMeshObject[]> m_SlipTrrigereffectDic = new Dictionary<int, GroundMeshObject[]>();
    /// <summary>
    /// Filled once in Init and passed to every asynchronous slip load, so they are null until Init
    /// runs. The numbers 1 to 4 match the start, end, rope-line and hook prefabs.
    /// </summary>
    protected ResourceLoad.OnSuccess m_OnSlipLoaded1;
    protected ResourceLoad.OnSuccess m_OnSlipLoaded2;
    protected ResourceLoad.OnSuccess m_OnSlipLoaded3;
    protected ResourceLoad.OnSuccess m_OnSlipLoaded4;

    /// <summary>
    /// Id of the jump trigger the local player is inside, with 0 meaning none. It is set on enter,
    /// cleared on leave only when the ids match, and read by CheckIsHitTrriger.
    /// </summary>
    private int m_curJumpTrrigerID = 0;
    /// <summary>
    /// Same role as the jump id above, but for slip triggers, matched against
    /// SlipPointTrriger.SlipID.
    /// </summary>
    private int m_curSlipTrrigerID = 0;
    /// <summary>
    /// Effects played at jump triggers, keyed by table id, so ClearAllTrriger can release each one.
    /// </summary>
    private Dictionary<int, EffectObject> m_JumpPointEffectDic = new Dictionary<int, EffectObject>();
    #endregion

    public GameTrrigerManager()
    {

    }

    #region 公共方法
    /// <summary>
    /// The trigger delegates are static fields on the component types, so each assignment replaces
    /// any earlier handler, and every trigger instance in the scene reports to this manager.
    /// </summary>
    public void Init()
    {
        LogicalMessageNotify.Instance.AddNotify(ELogicalMessageType.SceneLoadBegin, OnLoadSceneBegin, null);
        LogicalMessageNotify.Instance.AddNotify(ELogicalMessageType.SceneLoadEnd, OnLoadedScene, null);
        LogicalMessageNotify.Instance.AddNotify(ELogicalMessageType.StoryCreateEventTrriger, OnStoryCreateEventTrriger, null);

        Trigger.JumpPointTrigger.s_TriggerEnterFunc = EnterJumpTriggerPoint;
        Trigger.JumpPointTrigger.s_TriggerLeaveFunc = LeaveJumpTriggerPoint;

        Trigger.SlipPointTrriger.s_TriggerEnterFunc = EnterSlipTrriger;
        Trigger.SlipPointTrriger.s_TriggerLeaveFunc = LeaveSlipTrriger;

        Trigger.EventTrigger.s_TriggerEnterFunc = EnterEventTrigger;
        Trigger.EventTrigger.s_TriggerLeaveFunc = LeaveEventTrigger;

        Trigger.CameraTrigger.s_TriggerEnterFunc = EnterCameraTrigger;
        Trigger.CameraTrigger.s_TriggerLeaveFunc = LeaveCameraTrigger;

        m_OnSlipLoaded1 = OnSlipLoaded1;
        m_OnSlipLoaded2 = OnSlipLoaded2;
        m_OnSlipLoaded3 = OnSlipLoaded3;
        m_OnSlipLoaded4 = OnSlipLoaded4;
    }

    /// <summary>
    /// Clears first so no trigger from the old scene survives into the new one. Resetting the
    /// creation time to -1 keeps the 0.5 s snap test in EnterCameraTrigger false until
    /// CreateAllTrriger stamps it, because Time.time - (-1) is at least 1.
    /// </summary>
    private void OnLoadSceneBegin(object value, object attachParam)
    {
        ClearAllTrriger();

        m_CreateCameraTrrigerTime = -1;
    }

    /// <summary>
    /// Only the story triggers are rebuilt. Scene, jump, camera and slip triggers stay as they are.
    /// </summary>
    private void OnStoryCreateEventTrriger(object value, object attachParam)
    {
        CreateStoryTrriger();
    }

    /// <summary>
    /// Empties every container the manager owns. GameObjects are destroyed, ground-mesh markers are
    /// removed from GroundMeshSystem, and jump effects go back to EffectController. Once
    /// m_SlipTrrigerDic is cleared, a slip prefab load that finishes later finds no entry, and its
    /// Set method destroys the new instance.
    /// </summary>
    private void ClearAllTrriger()
    {
        int i = 0;
        for (i = 0; i < m_SceneEventTrrigerObjects.Count; i++)
        {
            GameObject.Destroy(m_SceneEventTrrigerObjects[i]);
        }
        m_SceneEventTrrigerObjects.Clear();

        for (i = 0; i < m_StoryEventTrrigerObjects.Count; i++)
        {
            GameObject.Destroy(m_StoryEventTrrigerObjects[i]);
        }
        m_StoryEventTrrigerObjects.Clear();

        for (i = 0; i < m_JumpTrrigerObjects.Count; i++)
        {
            GameObject.Destroy(m_JumpTrrigerObjects[i]);
        }
        m_JumpTrrigerObjects.Clear();

        //删除镜头触发器
        for (i = 0; i < m_CameraTrrigerObjects.Count; i++)
        {
            GameObject.Destroy(m_CameraTrrigerObjects[i]);
        }
        m_CameraTrrigerObjects.Clear();

        //清理滑点触发器资源
        foreach(KeyValuePair<int, Trigger.SlipPointTrriger> kvp in m_SlipTrrigerDic)
        {
            // The four attached prefab instances are created without a parent, so destroying the
            // trigger object alone would leave them in the scene. Each one is destroyed on its
            // own, only if its load has already arrived.
            if (kvp.Value.startGo != null)
            {
                GameObject.Destroy(kvp.Value.startGo);
            }
            if (kvp.Value.toGo != null)
            {
                GameObject.Destroy(kvp.Value.toGo);
            }
            if (kvp.Value.lineGo != null)
            {
                GameObject.Destroy(kvp.Value.lineGo);
            }
            if (kvp.Value.hookGo != null)
            {
                GameObject.Destroy(kvp.Value.hookGo);
            }
            GameObject.Destroy(kvp.Value.gameObject);
        }
        m_SlipTrrigerDic.Clear();

        //清理滑点触发器特效
        foreach (KeyValuePair<int, GroundMeshObject[]> kvp in m_SlipTrrigereffectDic)
        {
            // Each array holds the two ground markers created in CreateSlipTrrigerObject.
            for (i = 0; i < kvp.Value.Length; i++)
            {
                GroundMeshSystem.Instance.RemoveGroundMeshObject(kvp.Value[i]);
            }
        }
        m_SlipTrrigereffectDic.Clear();

        foreach (KeyValuePair<int, EffectObject> kvp in m_JumpPointEffectDic)
        {
            EffectController.Instance.ReleaseEffect(kvp.Value);
        }
        m_JumpPointEffectDic.Clear();
    }

    /// <summary>
    /// Time.time when the current scene's triggers were built, or -1 before that. It is read
    /// through CreateCameraTrrigerTime by the camera enter handler.
    /// </summary>
    private float m_CreateCameraTrrigerTime = -1;
    public float CreateCameraTrrigerTime {get { return m_CreateCameraTrrigerTime; } }

    /// <summary>
    /// Walks the scene event, jump, camera and slip tables by index and keeps only rows whose
    /// sceneID equals the current LevelID. For each kept row, PostCreate builds a collider object
    /// (slip rows use their own builder), and the matching trigger component is added and filled
    /// from the row.
    /// </summary>
    private void CreateAllTrriger()
    {
        int currentSceneID = SceneLoadManager.Instance.LevelID;

        //场景事件
        GameObject tempGO;
        SceneEvectTrrigerData sceneEvectTrriger;
        int num = TableCallLua.Instance.GetDataTableCount(EDatableType.SceneEvectTrriger);
        Trigger.EventTrigger eventTrigger;
        for (int i = 0; i < num; i++)
        {
            // A row that is not of the expected type becomes null through the cast and is skipped,
            // like a missing row.
            sceneEvectTrriger = (TableCallLua.Instance.GetEntryByIndexCS(EDatableType.SceneEvectTrriger, i)) as SceneEvectTrrigerData;
            if (sceneEvectTrriger == null)
            { continue; }

            if (sceneEvectTrriger.sceneID != currentSceneID)
            { continue; }

            // PostCreate returns null only for a null row, which was already skipped, so this test
            // mirrors that contract.
            tempGO = PostCreate(sceneEvectTrriger);
            if (tempGO != null)
            {
                tempGO.transform.name = "SceneEvectTrriger_" + sceneEvectTrriger.id;
                eventTrigger = tempGO.AddComponent<Trigger.EventTrigger>();
                eventTrigger.SceneID = sceneEvectTrriger.sceneID.ToString();
                eventTrigger.EventName = sceneEvectTrriger.eventName;

                m_SceneEventTrrigerObjects.Add(tempGO);
            }
        }

        //跳点
        JumpPointTrrigerData jumpPointTrriger;
        num = TableCallLua.Instance.GetDataTableCount(EDatableType.JumpPointTrriger);
        Trigger.JumpPointTrigger jumpTrigger;
        // The stamp is taken once per build, before any jump or camera trigger exists. If the
        // player already stands in a camera trigger when its collider first reports contact, that
        // enter falls inside the 0.5 s window and snaps the camera.
        m_CreateCameraTrrigerTime = Time.time;
        for (int i = 0; i < num; i++)
        {
            jumpPointTrriger = (TableCallLua.Instance.GetEntryByIndexCS(EDatableType.JumpPointTrriger, i)) as JumpPointTrrigerData;
            if (jumpPointTrriger == null)
            { continue; }

            if (jumpPointTrriger.sceneID != currentSceneID)
            { continue; }

            tempGO = PostCreate(jumpPointTrriger);
            if (tempGO != null)
            {
                tempGO.transform.name = "JumpPointTrriger_" + jumpPointTrriger.id;
                // Jump objects go on the "Trriger" layer, as slip objects do. Scene event and
                // camera objects keep the default layer from PostCreate.
                CoreGlobal.SetLayerRecursively(tempGO, LayerMask.NameToLayer("Trriger"));
                jumpTrigger = tempGO.AddComponent<Trigger.JumpPointTrigger>();
                jumpTrigger.id = jumpPointTrriger.id;
                jumpTrigger.SceneID = jumpPointTrriger.sceneID.ToString();
                // Each "x,y,z" string is split on commas and parsed with the invariant culture, so
                // "1.5,0,-2" gives (1.5, 0, -2) in any locale. Fewer than three parts throws, and
                // extra parts are ignored.
                string[] temp = jumpPointTrriger.startPoint.Split(',');
                jumpTrigger.startPoint = new Vector3(Convert.ToSingle(temp[0], System.Globalization.CultureInfo.InvariantCulture), Convert.ToSingle(temp[1], System.Globalization.CultureInfo.InvariantCulture), Convert.ToSingle(temp[2], System.Globalization.CultureInfo.InvariantCulture));
                temp = jumpPointTrriger.endPoint.Split(',');
                jumpTrigger.endPoint = new Vector3(Convert.ToSingle(temp[0], System.Globalization.CultureInfo.InvariantCulture), Convert.ToSingle(temp[1], System.Globalization.CultureInfo.InvariantCulture), Convert.ToSingle(temp[2], System.Globalization.CultureInfo.InvariantCulture));
                temp = jumpPointTrriger.startForward.Split(',');
                jumpTrigger.startForward = new Vector3(Convert.ToSingle(temp[0], System.Globalization.CultureInfo.InvariantCulture), Convert.ToSingle(temp[1], System.Globalization.CultureInfo.InvariantCulture), Convert.ToSingle(temp[2], System.Globalization.CultureInfo.InvariantCulture));
                jumpTrigger.totleTime = jumpPointTrriger.totleTime;
                jumpTrigger.gravity = jumpPointTrriger.gravity;
                jumpTrigger.detalTime = 0;
                jumpTrigger.maxNode = 0;

                m_JumpTrrigerObjects.Add(tempGO);

                // The effect is spawned at the trigger's own position, taken from the row's
                // postion string, not at startPoint.
                if (!string.IsNullOrEmpty(jumpPointTrriger.effectPath))
                {
                    EffectObject effectObj = EffectController.Instance.PlayEffect2(jumpPointTrriger.effectPath, tempGO.transform.position, Vector3.zero, -1);
                    // Indexing by id overwrites any earlier entry with the same id instead of
                    // throwing as Add would.
                    m_JumpPointEffectDic[jumpPointTrriger.id] = effectObj;
                }
            }
        }

        //创建镜头触发器
        CameraTrrigerData cameraTrriger;
        num = TableCallLua.Instance.GetDataTableCount(EDatableType.CameraTrriger);
        Trigger.CameraTrigger cameraTrigger;
        for (int i = 0; i < num; i++)
        {
            cameraTrriger = (TableCallLua.Instance.GetEntryByIndexCS(EDatableType.CameraTrriger, i)) as CameraTrrigerData;
            if (cameraTrriger == null)
            { continue; }

            if (cameraTrriger.sceneID != currentSceneID)
            { continue; }

            tempGO = PostCreate(cameraTrriger);
            if (tempGO != null)
            {
                tempGO.transform.name = "CameraEvectTrriger_" + cameraTrriger.id;
                cameraTrigger = tempGO.AddComponent<Trigger.CameraTrigger>();
                // Unlike the event and jump triggers, SceneID is stored as an int here. The camera
                // handlers convert it with ToString before the scene test.
                cameraTrigger.SceneID = cameraTrriger.sceneID;

                cameraTrigger.TotalTime = cameraTrriger.TotalTime;
                cameraTrigger.DistFactorMin = cameraTrriger.DistFactorMin;
                cameraTrigger.DistFactorMax = cameraTrriger.DistFactorMax;
                cameraTrigger.FollowPitchMin = cameraTrriger.FollowPitchMin;
                cameraTrigger.FollowPitchMax = cameraTrriger.FollowPitchMax;
                cameraTrigger.FollowEulerY = cameraTrriger.FollowEulerY;
                cameraTrigger.FollowFactor = cameraTrriger.FollowFactor;
                cameraTrigger.FollowOffsetMinY = cameraTrriger.FollowOffsetMinY;
                cameraTrigger.FollowOffsetMaxY = cameraTrriger.FollowOffsetMaxY;
                cameraTrigger.easeType = cameraTrriger.easeType;

                m_CameraTrrigerObjects.Add(tempGO);
            }
        }

        //滑点
        SlipPointTrrigerData slipPointTrriger;
        num = TableCallLua.Instance.GetDataTableCount(EDatableType.SlipPointTrriger);
        for (int i = 0; i < num; i++)
        {
            slipPointTrriger = (TableCallLua.Instance.GetEntryByIndexCS(EDatableType.SlipPointTrriger, i)) as SlipPointTrrigerData;
            if (slipPointTrriger == null)
            { continue; }

            if (slipPointTrriger.sceneID != currentSceneID)
            { continue; }

            // Slip rows skip PostCreate. CreateSlipTrrigerObject builds the object, its sphere
            // collider, its ground markers and its prefab loads.
            CreateSlipTrrigerObject(slipPointTrriger);
        }
    }

    /// <summary>
    /// Destroys the previous story triggers first, so repeated story messages don't stack
    /// duplicates. Story heads whose mSceneID matches the level are looked up by mStoryName in the
    /// story controller's trigger table. Names with no entry, or entries whose sceneID differs,
    /// create nothing.
    /// </summary>
    private void CreateStoryTrriger()
    {
        for (int i = 0; i < m_StoryEventTrrigerObjects.Count; i++)
        {
            GameObject.Destroy(m_StoryEventTrrigerObjects[i]);
        }
        m_StoryEventTrrigerObjects.Clear();

        GameObject tempGO = null;
        SceneEvectTrrigerData sceneEvectTrriger = null;
        Trigger.EventTrigger eventTrigger = null;

        int curLevelID = SceneLoadManager.Instance.LevelID;
        int num = 0;

        // FindAll returns a list even when nothing matches, so num becomes 0 and the loop is
        // skipped.
        List<StoryEditor.StoryHeadData> targetList = StoryEditor.StoryController.Instance.mStoryHeadDataList.FindAll(x => x.mSceneID == curLevelID);
        if (targetList != null)
        {
            num = targetList.Count;
        }
        for (int i = 0; i < num; i++)
        {
            if (StoryEditor.StoryController.Instance.mStoryEventTrrigerDataDic.ContainsKey(targetList[i].mStoryName))
            {
                sceneEvectTrriger = StoryEditor.StoryController.Instance.mStoryEventTrrigerDataDic[targetList[i].mStoryName];

                if (sceneEvectTrriger == null)
                { continue; }

                if (sceneEvectTrriger.sceneID != curLevelID)
                { continue; }

                tempGO = PostCreate(sceneEvectTrriger);
                if (tempGO != null)
                {
                    // Objects are named StoryEvectTrriger_ plus the id, while table-built event
                    // triggers get the SceneEvectTrriger_ prefix, even though both carry the same
                    // component.
                    tempGO.transform.name = "StoryEvectTrriger_" + sceneEvectTrriger.id;
                    eventTrigger = tempGO.AddComponent<Trigger.EventTrigger>();
                    eventTrigger.SceneID = sceneEvectTrriger.sceneID.ToString();
                    eventTrigger.EventName = sceneEvectTrriger.eventName;

                    m_StoryEventTrrigerObjects.Add(tempGO);
                }
            }
        }
    }

    private void OnLoadedScene(object value, object attachParam)
    {
        CreateAllTrriger();
    }

    /// <summary>
    /// Parses "x,y,z" with the invariant culture, so "0,1.5,2" gives (0, 1.5, 2). Fewer than three
    /// parts, or a null string, throws.
    /// </summary>
    private Vector3 StringToVector3(string txt)
    {
        Vector3 pos = Vector3.zero;
        string[] valueStr;
        valueStr = txt.Split(',');
        pos.x = Convert.ToSingle(valueStr[0], System.Globalization.CultureInfo.InvariantCulture);
        pos.y = Convert.ToSingle(valueStr[1], System.Globalization.CultureInfo.InvariantCulture);
        pos.z = Convert.ToSingle(valueStr[2], System.Globalization.CultureInfo.InvariantCulture);
        return pos;
    }

    /// <summary>
    /// Completion callback for the start prefab. attachObject is the row passed when the load
    /// began, so the row's id leads back to the registered trigger. A copy of the loaded asset is
    /// handed to SetSlipStartGo, and false is returned when no asset arrived.
    /// </summary>
    public bool OnSlipLoaded1(object resObj, string strFileName, object attachObject)
    {
        SlipPointTrrigerData sptData = attachObject as SlipPointTrrigerData;
        if (resObj == null)
        {
            return false;
        }

        GameObject go = GameObject.Instantiate(resObj as GameObject);
        if (go == null)
        {
            return false;
        }

        Instance.SetSlipStartGo(sptData.id, go);

        return true;
    }

    /// <summary>
    /// Same as OnSlipLoaded1, for the end-point prefab placed by SetSlipToGo.
    /// </summary>
    public bool OnSlipLoaded2(object resObj, string strFileName, object attachObject)
    {
        SlipPointTrrigerData sptData = attachObject as SlipPointTrrigerData;
        if (resObj == null)
        {
            return false;
        }

        GameObject go = GameObject.Instantiate(resObj as GameObject);
        if (go == null)
        {
            return false;
        }

        Instance.SetSlipToGo(sptData.id, go);

        return true;
    }

    /// <summary>
    /// Same as OnSlipLoaded1, for the rope-line prefab placed by SetSlipLineGo.
    /// </summary>
    public bool OnSlipLoaded3(object resObj, string strFileName, object attachObject)
    {
        SlipPointTrrigerData sptData = attachObject as SlipPointTrrigerData;
        if (resObj == null)
        {
            return false;
        }

        GameObject go = GameObject.Instantiate(resObj as GameObject);
        if (go == null)
        {
            return false;
        }

        Instance.SetSlipLineGo(sptData.id, go);

        return true;
    }

    /// <summary>
    /// Same as OnSlipLoaded1, for the hook prefab placed by SetSlipHookGo.
    /// </summary>
    public bool OnSlipLoaded4(object resObj, string strFileName, object attachObject)
    {
        SlipPointTrrigerData sptData = attachObject as SlipPointTrrigerData;
        if (resObj == null)
        {
            return false;
        }

        GameObject go = GameObject.Instantiate(resObj as GameObject);
        if (go == null)
        {
            return false;
        }

        Instance.SetSlipHookGo(sptData.id, go);

        return true;
    }

    /// <summary>
    /// Starts an asynchronous load from the scene bundle root and returns null at once. The object
    /// arrives later through m_OnSlipLoaded1, so the caller's non-null branch does not place it.
    /// </summary>
    private GameObject LoadSlipStartRes(SlipPointTrrigerData sptData)
    {
        ResourceLoad.AsyncLoadInterface.Instance.LoadResource(ResLoadManifest.SCENE_ASSETBUNDLE_ROOT, sptData.startRes, string.Empty, typeof(UnityEngine.GameObject), 0, m_OnSlipLoaded1,
                   sptData, null, null);
        return null;
    }

    /// <summary>
    /// Loads toRes and finishes through m_OnSlipLoaded2. It returns null, like LoadSlipStartRes.
    /// </summary>
    private GameObject LoadSlipToRes(SlipPointTrrigerData sptData)
    {
        ResourceLoad.AsyncLoadInterface.Instance.LoadResource(ResLoadManifest.SCENE_ASSETBUNDLE_ROOT, sptData.toRes, string.Empty, typeof(UnityEngine.GameObject), 0, m_OnSlipLoaded2,
                   sptData, null, null);
        return null;
    }

    /// <summary>
    /// Loads slipLineRes and finishes through m_OnSlipLoaded3. It returns null, like
    /// LoadSlipStartRes.
    /// </summary>
    private GameObject LoadSlipLineRes(SlipPointTrrigerData sptData)
    {
        ResourceLoad.AsyncLoadInterface.Instance.LoadResource(ResLoadManifest.SCENE_ASSETBUNDLE_ROOT, sptData.slipLineRes, string.Empty, typeof(UnityEngine.GameObject), 0, m_OnSlipLoaded3,
                   sptData, null, null);
        return null;
    }

    /// <summary>
    /// Loads hookRes and finishes through m_OnSlipLoaded4. It returns null, like LoadSlipStartRes.
    /// </summary>
    private GameObject LoadSlipHookRes(SlipPointTrrigerData sptData)
    {
        ResourceLoad.AsyncLoadInterface.Instance.LoadResource(ResLoadManifest.SCENE_ASSETBUNDLE_ROOT, sptData.hookRes, string.Empty, typeof(UnityEngine.GameObject), 0, m_OnSlipLoaded4,
                   sptData, null, null);
        return null;
    }

    /// <summary>
    /// Replaces any earlier start object and sets it on the ground point: startPos - startOffset
    /// gives back the table's startLandPos. With land (10,0,0) and offset (0,2,0), startPos is
    /// (10,2,0) and the object sits at (10,0,0). It faces the end land point on the horizontal
    /// plane. An unknown id means the trigger is gone, so the instance is destroyed.
    /// </summary>
    public void SetSlipStartGo(int id, GameObject go)
    {
        Trigger.SlipPointTrriger sptt;
        if (m_SlipTrrigerDic.TryGetValue(id, out sptt))
        {
            if (sptt.startGo != null)
            {
                GameObject.Destroy(sptt.startGo);
                sptt.startGo = null;
            }

            sptt.startGo = go;

            sptt.startGo.transform.position = sptt.startPos - sptt.startOffset;
            Vector3 dir = (sptt.toPos - sptt.toOffset - (sptt.startPos - sptt.startOffset)).normalized;
            // The vertical part is zeroed after normalizing, so the object only turns about Y.
            // Assigning forward uses just the direction, so the shorter length does no harm.
            dir.y = 0f;
            sptt.startGo.transform.forward = dir;
        }
        else
        {
            GameObject.Destroy(go);
        }
    }

    /// <summary>
    /// Mirror of SetSlipStartGo: the object sits on the end land point (toPos - toOffset) and faces
    /// back toward the start land point.
    /// </summary>
    public void SetSlipToGo(int id, GameObject go)
    {
        Trigger.SlipPointTrriger sptt;
        if (m_SlipTrrigerDic.TryGetValue(id, out sptt))
        {
            if (sptt.toGo != null)
            {
                GameObject.Destroy(sptt.toGo);
                sptt.toGo = null;
            }

            sptt.toGo = go;

            sptt.toGo.transform.position = sptt.toPos - sptt.toOffset;
            Vector3 dir = (sptt.startPos - sptt.startOffset - (sptt.toPos - sptt.toOffset)).normalized;
            dir.y = 0f;
            sptt.toGo.transform.forward = dir;
        }
        else
        {
            GameObject.Destroy(go);
        }
    }

    /// <summary>
    /// Unlike the start and end objects, the line sits at the offset guide point startPos, not on
    /// the ground. A LineRenderer on the prefab, if present, gets two points from startPos to
    /// toPos, so the rope runs between the two guide points.
    /// </summary>
    public void SetSlipLineGo(int id, GameObject go)
    {
        Trigger.SlipPointTrriger sptt;
        if (m_SlipTrrigerDic.TryGetValue(id, out sptt))
        {
            if (sptt.lineGo != null)
            {
                GameObject.Destroy(sptt.lineGo);
                sptt.lineGo = null;
            }

            sptt.lineGo = go;

            sptt.lineGo.transform.position = sptt.startPos;
            if (sptt.lineGo.GetComponent<LineRenderer>() != null)
            {
                LineRenderer lr = sptt.lineGo.GetComponent<LineRenderer>();
                lr.positionCount = 2;
                lr.SetPosition(0, sptt.startPos);
                lr.SetPosition(1, sptt.toPos);
            }
        }
        else
        {
            GameObject.Destroy(go);
        }
    }

    /// <summary>
    /// Unlike the other three prefabs, the stored hook is not meant to be used directly.
    /// TrrigerSlipS2C, CheckIsHitTrriger and the slip enter path instantiate a copy of it for each
    /// slide. It is moved to the Default layer and placed at startPos, facing toPos horizontally.
    /// </summary>
    public void SetSlipHookGo(int id, GameObject go)
    {
        Trigger.SlipPointTrriger sptt;
        if (m_SlipTrrigerDic.TryGetValue(id, out sptt))
        {
            if (sptt.hookGo != null)
            {
                GameObject.Destroy(sptt.hookGo);
                sptt.hookGo = null;
            }

            sptt.hookGo = go;

            //人物移动挂钩（场景资源改成handObject层）
            PhysicsUtil.SetLayerRecursively(sptt.hookGo, LayerMask.NameToLayer("Default"));

            sptt.hookGo.transform.position = sptt.startPos;
            Vector3 dir = (sptt.toPos - sptt.startPos).normalized;
            dir.y = 0f;
            sptt.hookGo.transform.forward = dir;
        }
        else
        {
            GameObject.Destroy(go);
        }
    }

    /// <summary>
    /// Builds one slip trigger from a table row. It creates an empty object on the "Trriger" layer,
    /// copies the row into a SlipPointTrriger, adds a sphere trigger collider, registers the
    /// trigger by id, lays two ground markers behind the rope start, and then starts a load for
    /// each non-empty prefab name. A null row creates nothing.
    /// </summary>
    private void CreateSlipTrrigerObject(SlipPointTrrigerData sptData)
    {
        if (sptData == null)
        {
            return;
        }

        GameObject gameObj = new GameObject();//创建SlipPointTrriger
        // Only the root object exists at this point, so this sets that one layer.
        CoreGlobal.SetLayerRecursively(gameObj, LayerMask.NameToLayer("Trriger"));
        gameObj.transform.name = "Slippointtrriger" + sptData.id;
        Trigger.SlipPointTrriger sptt = gameObj.AddComponent<Trigger.SlipPointTrriger>();
        sptt.SlipID = sptData.id;
        sptt.SceneID = sptData.sceneID;
        sptt.startRes = sptData.startRes;
        sptt.toRes = sptData.toRes;
        sptt.slipLineRes = sptData.slipLineRes;

        // The object sits on the start land point. startPos and toPos add the row's offsets to
        // reach the guide points: startLandPos "5,0,5" with startOffset "0,3,0" gives startPos
        // (5,3,5). landPos is read as given, with no offset.
        gameObj.transform.position = StringToVector3(sptData.startLandPos);
        sptt.startOffset = StringToVector3(sptData.startOffset);
        sptt.startPos = gameObj.transform.position + sptt.startOffset;//引导点（蓝色点）实际位置
        sptt.toOffset = StringToVector3(sptData.toOffset);
        sptt.toPos = StringToVector3(sptData.toLandPos) + sptt.toOffset;
        sptt.landPos = StringToVector3(sptData.landPos);
        sptt.speedType = sptData.speedType;
        sptt.uniformSpeed = sptData.uniformSpeed;
        sptt.acceleration = sptData.acceleration;
        sptt.maxSpeed = sptData.maxSpeed;
        sptt.curveID = sptData.curveID;
        sptt.jumpDuring = sptData.jumpDuring;
        sptt.landDuring = sptData.landDuring;
        sptt.slipTime = sptData.slipDuring;
        sptt.hookRes = sptData.hookRes;
        sptt.effectSparkRes = sptData.effectSparkRes;
        sptt.effectWindRes = sptData.effectWindRes;
        sptt.effectLandRes = sptData.effectLandRes;

        // The collider and a kinematic, gravity-free Rigidbody are added only when no
        // SphereCollider is present yet. In both cases the center and radius below come from the
        // row.
        SphereCollider cc = gameObj.GetComponent<SphereCollider>();
        if (cc == null)
        {
            cc = gameObj.AddComponent<SphereCollider>();
            cc.isTrigger = true;

            Rigidbody rb = gameObj.AddComponent<Rigidbody>();
            rb.useGravity = false;  //不受重力作用影响
            rb.isKinematic = true;  //不接受被碰撞
        }
        cc.center = StringToVector3(sptData.colliderCenter);
        cc.radius = Convert.ToSingle(sptData.sphereRadius);
        // Registration comes before the marker and prefab code. Every load callback looks the id
        // up here, and without an entry it destroys the object it just loaded.
        m_SlipTrrigerDic[sptData.id] = sptt;

        //创建滑点特效
        Vector3 eff1Pos = gameObj.transform.localToWorldMatrix.MultiplyPoint(cc.center);
        //需要代码处理高度（程序写Fx特效，高度写死0.2）
        eff1Pos.y = PhysicsUtil.GetGroundHeight(eff1Pos);

        //面向滑绳终点
        Vector3 forward = (sptt.toPos - eff1Pos).normalized;
        // The direction toward the rope end is flattened after normalizing, then eff1 is pushed 2
        // units behind the center, away from the rope end. For center (0,0,0) and toPos (10,5,0),
        // forward is (0.894,0.447,0), which becomes (0.894,0,0), so eff1 lands at about (-1.79, 0,
        // 0). It keeps the ground height sampled at the center.
        forward.y = 0;
        Vector3 eff1PosNew = eff1Pos - forward * 2.0f;

        GroundMeshObject eff1 = GroundMeshSystem.Instance.AddGroundMeshObject("effect/common/e_common_dimianzhishi01", float.MaxValue,
            eff1PosNew, forward, 2, 2, new Vector3(-1, 0.2f, -1), 2, 2, true);

        // The second marker sits 3.5 units behind the center, and its height is sampled again at
        // its own spot.
        Vector3 eff2Pos = eff1Pos - forward * 3.5f;  //插底
        eff2Pos.y = PhysicsUtil.GetGroundHeight(eff2Pos);
        GroundMeshObject eff2 = GroundMeshSystem.Instance.AddGroundMeshObject("effect/common/e_common_dimianzhishi01", float.MaxValue,
           eff2Pos, forward, 2, 2, new Vector3(-1, 0.2f, -1), 2, 2, true);

        //方向修正，对应游戏中的箭头方向
        eff1.RenderObject.transform.Rotate(new Vector3(0, -90, 0));
        eff2.RenderObject.transform.Rotate(new Vector3(0, -90, 0));

        // Both markers are stored under the row id so ClearAllTrriger can remove them from
        // GroundMeshSystem.
        m_SlipTrrigereffectDic[sptData.id] = new GroundMeshObject[2];
        m_SlipTrrigereffectDic[sptData.id][0] = eff1;
        m_SlipTrrigereffectDic[sptData.id][1] = eff2;

        if (!string.IsNullOrEmpty(sptt.startRes))
        {
            GameObject go = LoadSlipStartRes(sptData);
            if (go != null)
            {
                SetSlipStartGo(sptData.id, go);
            }
        }

        if (!string.IsNullOrEmpty(sptt.toRes))
        {
            GameObject go = LoadSlipToRes(sptData);
            if (go != null)
            {
                SetSlipToGo(sptData.id, go);
            }
        }

        if (!string.IsNullOrEmpty(sptt.slipLineRes))
        {
            GameObject go = LoadSlipLineRes(sptData);
            if (go != null)
            {
                SetSlipLineGo(sptData.id, go);
            }
        }

        // The hook load's return value is not checked. The template is set only through
        // OnSlipLoaded4, so slides started before it arrives pass a null hook.
        if (!string.IsNullOrEmpty(sptt.hookRes))
        {
            LoadSlipHookRes(sptData);
        }
    }

    /// <summary>
    /// Starts a slide for any creature on a known slip trigger, using the trigger's stored path,
    /// timing and speed data. Unknown ids are ignored. Each call copies the hook template, so the
    /// template stays at the rope start. Unlike the local-player paths, it passes false and no slip
    /// id.
    /// </summary>
    public void TrrigerSlipS2C(CreatureObject co, int SlipID)
    {
        Trigger.SlipPointTrriger sptt = null;
        if (!m_SlipTrrigerDic.TryGetValue(SlipID, out sptt))
        {
            return;
        }
        GameObject go = null;
        if (sptt.hookGo != null)
        {
            go = GameObject.Instantiate(sptt.hookGo);
        }

        Action.ActionInterface.Instance.SlipTo(co, sptt.startPos, sptt.toPos, sptt.landPos, sptt.jumpDuring, sptt.slipTime, sptt.landDuring, 
            sptt.speedType, sptt.uniformSpeed, sptt.acceleration, sptt.maxSpeed, sptt.curveID, 
            go, sptt.effectSparkRes, sptt.effectWindRes, sptt.effectLandRes, false);
    }

    /// <summary>
    /// Builds a bare trigger object from a row. An empty or null postion, rotation or
    /// colliderCenter string gives a zero vector, and rotation is applied as Euler angles. A
    /// positive sphereRadius makes a sphere collider; otherwise a box is sized from BoxSize. For
    /// example, "2,3,4" gives a 2×3×4 box, while "2,3" or an empty string gives size zero. The
    /// caller adds the trigger component.
    /// </summary>
    public static GameObject PostCreate(GameTrrigerBase gtb)
    {
        if (gtb == null)
        { return null; }

        Vector3 pos = Vector3.zero;
        if (gtb.postion != null && gtb.postion != string.Empty)
        {
            string[] temp = gtb.postion.Split(',');
            pos = new Vector3(Convert.ToSingle(temp[0]), Convert.ToSingle(temp[1]), Convert.ToSingle(temp[2]));
        }

        Vector3 rotation = Vector3.zero;
        if (gtb.rotation != null && gtb.rotation != string.Empty)
        {
            string[] temp = gtb.rotation.Split(',');
            rotation = new Vector3(Convert.ToSingle(temp[0]), Convert.ToSingle(temp[1]), Convert.ToSingle(temp[2]));
        }

        Vector3 colliderCenter = Vector3.zero;
        if (gtb.colliderCenter != null && gtb.colliderCenter != string.Empty)
        {
            string[] temp = gtb.colliderCenter.Split(',');
            colliderCenter = new Vector3(Convert.ToSingle(temp[0]), Convert.ToSingle(temp[1]), Convert.ToSingle(temp[2]));
        }

        GameObject gameObj = new GameObject();
        gameObj.transform.position = pos;
        gameObj.transform.eulerAngles = rotation;

        // Unity sends trigger messages only when one object of the pair has a Rigidbody. Gravity
        // is off so the trigger stays in place, and isKinematic keeps its default.
        Rigidbody rb = gameObj.AddComponent<Rigidbody>();
        rb.useGravity = false;  //不受重力作用影响

        Collider collider;
        if (gtb.sphereRadius > 0f)
        {
            float sphereRadius = gtb.sphereRadius;
            collider = gameObj.AddComponent<SphereCollider>();
            (collider as SphereCollider).radius = sphereRadius;
            (collider as SphereCollider).center = colliderCenter;
        }
        else
        {
            Vector3 size = Vector3.zero;
            if (!string.IsNullOrEmpty(gtb.BoxSize))
            {
                string[] temp = gtb.BoxSize.Split(',');
                if (temp.Length >= 3)
                {
                    size = new Vector3(Convert.ToSingle(temp[0]), Convert.ToSingle(temp[1]), Convert.ToSingle(temp[2]));
                }
            }
            collider = gameObj.AddComponent<BoxCollider>();
            (collider as BoxCollider).size = size;
            (collider as BoxCollider).center = colliderCenter;
        }
        collider.isTrigger = true;

        return gameObj;
    }

    /// <summary>
    /// Hands the test to the jump trigger component's own static check.
    /// </summary>
    public bool isJumpTrriger(GameObject go)
    {
        return Trigger.JumpPointTrigger.IsJumpPointTrigger(go);
    }

    /// <summary>
    /// Hands the test to the slip trigger component's own static check.
    /// </summary>
    public bool isSliprriger(GameObject go)
    {
        return Trigger.SlipPointTrriger.IsSlipPointTrriger(go);
    }

    /// <summary>
    /// Handles a click on a scene object. On a jump trigger the player already stands in (current
    /// id matches), the jump starts at once unless one is running. Otherwise auto-move stops and a
    /// path to startPoint begins, and arriving there fires EnterJumpTriggerPoint. Slip triggers
    /// work the same way, with the rope collider center as the path target. Every path returns
    /// false.
    /// </summary>
    public bool CheckIsHitTrriger( GameObject go)
    {
        if (go == null)
        {
            return false;
        }
        Trigger.JumpPointTrigger jpt = go.GetComponent<Trigger.JumpPointTrigger>();
        if (jpt != null)
        {
            LogicalMessageNotify.Instance.Notify(ELogicalMessageType.ClickObject, LocalPlayerInput.SetClickData(ECursorLevel.SceneObject, jpt));
            if (m_curJumpTrrigerID == jpt.id)//碰撞立马起跳
            {
                if (PlayerObject.LocalPlayer.GetNowAction() is Action.SubAction.JumpAction)
                { return false; }

                // Gravity is passed negated, as in EnterJumpTriggerPoint, so both ways of starting
                // a jump give the same arc.
                Action.Controller.JumpController.Instance.TryJumpByTrigger(PlayerObject.LocalPlayer, jpt.endPoint, jpt.totleTime, -jpt.gravity);

                LogicalMessageNotify.Instance.Notify(ELogicalMessageType.StarMoveEvent, LogicSourceNotifyData.G(PlayerObject.LocalPlayer, jpt.endPoint, jpt.totleTime, (int)EActionType.ActSubChangeHigh));
            }
            else//若不是碰撞起跳，则进行找路
            {
                Automation.AutoSceneMove.Instance.Stop(false);
                SearchPathManager.Instance.StartAsyncFindPath(PlayerObject.LocalPlayer, jpt.startPoint, 0, 0, null, null, null, false);
            }
        }

        //滑点触发器（暂定滑索与人物产生碰撞时就进行触发，就可以自动起跳滑行跳跃，不需要进行找路）
        Trigger.SlipPointTrriger sptt = go.GetComponent<Trigger.SlipPointTrriger>();
        if (sptt != null)
        {
            LogicalMessageNotify.Instance.Notify(ELogicalMessageType.ClickObject, LocalPlayerInput.SetClickData(ECursorLevel.SceneObject, sptt));

            // The id match means the player is already inside this trigger's collider, so the
            // slide starts with no path-finding.
            if (m_curSlipTrrigerID == sptt.SlipID)//已经进入触发器
            {
                GameObject go1 = null;
                if (sptt.hookGo != null)
                {
                    go1 = GameObject.Instantiate(sptt.hookGo);
                }

                Action.ActionInterface.Instance.SlipTo(PlayerObject.LocalPlayer, sptt.startPos, sptt.toPos, sptt.landPos, sptt.jumpDuring, sptt.slipTime, sptt.landDuring,
                    sptt.speedType, sptt.uniformSpeed, sptt.acceleration, sptt.maxSpeed, sptt.curveID, 
                    go1, sptt.effectSparkRes, sptt.effectWindRes, sptt.effectLandRes, true, sptt.SlipID);
            }
            else
            {
                Automation.AutoSceneMove.Instance.Stop(false);//清除挂机的找路；找滑索点
                // The path target is the sphere collider's center in world space.
                // CreateSlipTrrigerObject gives every slip trigger that collider.
                SearchPathManager.Instance.StartAsyncFindPath(PlayerObject.LocalPlayer, sptt.gameObject.transform.localToWorldMatrix.MultiplyPoint(sptt.gameObject.GetComponent<SphereCollider>().center), 0, 0, null, null, null, false);

            }
        }

        return false;
    }

    /// <summary>
    /// An empty sceneID allows every scene. Otherwise the '|'-separated list must hold the current
    /// LevelID as an exact string. With LevelID 102, "101|102" passes, but "101| 102" fails because
    /// of the space. A null sceneID is not treated as empty: Split throws on it.
    /// </summary>
    private bool IsSceneCanbeTriggered(string sceneID)
    {
        bool isOK = false;
        if (sceneID == string.Empty)
        {
            isOK = true;
        }
        else
        {
            string[] sceneIDs = sceneID.Split('|');
            if (Array.IndexOf(sceneIDs, (SceneLoadManager.Instance.LevelID).ToString()) >= 0)
            {
                isOK = true;
            }
        }

        return isOK;
    }

    /// <summary>
    /// Reacts only to the local player. The id is recorded before the mid-jump test, so a player
    /// who lands inside the trigger while jumping still counts as inside, and a later click jumps
    /// at once. The forward argument is not used.
    /// </summary>
    private void EnterJumpTriggerPoint(int id, string sceneID, Collider other, Vector3 startPoint, Vector3 endPoint, float TotalTime
    , Vector3 forward, float g)
    {
        if (!IsSceneCanbeTriggered(sceneID))
        { return; }

        if (LogicObjectManager.Instance.FindLogicFromGameObject(other.gameObject) == PlayerObject.LocalPlayer)
        {
            m_curJumpTrrigerID = id;
            if (PlayerObject.LocalPlayer.GetNowAction() is Action.SubAction.JumpAction)
            { return; }
            Action.Controller.JumpController.Instance.TryJumpByTrigger(PlayerObject.LocalPlayer, endPoint, TotalTime, -g);
            LogicalMessageNotify.Instance.Notify(ELogicalMessageType.StarMoveEvent, LogicSourceNotifyData.G(PlayerObject.LocalPlayer, endPoint, TotalTime, (int)EActionType.ActSubChangeHigh));
        }
    }
    private void LeaveJumpTriggerPoint(int id, string sceneID, Collider other)
    {
        if (!IsSceneCanbeTriggered(sceneID))
        { return; }

        if (LogicObjectManager.Instance.FindLogicFromGameObject(other.gameObject) == PlayerObject.LocalPlayer)
        {
            // Clears only on a matching id. With overlapping triggers, leaving the older one after
            // entering a newer one keeps the newer id.
            if (id == m_curJumpTrrigerID)
            {
                m_curJumpTrrigerID = 0;
            }
        }
    }

    /// <summary>
    /// Records the slip id and starts the slide at once for the local player. The hook template is
    /// copied first, so the stored one stays at the rope start. The final arguments (true and the
    /// slip id) match the click path in CheckIsHitTrriger.
    /// </summary>
    public void EnterSlipTrriger(int slipID, int sceneID, Collider other, Vector3 startPos, Vector3 toPos, Vector3 onGroundPos, float JumpTime, float fSlipTime, float groundTime,
        int speedType, float uniformSpeed, float acceleration, float maxSpeed, int speedCurveID,
        GameObject hook, string spark, string wind, string land)
    {
        if (!IsSceneCanbeTriggered(sceneID.ToString()))
        { return; }

        if (LogicObjectManager.Instance.FindLogicFromGameObject(other.gameObject) == PlayerObject.LocalPlayer)
        {
            m_curSlipTrrigerID = slipID;

            GameObject go1 = null;
            if (hook != null)
            {
                go1 = GameObject.Instantiate(hook);
            }
            Action.ActionInterface.Instance.SlipTo(PlayerObject.LocalPlayer, startPos, toPos, onGroundPos, JumpTime, fSlipTime, groundTime,
                 speedType, uniformSpeed, acceleration, maxSpeed, speedCurveID,
                go1, spark, wind, land, true, slipID);
        }
    }

    /// <summary>
    /// Clears the slip id only when it matches, with the same overlap rule as
    /// LeaveJumpTriggerPoint.
    /// </summary>
    private void LeaveSlipTrriger(int slipID, int sceneID, Collider other)
    {
        if (!IsSceneCanbeTriggered(sceneID.ToString()))
        { return; }

        if (LogicObjectManager.Instance.FindLogicFromGameObject(other.gameObject) == PlayerObject.LocalPlayer)
        {
            if (slipID == m_curSlipTrrigerID)
            {
                m_curSlipTrrigerID = 0;
            }
        }
    }

    /// <summary>
    /// Unlike the other handlers, this fires for any collider that maps to a logic object, not only
    /// the local player. Colliders without one are ignored. The event name and creature are sent
    /// with the ENTER state.
    /// </summary>
    private void EnterEventTrigger(string sceneID, Collider other, string EventName)
    {
        if (!IsSceneCanbeTriggered(sceneID))
        { return; }

        LogicObjectBase creatures = LogicObjectManager.Instance.FindLogicFromGameObject(other.gameObject);
        if (creatures == null)
        { return; }
        ScenceEventTriggerNotify.Instance.Notify(EventName, creatures, ESceneEventState.ENTER);
    }

    /// <summary>
    /// Mirror of EnterEventTrigger, sending the LEAVE state.
    /// </summary>
    private void LeaveEventTrigger(string sceneID, Collider other, string EventName)
    {
        if (!IsSceneCanbeTriggered(sceneID))
        { return; }

        LogicObjectBase creatures = LogicObjectManager.Instance.FindLogicFromGameObject(other.gameObject);
        if (creatures == null)
        { return; }
        ScenceEventTriggerNotify.Instance.Notify(EventName, creatures, ESceneEventState.LEAVE);
    }

    /// <summary>
    /// Hands the trigger's camera settings to ThirdPersonCameraLerp for the local player. If the
    /// player was attached, or the triggers were built, under 0.5 s ago, the blend is skipped. With
    /// triggers built at 12.0, an enter at 12.3 gives 0.3 and snaps at once, while an enter at 13.0
    /// blends normally.
    /// </summary>
    public void EnterCameraTrigger(int sceneID, GameObject go, Collider other, float TotalTime, float fDistFactorMin, float fDistFactorMax, float fFollowPitchMin, float fFollowPitchMax, float fFollowOffsetMinY, float fFollowOffsetMaxY, float fFollowEulerY, float fFollowFactor, EEaseType easeType)
    {
        if (!IsSceneCanbeTriggered(sceneID.ToString()))
        { return; }
        if (LogicObjectManager.Instance.FindLogicFromGameObject(other.gameObject) == PlayerObject.LocalPlayer)
        {
            ThirdPersonCameraLerp.Instance.SetData(go, TotalTime, fDistFactorMin, fDistFactorMax, fFollowPitchMin, fFollowPitchMax, fFollowOffsetMinY, fFollowOffsetMaxY, fFollowEulerY, fFollowFactor, easeType);
            if(Time.time - PlayerObject.LocalPlayerAttachTime < 0.5f || Time.time - Instance.CreateCameraTrrigerTime < 0.5f)
            {//场景刚切换玩家出生时立刻切换镜头
                ThirdPersonCameraLerp.Instance.ImmediatelyLerp();
            }
        }
    }

    /// <summary>
    /// On the local player leaving, ResetParam receives the trigger object and its time, with no
    /// scene-arrival snap.
    /// </summary>
    public void LeaveCameraTrigger(int sceneID, float totleTime, GameObject go, Collider other)
    {
        if (!IsSceneCanbeTriggered(sceneID.ToString()))
        { return; }
        if (LogicObjectManager.Instance.FindLogicFromGameObject(other.gameObject) == PlayerObject.LocalPlayer)
        {
            ThirdPersonCameraLerp.Instance.ResetParam(go, totleTime);
        }
    }

    #endregion
}
