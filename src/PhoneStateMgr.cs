/*
 * Polls charging status, battery percentage, LAN reachability and Wi‑Fi level on a repeating
 * CustomTimer that Init sets up. Whenever a new sample differs from the last one sent, it sends a
 * PhoneStateChange message. PhoneState is the value-type sample and compares field by field. The
 * manager keeps the last-sent sample and the latest one, and GetCurPhoneState returns the latest
 * as a copy.
 */
using System;
using UnityEngine;

/// <summary>
/// 手机状态结构（电量、信号、电池状态）
/// </summary>
public struct PhoneState
{
    public bool isCharging;
    public int batteryLevel;
    public bool isWifi;
    public int wifiSignalLevel;

    public static bool operator !=(PhoneState a, PhoneState b)
    {
        return !(a.isCharging == b.isCharging && a.batteryLevel == b.batteryLevel && a.isWifi == b.isWifi && a.wifiSignalLevel == b.wifiSignalLevel);
    }

    public static bool operator ==(PhoneState a, PhoneState b)
    {
        return a.isCharging == b.isCharging && a.batteryLevel == b.batteryLevel && a.isWifi == b.isWifi && a.wifiSignalLevel == b.wifiSignalLevel;
    }

    public override bool Equals(object obj)
    {
        if (obj is PhoneState)
        {
            PhoneState ps = (PhoneState)obj;
            return isCharging == ps.isCharging && batteryLevel == ps.batteryLevel && isWifi == ps.isWifi && wifiSignalLevel == ps.wifiSignalLevel;
        }
        return false;
    }

    public override int GetHashCode()
    {
        // Mixes the same four fields that == compares, using multiplier 31; e.g. charging, 80,
        // Wi‑Fi, level 3 goes 1 → 111 → 3442 → 106705.
        int hash = isCharging ? 1 : 0;
        hash = hash * 31 + batteryLevel;
        hash = hash * 31 + (isWifi ? 1 : 0);
        hash = hash * 31 + wifiSignalLevel;
        return hash;
    }

    public override string ToString()
    {
        return String.Format("充电状态:{0},当前电量:{1},是否WIFI:{2},WIFI信号:{3}",isCharging,batteryLevel,isWifi,wifiSignalLevel);
    }
}

public class PhoneStateMgr : CoreSingleton<PhoneStateMgr>
{
    private PhoneState m_preState;
    private PhoneState m_curState;
    private float m_updateInterval = 1;

    /// <summary>
    /// 开始初始化
    /// </summary>
    public void Init()
    {
        CustomTimerController.Instance.AddListener(DoUpdate, null, m_updateInterval);
        m_preState = new PhoneState();
        m_curState = new PhoneState();
    }

    private void DoUpdate(CustomTimer timer, object paramList)
    {
        m_curState.isCharging = SystemInfo.batteryStatus == BatteryStatus.Charging;
        // Truncates the 0–1 reading to a whole percent, so 0.575 becomes 57.
        m_curState.batteryLevel = (int)(SystemInfo.batteryLevel * 100);
        m_curState.isWifi = Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork;
        m_curState.wifiSignalLevel = (Platform.MobileCommunicator.Instance.GetWifiLevel());
        // m_preState starts all default, so the first non-default reading is sent on the first
        // tick; assigning it copies the struct, so later writes to m_curState leave this baseline
        // alone.
        if (m_preState != m_curState)
        {
            m_preState = m_curState;
            LogicalMessageNotify.Instance.Notify(ELogicalMessageType.PhoneStateChange, m_curState);
        }
    }

    /// <summary>
    /// 获取当前手机状态
    /// </summary>
    /// <returns></returns>
    public PhoneState GetCurPhoneState()
    {
        return m_curState;
    }
}
