/*
 * Notification data carrying an array of renderers, held by reference.
 */
using UnityEngine;

public class LogicNotifyData6 : LogicNotifyDataBase
{
    public Renderer[] renderers;
}
