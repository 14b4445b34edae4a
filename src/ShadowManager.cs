/*
 * Chooses and drives one of two custom character-shadow renderers for each level: a projector
 * shadow or a sphere-based shadow panel. init turns off Unity's built-in shadows, sets up both
 * controllers, gives them callbacks for creature bounds and positions, and subscribes to
 * creature-creation and scene-load messages. When a scene finishes loading, the level's
 * LevelShadow table entry is read, and the effective level becomes the lower of the user setting
 * and the entry's type. RefreshData then switches on the matching renderer. SetLevel and SetEnable
 * change this state later, turning both renderers off before applying it again.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 阴影管理器
/// </summary>
public class ShadowManager
{
    /// <summary>
    /// Created on first access through Instance, with no locking.
    /// </summary>
    private static ShadowManager instance;
    /// <summary>
    /// Table entry for the current level, or null when the level has none; RefreshData and
    /// CheckNeedAddShadowPanelCom do nothing while it is null.
    /// </summary>
    private LevelShadowEntry m_CurData;
    private int m_CurConfigLevel;
    /// <summary>
    /// Effective level, always the smaller of the user setting and the table's type.
    /// </summary>
    private int m_CurLevel;
    /// <summary>
    /// The user's choice, which defaults to the projector, the highest of the three values.
    /// </summary>
    private int m_CurSettingLevel = TYPE_PROJECTOR;


    /// <summary>
    /// The levels are compared as numbers: a setting of 2 with a table type of 1 gives 1, so the
    /// level caps the user's choice.
    /// </summary>
    private static int NONE = 0;
    private static int TYPE_SPHEREAO = 1;
    private static int TYPE_PROJECTOR = 2;
    /// <summary>
    /// The projector camera renders only the Juese layer, and the projector ignores every layer
    /// except Floor.
    /// </summary>
    private static LayerMask cameraCullingMask = 1 << LayerMask.NameToLayer("Juese");
    private static LayerMask projectorIgnoreLayers = ~(1 << LayerMask.NameToLayer("Floor"));
    /// <summary>
    /// While false, level changes are still recorded but nothing is activated.
    /// </summary>
    bool m_enable = true;

    public ShadowManager()
    {
    }

    public static ShadowManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ShadowManager();
            }
            return instance;
        }
    }

    public void init()
    {
        // Built-in shadows are disabled so only the custom ones appear.
        QualitySettings.shadows = ShadowQuality.Disable;
        ShadowProjector.ShadowProjectorController.Instance.init(cameraCullingMask, projectorIgnoreLayers);
        // The controllers are handed static delegates that call back into this singleton.
        ShadowProjector.ShadowProjectorController.m_getSceneCreatureBounds = GetSceneCreatureBounds;
        Material mt = null;
        UnityEngine.Object obj = Resources.Load("Sources/ShadowProjector", typeof(Material));
        if (obj != null)
        {
            // A copy is made so edits through projectMaterial leave the loaded asset unchanged; if
            // the load fails, the controller keeps whatever material it already had.
            mt = new Material(obj as Material);
        }
        if (mt != null)
        {
            ShadowProjector.ShadowProjectorController.Instance.projectMaterial = mt;
        }

        ShadowPanel.ShadowPanelController.Instance.Init();
        ShadowPanel.ShadowPanelController.m_GetLocalPlayerPos = GetLocalPlayerPos;
        ShadowPanel.ShadowPanelController.m_GetSceneCreaturesPos = GetSceneCreaturesPos;
        
        // These handlers only run after init, so init must come before the first scene load.
        LogicalMessageNotify.Instance.AddNotify(ELogicalMessageType.CreateNPCOrMonster, CreateNPCOrMonster);
        LogicalMessageNotify.Instance.AddNotify(ELogicalMessageType.CreatePlayer, CreatePlayer);
        LogicalMessageNotify.Instance.AddNotify(ELogicalMessageType.SceneLoadBegin, OnLoadSceneBegin);
        LogicalMessageNotify.Instance.AddNotify(ELogicalMessageType.SceneLoadEnd, OnLoadedScene);
    }

    private void CreatePlayer(object value, object attachParam)
    {
        var player = value as PlayerObject;
        CheckNeedAddShadowPanelCom(player);
    }

    private void CreateNPCOrMonster(object value, object attachParam)
    {
        CheckNeedAddShadowPanelCom(value as NpcObject);
    }

    /// <summary>
    /// Only the sphere level needs a per-creature component. Objects present at load get it in
    /// RefreshData, and objects created later get it here.
    /// </summary>
    private void CheckNeedAddShadowPanelCom(LogicObjectBase lo)
    {
        if (lo == null) return;
        if (m_CurData == null) return;
        if (m_CurLevel == TYPE_SPHEREAO)
        {
            lo.AddComponent(ShadowPanelSphereCom.CompName, ShadowPanelSphereCom.GetNewComp());
        }
    }

    /// <summary>
    /// Writes one Vector4 per sphere, with the position in xyz and a value in w. In three-sphere
    /// mode the positions come from each creature's component; otherwise one entry is made per
    /// creature, 0.5 above its position, with w set to 0.6.
    /// </summary>
    private void GetSceneCreaturesPos(ref Vector4[] list, ref int curCount, int maxCount, bool need3Sphere)
    {
        curCount = 0;
        ShadowPanelSphereCom spCom;
        bool posStatus_01 = false;
        Vector4 pos_01 = new Vector4();
        bool posStatus_02 = false;
        Vector4 pos_02 = new Vector4();
        bool posStatus_03 = false;
        Vector4 pos_03 = new Vector4();
        var mgr = LogicObjectManager.Instance;
        var count = mgr.GetObjectCount();

        // For a list of length 8, maxlimit is 7, so the single-sphere mode stops after 7 entries.
        var maxlimit = list.Length - 1;
        bool flag = false;
        Logic.Component.ModelMaterialComponent mmCom = null;
        for (var i = 0; i < count; i++)
        {
            var lo = mgr.GetObjectAt(i);

            // A creature counts as rendered unless its model material component reports otherwise;
            // objects without that component pass.
            flag = true;
            mmCom = lo.ModelMaterialComp;
            if (mmCom != null) { flag = mmCom.IsRender(); }

            // Dead, bodiless or hidden creatures add no spheres.
            if (!Action.ActionInterface.Instance.IsDie(lo) && lo.MainBody != null && flag == true)
            {
                spCom = lo.GetComponent<ShadowPanelSphereCom>() as ShadowPanelSphereCom;
                if (spCom != null)
                {
                    if (need3Sphere)
                    {
                        spCom.GetSpherePos(ref posStatus_01, ref pos_01, ref posStatus_02, ref pos_02, ref posStatus_03, ref pos_03);
                        // Each write is checked against the list length, because one creature can
                        // add up to three entries: with curCount at 6 and length 8, two are
                        // written and the third is dropped.
                        if (posStatus_01 && curCount < list.Length)
                        {
                            list[curCount] = pos_01;
                            curCount++;
                        }
                        if (posStatus_02 && curCount < list.Length)
                        {
                            list[curCount] = pos_02;
                            curCount++;
                        }
                        if (posStatus_03 && curCount < list.Length)
                        {
                            list[curCount] = pos_03;
                            curCount++;
                        }
                    }
                    else
                    {
                        pos_01.x = lo.GetPosition().x;
                        pos_01.y = lo.GetPosition().y + 0.5f;
                        pos_01.z = lo.GetPosition().z;
                        pos_01.w = 0.6f;
                        list[curCount] = pos_01;
                        curCount++;
                    }
                }
            }

            // Checked after every object, including skipped ones, so the loop ends as soon as
            // either limit is reached.
            if (curCount >= maxCount || curCount >= maxlimit) { return; }
        }
    }

    private Vector3 GetLocalPlayerPos()
    {
        Vector3 pos_01 = PlayerObject.LocalPlayer.GetPosition();
        // The player's position is snapped down to the ground height beneath it.
        pos_01.y = PhysicsUtil.GetGroundHeight(pos_01);
        return pos_01;
    }

    private void OnLoadSceneBegin(object value, object attachParam)
    {
        // Both renderers stay off during loading; OnLoadedScene turns on only the one chosen.
        ShadowProjector.ShadowProjectorController.Instance.IsActive = false;
        ShadowPanel.ShadowPanelController.Instance.IsActive = false;
    }

    private void OnLoadedScene(object value, object attachParam)
    {
        // While disabled the level's config is still read, but both renderers stay off from
        // OnLoadSceneBegin.
        int levelId = CoreSingleton<SceneLoadManager>.Instance.LevelID;
        // Reset to NONE so that a level without a table entry gives an effective level of 0, which
        // activates neither renderer.
        m_CurConfigLevel = NONE;
        m_CurData = CoreSingleton<TableCallLua>.Instance.GetEntryCS(EDatableType.LevelShadow, levelId) as LevelShadowEntry;
        if (m_CurData != null)
        {
            m_CurConfigLevel = m_CurData.type;
        }
        // Setting 2 with table type 1 gives 1 (sphere); setting 1 with type 2 also gives 1.
        m_CurLevel = m_CurSettingLevel > m_CurConfigLevel ? m_CurConfigLevel : m_CurSettingLevel;
        if (m_enable) RefreshData();
    }

    private void RefreshData()
    {
        if (m_CurData == null) return;
        if (m_CurLevel == TYPE_PROJECTOR)
        {
            // An empty angle leaves the projector inactive; otherwise the string must hold at
            // least three comma-separated numbers parsed in the invariant culture.
            if (string.IsNullOrEmpty(m_CurData.projectorAngle)) return;
            ShadowProjector.ShadowProjectorController.Instance.IsActive = true;
            var vecStrs = m_CurData.projectorAngle.Split(',');
            // For example, "30,45,0" becomes (30, 45, 0).
            var vec = new UnityEngine.Vector3(System.Convert.ToSingle(vecStrs[0], System.Globalization.CultureInfo.InvariantCulture), System.Convert.ToSingle(vecStrs[1], System.Globalization.CultureInfo.InvariantCulture), System.Convert.ToSingle(vecStrs[2], System.Globalization.CultureInfo.InvariantCulture));
            ShadowProjector.ShadowProjectorController.Instance.SetData(vec, m_CurData.factor, m_CurData.bulerWidth);
        }
        else if (m_CurLevel == TYPE_SPHEREAO)
        {
            // The origin is offset by minus half the width on x and z, which centres a panel of
            // side width; the 0.1 lifts it slightly. need3Sphere is stored as an int, and 1 means
            // true.
            ShadowPanel.ShadowPanelController.Instance.SetData("effect/common/shadowpanel", m_CurData.width, new Vector3(-m_CurData.width/2.0f, 0.1f, -m_CurData.width / 2.0f), m_CurData.radius, m_CurData.segment, m_CurData.refreshTime, m_CurData.refreshDis, m_CurData.maxCount, m_CurData.need3Sphere == 1);
            ShadowPanel.ShadowPanelController.Instance.IsActive = true;
            ShadowPanel.ShadowPanelController.Instance.Intensity = m_CurData.factor;


            // Only players and NPCs whose render object is active receive the sphere component
            // here.
            for (var i = 0; i < LogicObjectManager.Instance.GetObjectCount(); i++)
            {
                var lo = LogicObjectManager.Instance.GetObjectAt(i);
                if (lo.RenderGameObject != null && lo.RenderGameObject.activeSelf) {
                    if (lo is PlayerObject || lo is NpcObject)
                    {
                        lo.AddComponent(ShadowPanelSphereCom.CompName, ShadowPanelSphereCom.GetNewComp());
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns the merged bounds of the four renderers that reach furthest toward max x, max z, min
    /// x and min z, taken from visible players and NPCs on the Juese layer. If nothing qualifies,
    /// all four stay as default bounds and the result is a zero-size box at the origin.
    /// </summary>
    private Bounds GetSceneCreatureBounds()
    {
        Logic.Component.ModelMaterialComponent curMMC = null;
        Dictionary<Renderer, Material[]> matList = null;
        bool flag = true;

        Bounds returnBounds_maxX = new Bounds();
        float maxValue = float.MinValue;

        Bounds returnBounds_minX = new Bounds();
        float minValue = float.MaxValue;

        Bounds returnBounds_maxZ = new Bounds();
        float maxZValue = float.MinValue;

        Bounds returnBounds_minZ = new Bounds();
        float minZValue = float.MaxValue;

        Vector3 minpos;
        Vector3 maxpos;
        Vector3 size;

        var mgr = LogicObjectManager.Instance;
        for (var i = 0; i < mgr.GetObjectCount(); i++)
        {
            var lo = mgr.GetObjectAt(i);
            if (lo.RenderGameObject != null && lo.MainBody != null && lo.RenderGameObject.activeSelf)
            {
                if (lo is PlayerObject || lo is NpcObject)
                {
                    curMMC = lo.ModelMaterialComp;
                    if (curMMC != null)
                    {
                        matList = curMMC.OrignalMatData;
                        foreach (var render in matList)
                        {
                            if (render.Key == null || render.Key.gameObject == null)
                            {
                                continue;
                            }

                            if (render.Key.gameObject.layer == LayerMask.NameToLayer("Juese"))
                            {
                                flag = true;
                                // The renderer's own visibility from the material component
                                // replaces the earlier value for each renderer.
                                flag = curMMC.IsRender(render.Key);

                                Bounds curbound = render.Key.bounds;
                                size = curbound.size;
                                // Renderers with zero size on any axis are ignored.
                                if (size.x > 0 && size.y > 0 && size.z > 0 && flag)
                                {
                                    maxpos = curbound.max;
                                    if (maxpos.x > maxValue)
                                    {
                                        returnBounds_maxX = curbound;
                                        maxValue = maxpos.x;
                                    }
                                    if (maxpos.z > maxZValue)
                                    {
                                        returnBounds_maxZ = curbound;
                                        maxZValue = maxpos.z;
                                    }

                                    minpos = curbound.min;
                                    if (minpos.x < minValue)
                                    {
                                        returnBounds_minX = curbound;
                                        minValue = minpos.x;
                                    }
                                    if (minpos.z < minZValue)
                                    {
                                        returnBounds_minZ = curbound;
                                        minZValue = minpos.z;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        // Starting from one extreme and encapsulating the other three gives a box that covers all
        // four.
        Bounds returnBounds = returnBounds_maxX;
        returnBounds.Encapsulate(returnBounds_maxZ);
        returnBounds.Encapsulate(returnBounds_minX);
        returnBounds.Encapsulate(returnBounds_minZ);

        return returnBounds;
    }

    /// <summary>
    /// Uses m_CurConfigLevel from the last loaded scene. Before any scene has loaded, that value is
    /// 0, so the effective level is 0 for any non-negative setting.
    /// </summary>
    public void SetLevel(int level)
    {
        m_CurSettingLevel = level;
        int tempLevel = m_CurSettingLevel > m_CurConfigLevel ? m_CurConfigLevel : m_CurSettingLevel;
        // If the effective level has not changed, the renderers are left as they are.
        if (tempLevel == m_CurLevel) return;
        m_CurLevel = tempLevel;
        // Both renderers are switched off first, so only the new level's renderer can end up
        // active.
        ShadowProjector.ShadowProjectorController.Instance.IsActive = false;
        ShadowPanel.ShadowPanelController.Instance.IsActive = false;
        if (m_enable) RefreshData();
    }

    public void SetEnable(bool enable)
    {
        // Repeating the current state does nothing. Enabling runs RefreshData, which turns on one
        // renderer based on the stored level.
        if (enable == m_enable) return;
        m_enable = enable;
        if (m_enable)
        {
            RefreshData();
        }
        else
        {
            ShadowProjector.ShadowProjectorController.Instance.IsActive = false;
            ShadowPanel.ShadowPanelController.Instance.IsActive = false;
        }
    }

    /// <summary>
    /// Works independently of the level system. It returns a Projector already on the render object
    /// itself; otherwise it creates a child named shadowProjector, height units above, rotated 90
    /// degrees on x to point straight down, and orthographic, where Unity's orthographicSize is
    /// half the vertical extent.
    /// </summary>
    public Projector addSingleShadowProject(LogicObjectBase lo, float size, float factor, float height = 3f)
    {
        var sp = lo.RenderGameObject.GetComponent<Projector>();
        if (sp != null) return sp;
        var go = new GameObject("shadowProjector");
        go.transform.parent = lo.RenderGameObject.transform;
        go.transform.localPosition = new Vector3(0f, height, 0f);
        go.transform.eulerAngles = new Vector3(90f, 0f, 0f);
        sp = go.AddComponent<Projector>();
        sp.orthographic = true;
        sp.orthographicSize = size;
        return sp;
    }

    public void RemoveSingleShadowProject(Projector sp)
    {
        if (sp == null) return;
        // Destroys the whole GameObject holding the projector, so a child made by
        // addSingleShadowProject is removed with it.
        GameObject.Destroy(sp.gameObject);
    }
}
