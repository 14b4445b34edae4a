/*
 * Notification data for an action switch: the current and new actions and the creature that owns
 * them.
 */
using Action.Base;
public class LogicNotifyData5 : LogicNotifyDataBase
{
    public IObjectAction nowAction;

    public IObjectAction newAction;

    public CreatureObject Owner;
}
