/*
 * Shows floating numbers or text that follow a world position on screen, animated frame by frame
 * from per-ID configurations. FNumCtrl builds an ID-to-config table from its serialized array and
 * hands out pooled FNumItem objects. Each item is paired with a UI clone of its config's template,
 * reused through a per-template free stack, and running items are kept in a list. Each FNumItem is
 * driven by an update-manager timer, steps through the config's frames by time, and after its last
 * frame calls Stop, which goes through OnFnItemEnd so the item and its clone are both recycled.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UI.MUI;
using UI.UIGUpdate;
using UI.UICtrl.ObjPool;

namespace UI.UICtrl.FloatNum
{

    /// <summary>
    /// 飘字管理器
    /// </summary>
    public class FNumCtrl : UIBehaviour
    {
		/// <summary>
		/// 飘入缩放比例为1的最大距离
		/// </summary>
		public static float maxDisWhenScale1 = 20;
		/// <summary>
		/// 飘入缩放最小比例的最小距离
		/// </summary>
		public static float minDisWhenMinScale = 100;
		/// <summary>
		/// 最小缩放
		/// </summary>
		public static float minScaleByDis = 0.3f;
		/// <summary>
		/// 初始化时,设置飘字组件的位置,以便飘字不影响其他操作
		/// </summary>
		public static Vector2 posOnStop = new Vector2(10000, 10000);

		private static FNumCtrl m_instance = null;
		public static FNumCtrl instance { get {

				if (m_instance == null)
					Init(null);
				return m_instance;
			}
		}
		/// <summary>
		/// Prefers an FNumCtrl on the given panel and otherwise searches the scene; the config
		/// table is rebuilt on every call, even when an instance already existed.
		/// </summary>
		public static void Init(MPanel p)
        {
            if (m_instance == null)
            {
				if (p != null)
					m_instance = p.GetComponent<FNumCtrl>();
				if (m_instance == null )
					m_instance = GameObject.FindObjectOfType<FNumCtrl>();
			}
            m_instance.InitDatas();
        }

		protected Dictionary<int, FNumCfg> m_fnCfgDic;
		[SerializeField]
		protected FNumCfg[] m_fnCfgs = new FNumCfg[0];

		protected ObjPool<FNumItem> m_freeFnItems = new ObjPool<FNumItem>(128);
		protected Dictionary<MFloatCon, Stack<MFloatCon>> m_freeUis = new Dictionary<MFloatCon, Stack<MFloatCon>>();
		protected List<FNumItem> m_fnItems = new List<FNumItem>();

		protected virtual void InitDatas()
		{
			m_fnCfgDic = new Dictionary<int, FNumCfg>();
			FNumCfg tmpCfg;
			// The first config for an ID wins. Later duplicates and configs without a template are
			// logged and left out, so Play ignores their IDs. Templates are moved to posOnStop so
			// they stay out of the way.
			for (int i = 0; i < m_fnCfgs.Length; i++)
			{
				tmpCfg = m_fnCfgs[i];
				if (tmpCfg == null)
					continue;
				if (m_fnCfgDic.ContainsKey(tmpCfg.id))
				{
					Debug.LogFormat("FNumCtrl-InitDatas-mult-FNumCfg.id:" + tmpCfg.id);
					continue;
				}
				if (tmpCfg.muiTemp == null)
				{
					Debug.LogFormat("FNumCtrl-InitDatas-Error-FNumCfg(id=" + tmpCfg.id + ").muiTemp-is-null-");
					continue;
				}
				tmpCfg.muiTemp.anchoredPosition = posOnStop;
				tmpCfg.Init();
				m_fnCfgDic.Add(tmpCfg.id, tmpCfg);
			}
		}

		public virtual FNumCfg[] fnCfgs
        {
            get { return m_fnCfgs; }
            set { m_fnCfgs = value; }
        }

		public virtual FNumCfg GetFNCfg(int fnID)
		{
			FNumCfg ret = null;
			m_fnCfgDic.TryGetValue(fnID, out ret);
			return ret;
		}

		protected virtual FNumItem GetFloatItem(FNumCfg fnCfg)
		{
			MFloatCon baseUi = fnCfg.muiTemp;
			if (baseUi == null)
			{
				Debug.LogError("FNumCtrl-GetFloatUI-Error-uiBase-is-null");
				return null;
			}

			// Free clones are kept per template, so an item only ever reuses a UI cloned from its
			// own config's template; a new clone is made under the template's parent when the
			// stack is empty.
			Stack<MFloatCon> unUsedUi = null;
			m_freeUis.TryGetValue(baseUi, out unUsedUi);
			if (unUsedUi == null)
			{
				unUsedUi = new Stack<MFloatCon>();
				m_freeUis.Add(baseUi, unUsedUi);
			}

			MFloatCon tmpUI = null;
			if (unUsedUi.Count > 0)
				tmpUI = unUsedUi.Pop();
			if (tmpUI == null)
				tmpUI = baseUi.CloneUI(baseUi.mParent) as MFloatCon;

			FNumItem ret = m_freeFnItems.GetObj();
			ret.SetData(fnCfg, tmpUI);
			return ret;
		}
		protected virtual void RecycleFloatItem(FNumItem fnItem)
		{
			if (fnItem == null)
				return;
			if (fnItem.ui != null&& fnItem.fnCfg.muiTemp!=null)
			{
				Stack<MFloatCon> unUsedUi = null;
				m_freeUis.TryGetValue(fnItem.fnCfg.muiTemp, out unUsedUi);
				if (unUsedUi == null)
				{
					unUsedUi = new Stack<MFloatCon>();
					m_freeUis.Add(fnItem.fnCfg.muiTemp, unUsedUi);
				}
				// The contains check keeps a clone from being pushed twice. ResetUi moves it
				// offscreen and restores its scale and alpha before it waits for reuse.
				if(! unUsedUi.Contains(fnItem.ui))
					unUsedUi.Push(fnItem.ResetUi());

				fnItem.SetData(null, null);
			}

			m_freeFnItems.RecycleObj(fnItem);
		}

		/// <param name="content">如果是FNumCfg.contentIsChar为false,则可以使用"|"作为数字分隔符,如1234|5</param>
		public virtual void Play(Vector3 scenePos, int fnID, string content, bool scaleByDis)
		{
			// Empty content and unknown IDs are dropped silently, before any pooled item or clone
			// is taken.
			if (string.IsNullOrEmpty(content))
				return;
			FNumCfg fnCfg = GetFNCfg(fnID);
			if (fnCfg == null)
				return;

			FNumItem item = GetFloatItem(fnCfg);
			m_fnItems.Add(item);
			item.Start(scenePos, content, scaleByDis);
		}

		public virtual void OnFnItemEnd(FNumItem fnItem)
		{
			m_fnItems.Remove(fnItem);
			RecycleFloatItem(fnItem);
		}


		public virtual float CalScaleByDistance(float distance)
		{
			float ret = 1;
			// Scale is 1 up to maxDisWhenScale1, falls linearly to minScaleByDis at
			// minDisWhenMinScale, and stays there beyond. With the defaults 20, 100 and 0.3, a
			// distance of 60 gives (0.7*60 + 6 - 100) / (20 - 100) = -52 / -80 = 0.65.
			if (distance > maxDisWhenScale1) { // 当飘字距离大于 设定距离 时，飘字变小
				if (distance < minDisWhenMinScale)
					ret = ((1 - minScaleByDis) * distance + minScaleByDis * maxDisWhenScale1 - minDisWhenMinScale) / (maxDisWhenScale1 - minDisWhenMinScale);
				else
					ret = minScaleByDis;
			}
			return ret;
		}

		public virtual void StopAll()
		{
			// Runs backwards because each Stop calls OnFnItemEnd, which removes that item from
			// this list.
			for (int i = m_fnItems.Count - 1; i >= 0; i--)
				m_fnItems[i].Stop();
		}
	}

	public class FNumItem : IRecyclable
	{
		protected Vector3 m_scenePos;
		protected FNumCfg m_fnCfg;

		protected MFloatCon m_ui;
		protected MSpritesDrawer m_drawer;
		protected MUIBase m_floatUi;

		protected float m_fEndTime = 0;
		protected int m_curFrameIndex;
		protected FNumFrameCfg m_curFrameCfg;
		protected float m_lrFlag;
		protected bool m_scaleByDis;
		protected Vector2 m_offPos;
		protected bool m_isStopped;
		public FNumItem()
		{
			ResetData();
		}
		public virtual void ResetData()
		{
			m_scenePos = Vector3.zero;
			m_fnCfg = null;
			m_ui = null;

			m_drawer = null;
			m_floatUi = null;

			m_fEndTime = 0;
			m_curFrameIndex = -1;
			m_curFrameCfg = null;
			m_lrFlag = 1;
			m_scaleByDis = false;
			m_offPos = Vector2.zero;
			m_isStopped = false;
		}
		public virtual void GiveUp()
		{
			m_fnCfg = null;
			m_ui = null;
			m_curFrameCfg = null;
		}

		public virtual MFloatCon ui { get { return m_ui; } }
		public virtual MSpritesDrawer drawer { get { return m_drawer; } }
		public virtual MUIBase floatUi { get { return m_floatUi; } }
		public virtual FNumCfg fnCfg { get { return m_fnCfg; } }

        public virtual void SetData(FNumCfg cfg, MFloatCon ui)
        {
			m_fnCfg = cfg;
			m_ui = ui;
			if (m_ui == null)
			{
				m_drawer = null;
				m_floatUi = null;
				return;
			}
			m_drawer = m_ui.drawer;
			m_floatUi = m_ui.floatUi;
			if (m_fnCfg != null)
			{
				m_drawer.prefix = m_fnCfg.prefix;
			}
		}

		public virtual void Start(Vector3 scenePos, string content, bool scaleByDis)
		{
			m_scenePos = scenePos;
			// With contentIsChar the whole string is drawn as characters; otherwise it is split on
			// '|' into separate entries, so "1234|5" becomes two.
			if (m_fnCfg.contentIsChar)
				m_drawer.content = content;
			else
				m_drawer.contentArray = content.Split('|');

			m_scaleByDis = scaleByDis;
			m_lrFlag = 1;
			m_offPos = m_fnCfg.offPos;
			m_offPos.x *= m_lrFlag;
			// The end time starts at now and the frame index at -1, so the first update enters
			// frame 0 at once.
			m_fEndTime = IU.gameTime;
			m_curFrameIndex = -1;
			IU.gUpdateMgr.DoLateFrameLoop(1, OnUpdate);
		}


		public virtual void OnUpdate(TimerHandler timer, object paramList)
		{
			if (m_isStopped)
				return;
			// End times add up from the previous end rather than from the current time, so frames
			// do not drift. For example, with durations 0.2 and 0.3 starting at t, frame 0 runs
			// until t+0.2 and frame 1 until t+0.5. The next step makes the index 2, which reaches
			// a frameNum of 2 and stops the item.
			if (IU.gameTime >= m_fEndTime)
			{
				m_curFrameIndex++;
				if (m_curFrameIndex >= m_fnCfg.frameNum)
				{
					Stop();
					return;
				}
				m_curFrameCfg = m_fnCfg.GetFrame(m_curFrameIndex);

				m_fEndTime += m_curFrameCfg.duration;
				m_curFrameCfg.RefreshPros(this);
			}
			// The position is re-projected every update so the number stays over its world point
			// as the camera moves.
			ui.anchoredPosition = IU.screenMgr.ScreenPointToUIPos(Camera.main.WorldToScreenPoint(m_scenePos), ui.mParent) + m_offPos;
			if (m_scaleByDis)
				ui.scaleXYZ = FNumCtrl.instance.CalScaleByDistance(Vector3.Distance(Camera.main.transform.position, m_scenePos));
		}

		public virtual MFloatCon ResetUi()
        {
			ui.anchoredPosition = FNumCtrl.posOnStop;
			if (m_scaleByDis)
				ui.scaleXYZ = 1;

			m_floatUi.alpha = 1;
			m_floatUi.anchoredPosition = Vector2.one;
			m_floatUi.scaleXYZ = 1;
			
			
			return ui;
        }

		public virtual void Stop()
		{ 
			// The timer is cleared and the flag set first, so no further OnUpdate works on this
			// item before it is handed back to the controller for recycling.
			IU.gUpdateMgr.ClearLateTimer(OnUpdate);
			m_isStopped = true;
			FNumCtrl.instance.OnFnItemEnd(this);
		}
	}
}
