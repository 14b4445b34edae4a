/*
 * Draws one map view: the local player marker, the auto-move route, team members and every
 * registered map component, refreshed on a timer while running. StartDraw stores the drawer and
 * template widgets, creates the player marker and registers OnUpdate; StopDraw clears the timer
 * and the references. Each update converts world positions to UI pixels with CalcDrawCoordinate
 * and draws every layer between the drawer's StartDraw and EndDraw. It then shifts the map content
 * so the player stays at a fixed spot. Items come from a pool, and starting and stopping both
 * report to MapDrawMgr so it can track whether any view runs.
 */
using UnityEngine;
using UI;
using UI.MUI;
using UI.UIRes;
using UI.DynDraw;
using UI.UIGUpdate;
using UI.UICtrl.ObjPool;

public class MapDrawCtrl
{
    /// <summary>
    /// Defaults that the constructor copies into each new instance's public fields; changing them
    /// affects only controllers created afterwards.
    /// </summary>
    public static string s_localPlayerItemUrl = "ui/image/MapM/DT_IMG_25.png";
    public static string s_autoMovePathItemUrl = "ui/image/MapM/DT_IMG_27.png";
    public static string s_autoMovePathTargetUrl = "ui/image/MapM/DT_IMG_26.png";
    public static string s_teamMemberItemUrl = "ui/image/MapM/DT_IMG_21.png";
    public static float s_localPlayerRotateAngle = 90f;
    public static string s_localPlayerPosStr;

    protected int m_mapDrawID = -1;
    protected MDrawer m_drawer;
    protected MImage m_imgBase;
    protected MText m_txtBase;
    protected MUIBase m_mapContent;
    protected MText m_txtPos;

    /// <summary>
    /// Pool that CreateDynDrawItem takes items from and RecoveDynDrawItem returns them to.
    /// </summary>
    protected UI.UICtrl.ObjPool.ObjTypePool<DynItemBase> m_itemPool = new ObjTypePool<DynItemBase>(128);
    protected DynItemBase m_localPlayerItem;
    protected bool m_isRun = false;
    protected Vector3 m_playerPos = Vector3.zero;
    /// <summary>
    /// Player position in UI pixels for the current update, read by DrawLocalPlayer and
    /// MoveContent.
    /// </summary>
    protected Vector2 m_uiPos = Vector2.zero; // 用户中心点坐标
    /// <summary>
    /// A value of 0 or less skips the route. A value of 2 keeps one pooled item per route dot. Any
    /// other positive value adds the dots straight to the drawer on each update.
    /// </summary>
    public int drawPathType = 1;
    public string localPlayerItemUrl;
    public float localPlayerRotateAngle;
    public string localPlayerPosStr;
    public string autoMovePathItemUrl;
    public SpriteData autoMovePathResData;
    public string autoMovePathTargetUrl;
    public SpriteData autoMovePathTargetResData; // 目的地的资源数据
    protected DynItemBase[] m_pathItems; // 自动移动路径
    /// <summary>
    /// Holds the span drawn in the last update, so the next update can move items that fell outside
    /// the new span.
    /// </summary>
    protected Vector2 m_pathSpan = Vector2.zero; // 从索引X到索引Y有效
    public string teamMemberItemUrl;
    protected DynItemBase[] m_teamMemberItems; // 队伍成员
    /// <summary>
    /// Member count from the last update; items past the new count are hidden.
    /// </summary>
    protected int m_teamMemberNum;

    // 地图辅助参数
    public bool mapDrawFlag;
    public float mapRotateAngle; // 图片旋转角度
    public float mapLeftBottomX;
    public float mapLeftTopX;
    public float mapRightTopY;
    public float mapLeftBottomY;
    public float mapTotalWidth;
    public float mapTotalHeight;
    public float mapPicWidth;
    public float mapPicHeight;
    public Vector2 contengOffPos = Vector2.zero; // 内容偏移位置

    public MapDrawCtrl(int id)
    {
        m_mapDrawID = id;
        localPlayerItemUrl = s_localPlayerItemUrl;
        autoMovePathItemUrl = s_autoMovePathItemUrl;
        autoMovePathTargetUrl = s_autoMovePathTargetUrl;
        teamMemberItemUrl = s_teamMemberItemUrl;
        localPlayerRotateAngle = s_localPlayerRotateAngle;
        localPlayerPosStr = s_localPlayerPosStr;
    }

