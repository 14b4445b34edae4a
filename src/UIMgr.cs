/*
 * Singleton front end for common UI tasks: Init links input-field clicks to the platform
 * communicator and sends UI logging to LogSystem, and the other methods wrap config parsing,
 * prefab cloning, focus checks and layer lookups.
 */
using UI;
using UI.MUI;
using UI.UILog;
using UI.UiEvent;
using UnityEngine;
using UnityEngine.EventSystems;

//此管理器将搁置放在init中，多处需要使用ui时，需要记录一份此静态管理器的引用
public class UIMgr : CoreSingleton<UIMgr> 
{
	public UIMgr()
	{
	}

    public void Init()
    {
        // These are static hooks, so Init must run before input fields are clicked or UI code
        // logs.
        MInputField.OnInputFieldClickFunc = Platform.MobileCommunicator.Instance.OnInputFieldClieck;
        UILog.LogFunc = LogSystem.Instance.Log;
    }

    /// <summary>
    /// 解析了,不算资源消耗
    /// </summary>
    public virtual void ParseUiCfg()
    {
        GIU.cfgMgr.ParseUiCfg();
    }

    public virtual MUIBase CLoneUI(GameObject go, Transform parent, string cloneChildName = null)
    {
        GameObject clone = GIU.uiUtil.CLone(go, parent, cloneChildName);
        if (clone != null)
        {
            return clone.GetComponent<MUIBase>();
        }
        return null;
    }

    /// <summary>
    /// 获取被选中的UI，如果没有返回null
    /// for input field
    /// </summary>
    /// <returns></returns>
    public virtual MUIBase GetCurFocuseMUI()
    {
        if (EventSystem.current.currentSelectedGameObject)
        {
            return EventSystem.current.currentSelectedGameObject.GetComponent<MUIBase>();
        }
        return null;
    }

    /// <summary>
    /// 是否有正在编辑的input
    /// </summary>
    /// <returns></returns>
    public virtual bool IsFocuseInput()
    {
        // False when nothing is selected, because null is never an MInputField.
        return GetCurFocuseMUI() is MInputField;
    }

	//函数mask用于其他物体初始化时做对应的,不要在写util
	public virtual int NameToLayer(string layerName)
	{
		return LayerMask.NameToLayer(layerName);
	}

	public virtual int NameToLayerMask(string layerName)
	{
		// Example: layer index 5 gives 1 << 5 = 32, the bit that Unity layer masks use.
		return 1 << LayerMask.NameToLayer(layerName);
	}
}
