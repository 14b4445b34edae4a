/*
 * Notification data with an animation object, its previous and current animation names, and the
 * previous wrap mode.
 */
using UnityEngine;

public class LogicNotifyData1 : LogicNotifyDataBase
{
    public AnimationObject animObj;

    public string preAnimName;

    public string nowAnimName;

    public WrapMode preWrapMode;
}
