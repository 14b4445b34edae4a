/*
 * Collects sprite quads per drawer flag and per painter, then rebuilds each affected drawer once
 * in a late-frame pass. AddDrawerData and ClearDrawerData edit a two-level dictionary (drawer flag
 * → painter → list of DrawerData) and mark the flag dirty. SetFlagDirty schedules DoLateUpdate
 * only when the dirty list goes from empty to one entry. DoLateUpdate clones a drawer from the
 * hidden template the first time a flag is drawn and refills it from every painter's list between
 * StartDraw and EndDraw. Painter lists come from a static pool shared by all groups, and Release
 * cancels any pending late callback.
 */
using UnityEngine;
using System.Collections.Generic;
using UI.UGUI;
using UI.UIGUpdate;
using UI.UICtrl.ObjPool;
using UI.UIRes;
using System;
using UI.MUI;
namespace UI.MUI
{
    public class MDrawerGroup : MCon
    {
        //模板
        [SerializeField]
        protected MDrawer m_drawerTemplate = null;
       
        //根据绘制索引区分的绘制器字典
        protected Dictionary<object, MDrawer> m_drawerDic = new Dictionary<object, MDrawer>();
        //绘制信息字典
        protected Dictionary<object, Dictionary<object, List<DrawerData>>> m_flagInfoDic = new Dictionary<object, Dictionary<object, List<DrawerData>>>();
        //待更新的绘制器列表
        protected List<object> m_dirtyDrawers = new List<object>();
        public MDrawerGroup()
        {
            m_uiType = (int)UiTypeEnmu.drawergroup;
        }
        protected override void OnAwake()
        {
            base.OnAwake();
            // A template must be serialized or exist as a child MDrawer, because the next lines
            // use it directly; the template itself stays hidden and only its clones are shown.
            if (m_drawerTemplate == null)
                m_drawerTemplate = GetComponentInChildren<MDrawer>(true);
            // Assigning true before false makes the final false a change from a visible state
            // whatever the template started as, so the template ends hidden.
            m_drawerTemplate.visible = true;
            m_drawerTemplate.visible = false;
        }
        /// <summary>
        /// 新增绘制元素
        /// </summary>
        /// <param name="drawerFlag">绘制器/绘制元素对象的索引标志</param>
        /// <param name="painter">绘制/动画对象对应的索引标志</param>
        /// <param name="sd">绘制信息</param>
        /// <param name="pos1">绘制左下角坐标</param>
        /// <param name="pos2">绘制左上角坐标</param>
        /// <param name="pos3">绘制右上角坐标</param>
        /// <param name="pos4">绘制右下角坐标</param>
        public virtual void AddDrawerData(object drawerFlag, object painter, UI.UIRes.SpriteData sd, Vector2 pos1, Vector2 pos2, Vector2 pos3, Vector2 pos4)
        {
            if (drawerFlag == null || painter == null)
                return;
            if (isReleased)
                return;
            var flagInfos = default(Dictionary<object, List<DrawerData>>);
            m_flagInfoDic.TryGetValue(drawerFlag, out flagInfos);
            if (flagInfos == null)
            {
                flagInfos = new Dictionary<object, List<DrawerData>>();
                m_flagInfoDic.Add(drawerFlag, flagInfos);
            }
            var datas = default(List<DrawerData>);
            flagInfos.TryGetValue(painter, out datas);
            if (datas == null)
            {
                // New painter lists are taken from the shared pool; ClearDrawerData clears them
                // and gives them back.
                datas = m_ddList.GetObj();
                flagInfos[painter] = datas;
            }
            datas.Add(DrawerData.GetItem().SetData(sd, pos1, pos2, pos3, pos4));
            // Adding three quads for the same flag in one frame marks it dirty only once, so its
            // drawer is rebuilt once in the next late frame.
            SetFlagDirty(drawerFlag);
        }
        public virtual void ClearDrawerData(object drawerFlag,object painter)
        {
            if (drawerFlag == null || painter == null)
                return;
            if (isReleased)
                return;
            var flagInfos = default(Dictionary<object, List<DrawerData>>);
            m_flagInfoDic.TryGetValue(drawerFlag, out flagInfos);
            if (flagInfos == null)
                return;
            var datas = default(List<DrawerData>);
            flagInfos.TryGetValue(painter, out datas);
            if (datas == null)
                return;
            // The flag's inner dictionary stays even after its last painter is removed, so the
            // redraw still runs, with no items, and the drawer ends up empty.
            flagInfos.Remove(painter);
            for (int i = 0; i < datas.Count; i++)
                DrawerData.RecoverItem(datas[i]);
            datas.Clear();
            m_ddList.RecycleObj(datas);
            SetFlagDirty(drawerFlag);
        }
        protected virtual void SetFlagDirty(object drawerFlag)
        {
            if (drawerFlag == null)
                return;
            // The linear scan keeps each flag in the dirty list at most once.
            if (m_dirtyDrawers.IndexOf(drawerFlag) >= 0)
                return;
            m_dirtyDrawers.Add(drawerFlag);
            // Only the first dirty flag schedules the callback; later flags wait for the same
            // pending call, which handles the whole list.
            if (m_dirtyDrawers.Count == 1)
                IU.gUpdateMgr.DoLateFrameNext(DoLateUpdate);
        }
        public virtual void DoLateUpdate(TimerHandler timer, object paramList)
        {
            if (m_dirtyDrawers.Count <= 0)
                return;
            if (isReleased)
                return;
            foreach (var drawerFlag in m_dirtyDrawers)
            {
                var flagInfos = default(Dictionary<object, List<DrawerData>>);
                m_flagInfoDic.TryGetValue(drawerFlag, out flagInfos);
                if (flagInfos == null)
                    continue;
                var drawer = default(MDrawer);
                m_drawerDic.TryGetValue(drawerFlag, out drawer);
                if (drawer == null)
                {
                    // The first draw for a flag clones the template under this group and keeps the
                    // clone for every later redraw of that flag.
                    drawer = m_drawerTemplate.CloneUI(this) as MDrawer;
                    drawer.visible = true;
                    m_drawerDic[drawerFlag] = drawer;
                }
                drawer.StartDraw();
                foreach (var kv in flagInfos)
                {
                    if (kv.Value == null)
                        continue;
                    //绘制信息输出
                    foreach (var info in kv.Value)
                    {
                        // If the drawer has no skin and no texture, the first item with sprite
                        // data supplies the skin URL; once the skin is non-empty, later items
                        // leave it alone.
                        if(string.IsNullOrEmpty(drawer.uiSkin) && drawer.texture==null && info.spriteData!=null)
                            drawer.uiSkin = info.spriteData.resUrl;
                        drawer.AddItem(info);
                    }
                }
                //执行绘制过程
                drawer.EndDraw();
            }
            //重置更新列表
            m_dirtyDrawers.Clear();
        }
        public override void Release()
        {
            // Cancels a pending DoLateUpdate so it cannot run after release.
            IU.gUpdateMgr.ClearLateTimer(DoLateUpdate);
            base.Release();
        }

        /// <summary>
        /// Static pool, so the list instances are shared by every MDrawerGroup.
        /// </summary>
        protected static ObjCon<List<DrawerData>> m_ddList = new ObjCon<List<DrawerData>>(128);
    }
}
