/*
 * Notification data holding an animation object and the name of the animation to play.
 */
using UnityEngine;

public class LogicNotifyData2 : LogicNotifyDataBase
{
    public AnimationObject animObj;

    public string playAnimName;
}