    //---------------------------------------------- begin 内存优化资源回收
    protected virtual DynItemBase CreateDynDrawItem<T>(string value) where T : DynItemBase, new()
    {
        // Init needs the template text and image, so items must be created after StartDraw has set
        // m_txtBase and m_imgBase.
        DynItemBase item = m_itemPool.GetObj<T>();
        item.Init(m_txtBase, m_imgBase);
        item.SetValue(value);
        item.IsShow = true;
        return item;
    }

    public virtual DynItemBase CreateImgItem(string value)
    {
        return CreateDynDrawItem<DynImgUiItem>(value);
    }

    public void RecoveDynDrawItem(DynItemBase headItem)
    {
        m_itemPool.RecycleObj(headItem);
    }
    public void ClearPool()
    {
        m_itemPool.ClearPool();
    }
    public void RevoerPool()
    {
        m_itemPool.RecoverPool();
    }
    //---------------------------------------------- end 内存优化资源回收

    public virtual bool isRun
    {
        get { return m_isRun; }
    }

    public virtual void StartDraw(MDrawer drawer, MImage img, MText txt, MUIBase mapCon, MText txtPos = null)
    {
        m_isRun = true;

        m_drawer = drawer;
        m_imgBase = img;
        m_txtBase = txt;
        m_mapContent = mapCon;
        m_txtPos = txtPos;

        m_drawer.itemNumWhenClear = 300;

        if (string.IsNullOrEmpty(localPlayerItemUrl))
        {
            m_localPlayerItem = null;
        }
        else
        {
            // Created after the templates are stored above, since CreateDynDrawItem hands them to
            // Init.
            m_localPlayerItem = CreateImgItem(localPlayerItemUrl);
        }

        // Registers OnUpdate as a late timer; StopDraw removes it through ClearLateTimer with the
        // same delegate.
        GIU.gUpdateMgr.DoLateLoop(0.2f, OnUpdate, null, 0f, true, false);

        // Called after m_isRun is set, so MapDrawMgr sees this controller's new state.
        CoreSingleton<MapDrawMgr>.Instance.OnCtrlStateChange();
    }
    public virtual void StopDraw()
    {
        m_isRun = false;

        GIU.gUpdateMgr.ClearLateTimer(OnUpdate);

        m_drawer = null;
        m_imgBase = null;
        m_txtBase = null;
        m_mapContent = null;

        RecoveDynDrawItem(m_localPlayerItem);
        m_localPlayerItem = null;

        CoreSingleton<MapDrawMgr>.Instance.OnCtrlStateChange();
    }

    protected virtual void OnUpdate(TimerHandler timer, object paramList)
    {
        // Drawing waits until both a drawer and a local player exist.
        if (m_drawer == null || PlayerObject.LocalPlayer == null)
        {
            return;
        }

        m_drawer.StartDraw();

        m_playerPos = PlayerObject.LocalPlayer.GetPosition();
        // Vector2 is a struct, so m_uiPos gets a copy, and later calls that overwrite UIUtil.tV2
        // leave it unchanged. World z serves as the map's second coordinate.
        m_uiPos = CalcDrawCoordinate(m_playerPos.x, m_playerPos.z);

        // Layers are added in this order between StartDraw and EndDraw, with the player marker
        // last.
        DrawAutoMovePath();
        DrawTeamMembers();
        DrawComps();
        DrawLocalPlayer();
        DrawLocalPlayerPos();
        m_drawer.EndDraw();

        // Runs after EndDraw and moves the content so the player's UI point lands at
        // contengOffPos.
        MoveContent();
    }

