/*
 * Notification data holding a creature and its current action.
 */
using Action.Base;
using UnityEngine;


public class LogicNotifyData7 : LogicNotifyDataBase
{
    public CreatureObject Owner;

    public IObjectAction nowAction;
}
