/*
 * Notification data for a skill: its ID, owner and target creatures, and a target position.
 */
using UnityEngine;

public class LogicNotifyData4 : LogicNotifyDataBase
{
    public int SkillID;
    public CreatureObject Owner;
    public CreatureObject Target;
    public Vector3 vTargetPos;
}
