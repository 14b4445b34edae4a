/*
 * Tween manager with two factories that build a plain TweenObjData or a TweenObjIndData through
 * the generic base CreateTwObjData.
 */
using UI.UICtrl.Tween;
using UnityEngine;

public class UIGTweenMgr : TweenMgr
{
	public UIGTweenMgr()
	{
	}
    public virtual TweenObjData CreateTwObjData(object obj, EEaseType easeType = EEaseType.linear, object key = null)
    {
        return CreateTwObjData<TweenObjData>(obj, (UI.UICtrl.Tween.EEaseType)easeType, key);
    }

    public virtual TweenObjData CreateTwObjIndData(object obj, EEaseType easeType = EEaseType.linear, object key = null)
    {
        return CreateTwObjData<TweenObjIndData>(obj, (UI.UICtrl.Tween.EEaseType)easeType, key);
    }
}
