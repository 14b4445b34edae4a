/*
 * Notification data for an animation change: previous and current names, wrap mode, whether to
 * clear the previous animation, fade time and queue mode.
 */
using UnityEngine;


public class LogicNotifyData3 : LogicNotifyDataBase
{
    public AnimationObject animObj;

    public string preAnimName;

    public string nowAnimName;

    public WrapMode wrapMode;

    public bool bClearPreAnim;

    public float fFadeTime;

    public QueueMode queueMode;
}