    protected virtual void DrawLocalPlayer()
    {
        if (m_localPlayerItem == null)
        {
            return;
        }
        // Example: with localPlayerRotateAngle 90, a player Y angle of 30 and mapRotateAngle 0,
        // the marker angle is 60.
        m_localPlayerItem.rotateAngle = localPlayerRotateAngle - PlayerObject.LocalPlayer.GetYAngle() + mapRotateAngle;
        m_localPlayerItem.DrawItem(m_drawer, m_uiPos.x, m_uiPos.y);
    }
    protected virtual void DrawLocalPlayerPos()
    {
        if (m_txtPos == null || string.IsNullOrEmpty(localPlayerPosStr))
        {
            return;
        }
        // Example: a cell position of (12.7, 3.2) with a format string of "{0},{1}" shows 12,3.
        Vector2 pos = SceneBlockData.Instance.WorldPosToCell(m_playerPos);
        m_txtPos.text = string.Format(localPlayerPosStr, Mathf.Floor(pos.x), Mathf.Floor(pos.y));
    }

    /// <summary>
    /// 绘制自动移动路径
    /// </summary>
    protected virtual void DrawAutoMovePath()
    {
        if (drawPathType <= 0)
        {
            return;
        }
        // GetAutoMovePathSpan must come first, because it builds the array that GetAutoMovePath
        // returns. With no auto-move running, both give zero or null.
        Vector2 span = CoreSingleton<MapDrawMgr>.Instance.GetAutoMovePathSpan();
        Vector2[] path = CoreSingleton<MapDrawMgr>.Instance.GetAutoMovePath();
        if (drawPathType == 2)
        {
            // Grows m_pathItems to match the manager's array, which can itself grow; Array.Resize
            // keeps the items already created.
            if (span.y > 0 && (m_pathItems == null || m_pathItems.Length < path.Length))
            {
                System.Array.Resize(ref m_pathItems, path.Length);
            }

            DynItemBase tempItem = null;
            // Walks the union of the previous and current spans. Example: with an old span of
            // (0,10) and a new one of (3,12), items 0 to 2 are moved away and items 3 to 11 are
            // drawn.
            for (int i = Mathf.FloorToInt(Mathf.Min(m_pathSpan.x, span.x)); i < Mathf.Max(m_pathSpan.y, span.y); i++)
            {
                tempItem = m_pathItems[i];
                if (i >= span.x && i < span.y)
                {
                    if (tempItem == null)
                    {
                        tempItem = CreateImgItem(autoMovePathItemUrl);
                        m_pathItems[i] = tempItem;
                    }
                    // The return value is ignored; the next line reads the result from UIUtil.tV2,
                    // which CalcDrawCoordinate writes.
                    CalcDrawCoordinate(path[i].x, path[i].y);
                    tempItem.DrawItem(m_drawer, UIUtil.tV2.x, UIUtil.tV2.y);
                }
                else if (tempItem != null)
                {
                    // Items outside the span are drawn at 10000,10000 instead of being returned to
                    // the pool, so the same item serves that index again later.
                    tempItem.DrawItem(m_drawer, 10000f, 10000f);
                }
            }

            m_pathSpan = span;
        }
        else if (span != Vector2.zero)
        {
            // The sprite data is looked up once and then cached in the public fields.
            if (autoMovePathResData == null)
            {
                autoMovePathResData = GIU.resMgr.GetResData(autoMovePathItemUrl) as SpriteData;
                autoMovePathTargetResData = GIU.resMgr.GetResData(autoMovePathTargetUrl) as SpriteData;
            }

            // Every dot but the last uses the route sprite. Example: a span of (2,6) draws route
            // dots at 2, 3 and 4 and the target sprite at 5.
            int i = Mathf.FloorToInt(span.x);
            for (; i < span.y - 1; i++)
            {
                CalcDrawCoordinate(path[i].x, path[i].y);
                m_drawer.AddItem(autoMovePathResData, UIUtil.tV2.x, UIUtil.tV2.y, 0f);
            }

            i = Mathf.FloorToInt(span.y - 1);
            CalcDrawCoordinate(path[i].x, path[i].y);
            m_drawer.AddItem(autoMovePathTargetResData, UIUtil.tV2.x, UIUtil.tV2.y, 0f);
        }
    }

