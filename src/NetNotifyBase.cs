/*
 * Routes network notifications for one group to one callback per pack type. AddNetCallBack
 * replaces any callback already stored for that pack type, and NotifyNetCallBack does nothing for
 * a pack type with none; the callback receives the caller's group type, not the stored one.
 */
using UnityEngine;
using System.Collections.Generic;

public class NetNotifyBase
{
    public delegate void NetNotifyCallBack(byte bGroupType, byte bPackType);

    byte m_bGroupType;
    Dictionary<byte, NetNotifyCallBack> m_NotifyDic = new Dictionary<byte, NetNotifyCallBack>();

    public NetNotifyBase(byte bGroupType) 
    {
        this.m_bGroupType = bGroupType;
    }

    public byte GetGroupType()
    {
        return m_bGroupType;
    }

    public void AddNetCallBack(byte bPackType, NetNotifyCallBack func)
    {
        m_NotifyDic[bPackType] = func;
    }

    public void RemoveNetCallBack(byte bPackType)
    {
        m_NotifyDic.Remove(bPackType);
    }

    public void NotifyNetCallBack(byte bGroupType, byte bPackType)
    {
        if (m_NotifyDic.ContainsKey(bPackType))
        {
            m_NotifyDic[bPackType](bGroupType, bPackType);
        }
    }
}
