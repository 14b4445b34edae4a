/*
 * Keeps a container fitted to the screen manager's full-screen offsets and registers it with the
 * manager while it lives. Awake starts listening when the static AutoStartListen is true.
 * StartListen applies the current offsets before registering, and Release unregisters the
 * container.
 */
using UI.UIGUpdate;
using UnityEngine;
using UnityEngine.UI;
namespace UI.MUI
{
    public class MFSCon : MUIInterActiveBase
    {
        public static bool AutoStartListen = true;
        public MFSCon()
        {
            m_uiType = (int)UiTypeEnmu.fscon;
        }
        protected override void Awake()
        {
            base.Awake();
            if (AutoStartListen)
                StartListen();
        }
        public virtual void StartListen()
        {
            RefreshFsSize();
            IU.screenMgr.AddFsUI(this);
        }
        public virtual void StopListen()
        {
            IU.screenMgr.RemoveFsUI(this);
        }
        public virtual void RefreshFsSize()
        {
            offsetMin = IU.screenMgr.fsOffMin;
            offsetMax = IU.screenMgr.fsOffMax;
        }
        public override void Release()
        {
            StopListen();
            base.Release();
        }
    }
}