    /// <summary>
    /// 绘制队伍成员
    /// </summary>
    protected virtual void DrawTeamMembers()
    {
        // The array is sized to the team maximum when the first member appears, and it is kept
        // after the team empties.
        if (m_teamMemberItems == null && CoreSingleton<TeamMgr>.Instance.memberNum > 0)
        {
            m_teamMemberItems = new DynItemBase[TeamMgr.s_teamMemberMaxNum];
        }

        DynItemBase tempItem = null;
        // Loops to the larger of the last and current counts, so slots of members who left still
        // get hidden.
        for (int i = 0, max = Mathf.Max(m_teamMemberNum, CoreSingleton<TeamMgr>.Instance.memberNum); i < max; i++)
        {
            tempItem = m_teamMemberItems[i];
            // The local player's own slot is skipped, since DrawLocalPlayer draws it.
            if (i < CoreSingleton<TeamMgr>.Instance.memberNum && !CoreSingleton<TeamMgr>.Instance.IsLocalPlayer(i))
            {
                if (tempItem == null)
                {
                    tempItem = CreateImgItem(teamMemberItemUrl);
                    m_teamMemberItems[i] = tempItem;
                }

                tempItem.IsShow = true;
                // The member position goes into UIUtil.tV2 and is passed by value, so
                // CalcDrawCoordinate can overwrite tV2 with the UI result that the next line
                // draws.
                UIUtil.tV2 = CoreSingleton<TeamMgr>.Instance.GetTeamMemberPos(i);
                CalcDrawCoordinate(UIUtil.tV2.x, UIUtil.tV2.y);
                tempItem.DrawItem(m_drawer, UIUtil.tV2.x, UIUtil.tV2.y);
            }
            else if (tempItem != null)
            {
                tempItem.IsShow = false;
            }
        }

        m_teamMemberNum = CoreSingleton<TeamMgr>.Instance.memberNum;
    }

    /// <summary>
    /// 绘制所有地图对象数据
    /// </summary>
    protected virtual void DrawComps()
    {
        for (int i = 0, max = CoreSingleton<MapDrawMgr>.Instance.CompsNum; i < max; i++)
        {
            // Each component draws itself and receives this controller's id and instance along
            // with the drawer.
            CoreSingleton<MapDrawMgr>.Instance.GetMapDrawCompByIndex(i).DrawItem(m_mapDrawID, this, m_drawer, GIU.screenMgr.uiSceneRoot);
        }
    }

    protected virtual void MoveContent()
    {
        if (m_mapContent == null)
        {
            return;
        }
        // Example: with m_uiPos (200, -150) and contengOffPos zero, the content is anchored at
        // (-200, 150).
        UIUtil.tV2.Set(-m_uiPos.x + contengOffPos.x, -m_uiPos.y + contengOffPos.y);
        m_mapContent.anchoredPosition = UIUtil.tV2;
    }

    /// <summary>
    /// 本地坐标转换成ui坐标
    /// </summary>
    /// <param name="cellPosX">本地地图格子坐标X</param>
    /// <param name="cellPosY">本地地图格子坐标Y</param>
    public virtual Vector2 CalcDrawCoordinate(float cellPosX, float cellPosY)
    {
        // Example with the flag false: cellPosX 50, mapLeftTopX 0, mapTotalWidth 100 and
        // mapPicWidth 512 give an x of 256. cellPosY 25, mapLeftBottomY 0, mapTotalHeight 100 and
        // mapPicHeight 512 give a y of -384, since y is negated.
        if (mapDrawFlag)
        {
            UIUtil.tV2.Set(
                Mathf.Floor((1f - Mathf.Abs(cellPosY - mapRightTopY) / mapTotalWidth) * mapPicWidth),
                -Mathf.Floor((1f - Mathf.Abs(cellPosX - mapLeftBottomX) / mapTotalHeight) * mapPicHeight)
                );
        }
        else
        {
            UIUtil.tV2.Set(
                Mathf.Floor(Mathf.Abs(cellPosX - mapLeftTopX) / mapTotalWidth * mapPicWidth),
                -Mathf.Floor((1f - Mathf.Abs(cellPosY - mapLeftBottomY) / mapTotalHeight) * mapPicHeight)
            );
        }
        // Returns UIUtil.tV2 by value; code that reads tV2 directly sees this result only until
        // the next conversion.
        return UIUtil.tV2;
    }
}
