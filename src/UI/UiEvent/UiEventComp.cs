/*
 * Maps UiEvtEnum values to the component type that raises them, and pools event data objects and
 * listeners for reuse. GetCompByEvt indexes uiEvtTypes by the enum's integer value. The Get and
 * Recycle pairs hand objects out of the two pools and take them back.
 */
using System;

namespace UI.UiEvent {
	public class UiEventCtrl {


		/// <summary>
		/// Indexed by (int)UiEvtEnum: 1–5 give CommonEvtComp, 12–14 give DragEvtComp, 17 gives
		/// LongPressEvtComp and 18–19 give FocusedEvtComp. The other indices are null, and values
		/// of 20 or more throw IndexOutOfRangeException.
		/// </summary>
		public static Type[] uiEvtTypes = new Type[] {null,
			typeof (CommonEvtComp),
			typeof (CommonEvtComp),
			typeof (CommonEvtComp),
			typeof (CommonEvtComp),
			typeof (CommonEvtComp),
			null,
			null,
			null,
			null,
			null,
			null,
			typeof (DragEvtComp),
			typeof (DragEvtComp),
			typeof (DragEvtComp),
			null,
			null,
			typeof (LongPressEvtComp),
			typeof (FocusedEvtComp),
			typeof (FocusedEvtComp),};

		protected UI.UICtrl.ObjPool.ObjTypePool<UiEvtDataBase> s_evtDataPool = new UI.UICtrl.ObjPool.ObjTypePool<UiEvtDataBase>(128);
		protected UI.UICtrl.ObjPool.ObjPool<UiEvtListener> s_evtListenerPool = new UI.UICtrl.ObjPool.ObjPool<UiEvtListener>(128);

		public UiEventCtrl() { }
		public virtual Type GetCompByEvt(UiEvtEnum evtType) {
			return uiEvtTypes[(int)evtType];
		}

		public virtual T GetEventData<T>() where T : UiEvtDataBase, new() {
			return s_evtDataPool.GetObj<T>();
		}

		public virtual void RecycleEventtData(UiEvtDataBase data) {
			s_evtDataPool.RecycleObj(data);
		}

		public virtual UiEvtListener GetEvtListener()
		{
			return s_evtListenerPool.GetObj();
		}
		
		public virtual void RecycleListener(UiEvtListener listener)
		{
			s_evtListenerPool.RecycleObj(listener);
		}
	}

}

namespace UI.UiEvent {
	public class UiEvtListener:UICtrl.ObjPool.IRecyclable {
		public UiEvtCallBack func;
		public object attachParam;
		public bool isDisposed = false;
		public UiEvtListener() {
			ResetData();
		}

		public virtual void ResetData() {
			func = null;
			attachParam = null;
			isDisposed = false;
		}

		/// <summary>
		/// Unlike ResetData, this leaves isDisposed unchanged.
		/// </summary>
		public virtual void GiveUp() {
			func = null;
			attachParam = null;
		}
	}

}
