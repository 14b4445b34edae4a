/*
 * Routes network traffic between NetSystem and game code. Init gives NetSystem two callbacks. One
 * passes each connection-state change to every listener added through RegisterStateEvent. The
 * other reads a packet's leading group byte and calls the one handler registered for that group.
 * Received fields are read through the static Read methods on NetPacketMessage.Receive.Serializer,
 * and sending is BeginSend, a run of Write calls on NetPacketMessage.Send.Serializer, then
 * EndSend, a sequence that SendNetMessage wraps.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using NetFrameWork;

/// <summary>
/// Fixed-length text: written as len bytes padded with zeros.
/// </summary>
public class NetCharArrayString
{
    public string data = string.Empty;
    public int length = 0;
    public NetCharArrayString(string str, int len)
    {
        this.data = str;
        this.length = len;
    }
}

class NetInterface
{
    /// <summary>
    /// Created on the first read of Instance; the constructor is private, so this is the only
    /// instance.
    /// </summary>
    static NetInterface s_Instance = null;
    Dictionary<byte, ReceiveMessageCallBack> m_MsgDic = null;
    /// <summary>
    /// Listeners are called in the order they were added; a delegate added twice is called twice,
    /// and each UnregisterStateEvent removes one copy.
    /// </summary>
    List<NetFrameWork.NetStateEvent> m_States = null;
    private NetInterface()
    {
        m_MsgDic = new Dictionary<byte,ReceiveMessageCallBack>();
        m_States = new List<NetFrameWork.NetStateEvent>();
    }

    public static NetInterface Instance
    {
        get { if (s_Instance == null) { s_Instance = new NetInterface(); } return s_Instance; }
    }

    public void Init()
    {
        // The two dispatch methods below are private and reached only through these delegates, so
        // registered handlers and listeners get nothing until Init runs.
        NetSystem.Instance.SetReceiveData(NotifyNetMessage);
        NetSystem.Instance.SetNetStateEvent(OnNetStateEvent);
    }

    public void RegisterStateEvent(NetFrameWork.NetStateEvent func)
    {
        m_States.Add(func);
    }

    public void UnregisterStateEvent(NetFrameWork.NetStateEvent func)
    {
        m_States.Remove(func);
    }

    void OnNetStateEvent(NetFrameWork.ENetConnectState state)
    {
        // Count is read again on each pass, so a listener added during the loop is also called
        // this time.
        for (int i = 0; i < m_States.Count; i++)
        {
            m_States[i](state);
        }
    }

    public void RegisterNetMessage(byte PackGroup, ReceiveMessageCallBack callBack)
    {
        // Only one handler per group; registering again replaces the previous one.
        m_MsgDic[PackGroup] = callBack;
    }

    public void UnregisterNetMessage(byte PackGroup)
    {
        if (!m_MsgDic.ContainsKey(PackGroup))
        {
            return;
        }
        m_MsgDic.Remove(PackGroup);
    }

    /// <summary>
    /// The first byte of each packet is the group. Handlers get only the group and read the rest of
    /// the packet themselves through the static Read methods. Packets for groups with no handler
    /// are dropped.
    /// </summary>
    void NotifyNetMessage(ISerializer sr)
    {
        byte PackGroup = 0;
        // This read moves sr past the group byte, so whatever reads sr next starts at the second
        // byte.
        sr.Serialize(ref PackGroup);
        if (!m_MsgDic.ContainsKey(PackGroup))
        {
            return;
        }

        m_MsgDic[PackGroup](PackGroup);
    }

    public static bool ReadBool()
    {
        bool value = false;
        // Each Read method takes the next value from the current receive packet, so calls must
        // follow the order in which the fields were written.
        NetPacketMessage.Receive.Serializer.Serialize(ref value);
        return value;
    }

    /// <summary>
    /// Reads one byte and reinterprets it as signed, so 0xFF becomes -1.
    /// </summary>
    public static SByte ReadByte()
    {
        return (sbyte)ReadUByte();
    }

    public static Byte ReadUByte()
    {
        byte value = 0;
        NetPacketMessage.Receive.Serializer.Serialize(ref value);
        return value;
    }

    public static Int16 ReadShort()
    {
        return (Int16)ReadUShort();
    }

    public static UInt16 ReadUShort()
    {
        UInt16 value = 0;
        NetPacketMessage.Receive.Serializer.Serialize(ref value);
        return value;
    }

    public static Int32 ReadInt()
    {
        Int32 value = 0;
        NetPacketMessage.Receive.Serializer.Serialize(ref value);
        return value;
    }

    public static UInt32 ReadUInt()
    {
        UInt32 value = 0;
        NetPacketMessage.Receive.Serializer.Serialize(ref value);
        return value;
    }

    /// <summary>
    /// Reads 8 bytes and reinterprets them as signed; bits are not changed.
    /// </summary>
    public static Int64 ReadLong()
    {
        return (Int64)ReadULong();
    }

    public static UInt64 ReadULong()
    {
        UInt64 value = 0;
        NetPacketMessage.Receive.Serializer.Serialize(ref value);
        return value;
    }

    public static float ReadFloat()
    {
        float value = 0f;
        NetPacketMessage.Receive.Serializer.Serialize(ref value);
        return value;
    }

    public static double ReadDouble()
    {
        double value = 0f;
        NetPacketMessage.Receive.Serializer.Serialize(ref value);
        return value;
    }

    public static string ReadCharArray(int len)
    {
        return NetBaseUtils.ReadCharArray(NetPacketMessage.Receive.Serializer, len);
    }

    public static string ReadString()
    {
        string value = string.Empty;
        NetPacketMessage.Receive.Serializer.SerializeUTF8String(ref value);
        return value;
    }

    public static long GetLength()
    {
        // Together with GetPosion, this reports the receive serializer's Length() and Position(),
        // so a handler can compare them before reading further.
        return NetPacketMessage.Receive.Serializer.Length();
    }

    public static long GetPosion()
    {
        return NetPacketMessage.Receive.Serializer.Position();
    }

    /// <summary>
    /// Order on the wire: group byte, sub-message byte, then each value in order, written by its
    /// runtime type. Unsupported types are skipped. Nothing is sent without a send packet.
    /// </summary>
    public static void SendNetMessage(byte PackGroup, byte SubMsg, params object[] values)
    {
        // begin message
        if ( !BeginSend() )
        {
            // With no send packet, neither the values nor EndSend are touched.
            return;
        }

        // write msg
        WriteData(PackGroup);
        // PackGroup and SubMsg are boxed as byte, so each one goes through the one-byte writer.
        WriteData(SubMsg);

        // write varables
        if (values != null)
        {
            // Each value is written by its runtime type: in SendNetMessage(3, 1, 5, "a") the 5 is
            // a boxed int and takes the int writer, and "a" goes through SerializeUTF8String.
            for (int i = 0; i < values.Length; i++)
            {
                WriteData(values[i]);
            }
        }

        // end send
        EndSend();
    }

    public static bool BeginSend()
    {
        // Returns false without starting anything; the Write methods and EndSend use Send
        // directly, so they belong after a BeginSend that returned true.
        if (NetPacketMessage.Send == null)
        {
            return false;
        }
        
        NetPacketMessage.Send.BeginSend();

        return true;
    }

    public static void EndSend()
    {
        NetPacketMessage.Send.EndSend();
    }

    public static void WriteData(object value)
    {
        // Unlike the typed Write methods, this picks the width from the runtime type, so
        // WriteData(5) writes an int while WriteData((byte)5) writes one byte.
        GenericSerializer.Instance.SerializerObject(NetPacketMessage.Send.Serializer, value);
    }

    public static void WriteByte(sbyte value)
    {
        // Keeps the bit pattern, so -1 is sent as 255.
        WriteUByte((byte)value);
    }

    public static void WriteUByte(byte value)
    {
        NetPacketMessage.Send.Serializer.Serialize(ref value);
    }

    public static void WriteBytes(byte[] value, int index, int length)
    {
        NetPacketMessage.Send.Serializer.Serialize(value, index, length);
    }
    public static void WriteBool(bool value)
    {
        NetPacketMessage.Send.Serializer.Serialize(ref value);
    }

    public static void WriteUShort(ushort value)
    {
        NetPacketMessage.Send.Serializer.Serialize(ref value);
    }
    public static void WriteInt(int value)
    {
        NetPacketMessage.Send.Serializer.Serialize(ref value);
    }

    public static void WriteUInt(uint value)
    {
        NetPacketMessage.Send.Serializer.Serialize(ref value);
    }

    public static void WriteULong(ulong value)
    {
        NetPacketMessage.Send.Serializer.Serialize(ref value);
    }
    public static void WriteLong(long value)
    {
        // -1 is sent as 18446744073709551615, the same bits, which ReadLong turns back into -1.
        WriteULong((ulong)value);
    }

    public static void WriteLoginAccount(string strAccount)
    {
        ulong value = 0;
        // Text that does not parse as a number is sent as 0.
        ulong.TryParse(strAccount, out value);
        // A negative number or one above ulong.MaxValue also ends as 0, since TryParse sets the
        // out value to 0 whenever it fails.
        NetPacketMessage.Send.Serializer.Serialize(ref value);
    }
    /// <summary>
    /// Returns the number, not the text that was sent, so an account typed as 007 comes back as 7.
    /// </summary>
    public static ulong ReadLoginAccount()
    {
        ulong value = 0;
        NetPacketMessage.Receive.Serializer.Serialize(ref value);
        return value;
    }

    public static void WriteCharArray(string str, int len)
    {
        NetBaseUtils.WriteCharArray(NetPacketMessage.Send.Serializer, str, len);
    }

    public static void WriteString(string str)
    {
        NetPacketMessage.Send.Serializer.SerializeUTF8String(ref str);
    }
    public static void WriteFloat(float value)
    {
        NetPacketMessage.Send.Serializer.Serialize(ref value);
    }
    public static void WriteDouble(double value)
    {
        NetPacketMessage.Send.Serializer.Serialize(ref value);
    }
}
