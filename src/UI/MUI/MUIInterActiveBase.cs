/*
 * Keeps per-element event listeners and event helper components, and bubbles events up the parent
 * chain. AddEventListener creates or reuses the helper component that the controller names for an
 * event type, and keeps one listener per callback per type. DispatchEvent fills pooled event data,
 * runs the listeners for the type, and passes the data to the parent unless it is stopped or not
 * set to bubble; it then recycles the data. A removal made during a dispatch of the same type is
 * deferred through m_clearListners, so the running loop's list does not change.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UI.UGUI;
using UI.UICtrl;
using UI.UIRes;
using UI.UiCfg;
using UI.UiEvent;
namespace UI.MUI
{

	public class MUIInterActiveBase : MUIDynLoadBase
	{
		/// <summary>
		/// Listeners by event type; RemoveEventListener drops a type's entry once its list is
		/// empty.
		/// </summary>
		protected Dictionary<UI.UiEvent.UiEvtEnum,List<UiEvtListener>> uiEvtDic;
		/// <summary>
		/// Helper components by type, shared by every event type that maps to the same component
		/// type.
		/// </summary>
		protected Dictionary<System.Type,UiEvtCompBase> uiEvtCompDic;


		#region sound
		protected string m_soundID;
		public string soundID {
			get{ 
			return m_soundID; 
			}
			set{m_soundID=value;}
		}


		#endregion

		#region event 
		/// <summary>
		/// The event type whose listeners are running now; None when no dispatch is active.
		/// </summary>
		protected UiEvtEnum m_curEvtType = UI.UiEvent.UiEvtEnum.None;
		/// <summary>
		/// Listeners removed during a dispatch of their own type, recycled after that dispatch
		/// ends.
		/// </summary>
		protected List<UiEvtListener> m_clearListners =new List<UiEvtListener>();
		public virtual void AddEventListener(UI.UiEvent.UiEvtEnum evtType,UI.UiEvent.UiEvtCallBack func,object attachParam=null) {
			if (func ==null) return;
			System.Type evtCompType = IU.uiEvtCtrl.GetCompByEvt(evtType);
			if (evtCompType!=null) {
				if (uiEvtCompDic==null)
					uiEvtCompDic =new Dictionary<System.Type, UiEvtCompBase>();
				UiEvtCompBase evtComp=null;
				uiEvtCompDic.TryGetValue(evtCompType,out evtComp);
				if (evtComp==null) {
					evtComp= gameObject.GetComponent(evtCompType) as UiEvtCompBase ;
					if (evtComp==null) 
						evtComp=gameObject.AddComponent(evtCompType) as UiEvtCompBase ;
					uiEvtCompDic.Add(evtCompType,evtComp);
				}
				// Rebinds the component to this element on every add, reused ones included.
				evtComp.SetEUI(this);
			}
			if (uiEvtDic==null)
				uiEvtDic =new Dictionary<UI.UiEvent.UiEvtEnum,List<UiEvtListener>>();
			List<UiEvtListener>  evtListenList;
			uiEvtDic.TryGetValue(evtType,out evtListenList);
			if (evtListenList==null) {
				evtListenList =new List<UiEvtListener>();
				uiEvtDic.Add(evtType,evtListenList);
			}
			int evtListenerCount= evtListenList.Count;
			UiEvtListener evtListener,pendingEvtListener =null;
			for (int i = 0;i<evtListenerCount;i++) {
				evtListener =evtListenList[i];
				// A callback already registered for this type is reused, so adding it again only
				// updates attachParam and clears a pending disposal.
				if (evtListener!=null && evtListener.func ==func) { 
					pendingEvtListener =evtListener;
					break;
				}
			}
			if (pendingEvtListener==null) {
				// New listeners come from the controller's pool.
				pendingEvtListener= IU.uiEvtCtrl.GetEvtListener();
				pendingEvtListener.func =func;
				evtListenList.Add(pendingEvtListener);
			}
			pendingEvtListener.attachParam =attachParam;
			pendingEvtListener.isDisposed =false;
		}
		public virtual void RemoveEventListener(UI.UiEvent.UiEvtEnum evtType,UI.UiEvent.UiEvtCallBack func) {
			if (uiEvtDic==null || func ==null) return;
			List<UiEvtListener>   evtListenList;
			uiEvtDic.TryGetValue(evtType,out evtListenList);
			if (evtListenList==null) 
				return;
			int evtListenerCount= evtListenList.Count;
			UiEvtListener pendingEvtListener =null;
			for (int i = 0;i<evtListenerCount;i++) {
				pendingEvtListener =evtListenList[i];
				if (pendingEvtListener==null ||pendingEvtListener.func !=func) { 
					continue;
				}
				// Marked disposed at once, so the running loop skips it even before it is removed.
				pendingEvtListener.isDisposed=true;
				// Removing from the list that TriggerEvtListeners is iterating for this type would
				// shift its indices, so the removal waits.
				if (m_curEvtType==evtType)
					m_clearListners.Add(pendingEvtListener);
				else {
				   evtListenList.Remove(pendingEvtListener);
					IU.uiEvtCtrl.RecycleListener(pendingEvtListener);
				}
				// Only the first match is handled, since AddEventListener keeps callbacks unique
				// per type.
				break;
			}
			// A list still holding a deferred listener is kept so it can be cleaned later.
			if (evtListenList.Count<=0) 
				uiEvtDic.Remove(evtType);
		}
		public T GetEvtData<T>() where T :UiEvtDataBase ,new() {
			return IU.uiEvtCtrl.GetEventData<T>(); 
		}
		public virtual void DispatchEvent(UI.UiEvent.UiEvtEnum evtType,BaseEventData evtData) {
			UiEvtDataBase evtReceiveData = GetEvtData<UiEvtDataBase>();
			evtReceiveData.evtType =evtType;
			evtReceiveData.evtData=evtData;
			DispatchEvent(evtReceiveData);
		}
		public virtual void DispatchEvent(UI.UiEvent.UiEvtEnum evtType,object obj=null,bool toParent=true) {
			UiEvtDataBase evtReceiveData = GetEvtData<UiEvtDataBase>();
			evtReceiveData.evtType =evtType;
			evtReceiveData.evtObj=obj;
			evtReceiveData.dispatchToParent=toParent;
			DispatchEvent(evtReceiveData);
		}
		/// <summary>
		/// The data is recycled only after the whole bubble, parents included, is done.
		/// </summary>
		public virtual void DispatchEvent(UI.UiEvent.UiEvtDataBase uiEvtData) {
			DoDispatchEvent(uiEvtData);
			IU.uiEvtCtrl.RecycleEventtData(uiEvtData);
		}
		protected virtual void DoDispatchEvent(UI.UiEvent.UiEvtDataBase uiEvtData) {
			if (uiEvtData==null) 
				return;
			// sourceEvtUI keeps the element where the event started, while evtUI changes to each
			// element as the event bubbles.
			if (uiEvtData.sourceEvtUI==null)
				uiEvtData.sourceEvtUI=this;
			uiEvtData.evtUI =this;
			TriggerEvtListeners(uiEvtData);
			if (!uiEvtData.isStoped&&uiEvtData.dispatchToParent) {
				MUIInterActiveBase parentUI = mParent as MUIInterActiveBase;
				if (parentUI!=null)
					parentUI.DoDispatchEvent(uiEvtData);
			}
		}
		protected virtual void TriggerEvtListeners(UI.UiEvent.UiEvtDataBase uiEvtData) {
			if (uiEvtData==null || uiEvtDic==null) return;
			List<UiEvtListener>   evtListenList;
			uiEvtDic.TryGetValue(uiEvtData.evtType,out evtListenList);
			if (evtListenList==null ||evtListenList.Count<=0) return;
			// Saves the enclosing type so a nested dispatch of another type restores it afterward.
			UiEvtEnum prevEvtType = m_curEvtType;
			m_curEvtType= uiEvtData.evtType;
			// The count is taken before the loop, so listeners added by a callback first run on
			// the next dispatch.
			int evtListenerCount= evtListenList.Count;
			UiEvtListener pendingEvtListener =null;
			for (int i = 0;i<evtListenerCount;i++) {
				pendingEvtListener =evtListenList[i];
				if (pendingEvtListener!=null && !pendingEvtListener.isDisposed &&pendingEvtListener.func !=null ) { 
					pendingEvtListener.func(uiEvtData,pendingEvtListener.attachParam);
				}
				// A stop also ends bubbling in DoDispatchEvent.
				if (uiEvtData.isStoped) {
					break;
				}
			}
			evtListenerCount =m_clearListners.Count;
			// Deferred removals are flushed only when this dispatch is the outermost one of its
			// type. A nested dispatch of the same type leaves them for the outer one.
			if (evtListenerCount>0 && prevEvtType!=uiEvtData.evtType) {
				for (int i = 0;i<evtListenerCount;i++) {
					pendingEvtListener =m_clearListners[i];
					if (pendingEvtListener!=null && pendingEvtListener.isDisposed ) {
					    evtListenList.Remove(pendingEvtListener);
						IU.uiEvtCtrl.RecycleListener(pendingEvtListener);
					}
				}
				m_clearListners.Clear();
			}
			// Restores the type of an enclosing dispatch, if any.
			m_curEvtType = prevEvtType;
		}

		/// <summary>
		/// Returns only a component registered by AddEventListener; one present on the object but
		/// never registered gives null.
		/// </summary>
		protected virtual T GetEvtComp<T>() where T : UiEvtCompBase {
			if (uiEvtCompDic==null)
				return null;
			UiEvtCompBase  evtComp=null;
			uiEvtCompDic.TryGetValue(typeof(T),out evtComp);
			if (evtComp!=null)
				return evtComp as T;
			return null;
		}
		public virtual DragEvtComp dragComp {
			get{
				return GetEvtComp<DragEvtComp>();
			}
		}
		public virtual LongPressEvtComp longPressComp {
			get{
				return GetEvtComp<LongPressEvtComp>();
			}
		}

		#endregion

		#region recycle
		/// <summary>
		/// The tables are only cleared: listeners are not returned to the pool here, and helper
		/// components are not removed.
		/// </summary>
		public override void Release() {
			base.Release();
			if (uiEvtDic!=null)
				uiEvtDic.Clear();
			if (uiEvtCompDic!=null)
				uiEvtCompDic.Clear();
			m_soundID=null;
		}

		#endregion

	}
}
