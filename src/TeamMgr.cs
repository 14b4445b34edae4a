/*
 * Keeps up to five team members, each a hero ID and a 2D position. ClearTeamMemberPos resets the
 * count, AddTeamMemberPos appends an entry, and the index lookups accept only indices below the
 * current count.
 */
using System;

public class TeamMgr : CoreSingleton<TeamMgr>
{
    public struct TeamMemberInfo
    {
        public UInt64 heroID;
        public UnityEngine.Vector2 pos;
    };

    public static int s_teamMemberMaxNum = 5;

    protected int m_memberNum = 0;

    /// <summary>
    /// The array length is fixed when the instance is built.
    /// </summary>
    protected TeamMemberInfo[] m_memberInfos = new TeamMemberInfo[s_teamMemberMaxNum];

    public TeamMgr()
    {
    }

    public virtual void requestTeamMemberPos()
    {
    }

    public virtual int memberNum
    {
        get { return m_memberNum; }
    }

    public virtual void ClearTeamMemberPos()
    {
        // Only the count is reset; old entries stay in the array but cannot be reached by the
        // lookups.
        this.m_memberNum = 0;
    }

    public virtual void AddTeamMemberPos(UInt64 heroId, float posX, float posY)
    {
        // Once five members are stored, further adds are ignored.
        if (this.m_memberNum >= TeamMgr.s_teamMemberMaxNum)
        {
            return;
        }

        this.m_memberInfos[this.m_memberNum].heroID = heroId;
        // An array element of struct type is a variable, so Set updates the stored position in
        // place.
        this.m_memberInfos[this.m_memberNum].pos.Set(posX, posY);
        this.m_memberNum++;
    }

    public virtual bool IsLocalPlayer(int index)
    {
        if (index < 0 || index >= this.m_memberNum)
        {
            return false;
        }

        // Compares the hero ID with the local player's unique ID; an out-of-range index returns
        // false.
        return this.m_memberInfos[index].heroID == PlayerObject.LocalPlayer.UniquelyID;
    }

    public virtual UnityEngine.Vector2 GetTeamMemberPos(int index)
    {
        if (index < 0 || index >= this.m_memberNum)
        {
            return UnityEngine.Vector2.zero;
        }

        return this.m_memberInfos[index].pos;
    }
}
