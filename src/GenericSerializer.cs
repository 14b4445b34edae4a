/*
 * Writes a boxed value to an ISerializer by looking up a handler for its exact runtime type in a
 * table that the private constructor fills once. The single instance is created the first time
 * Instance is read. SerializerObject finds the handler, and the handler converts the value to the
 * type sent on the wire, then calls the matching Serialize or SerializeUTF8String method. A null
 * argument or an unlisted type is skipped with no error.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


/// <summary>
/// Wraps a string so it can travel as a boxed value; the table routes it, like a plain string,
/// through SerializeUTF8String.
/// </summary>
public class NetUTF8String
{
    public string data = string.Empty;
    public NetUTF8String(string str)
    {
        // The argument replaces the empty default, so passing null leaves data null.
        this.data = str;
    }
}




/// <summary>
/// 泛型序列化对象
/// </summary>
public class GenericSerializer
{
    #region 变量属性


    /// <summary>
    /// Each handler converts the boxed value to the type written on the wire and serializes it.
    /// </summary>
    private delegate void SetValueMethod(ISerializer ser, object value);

    /// <summary>
    /// Set on the first read of Instance; nothing here clears it afterwards.
    /// </summary>
    private static GenericSerializer s_Instance = null;
    //私有赋值函数表
    private Dictionary<Type, SetValueMethod> m_Dic = new Dictionary<Type, SetValueMethod>();

    /// <summary>
    /// 单例
    /// </summary>
    public static GenericSerializer Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new GenericSerializer();
            }
            return s_Instance;
        }
    }

    #endregion

    /// <summary>
    /// 构造函数
    /// </summary> 
    private GenericSerializer()
    {
        m_Dic[typeof(bool)] = new SetValueMethod(SetBoolValue);
        m_Dic[typeof(byte)] = new SetValueMethod(SetByteValue);
        // short and long go through the unsigned writers, which keep the bit pattern
        // of negative values.
        m_Dic[typeof(short)] = new SetValueMethod(SetUShortValue);
        m_Dic[typeof(ushort)] = new SetValueMethod(SetUShortValue);
        m_Dic[typeof(int)] = new SetValueMethod(SetIntValue);
        // uint is written as int; Convert.ToInt32 throws for values above int.MaxValue.
        m_Dic[typeof(uint)] = new SetValueMethod(SetIntValue);
        m_Dic[typeof(ulong)] = new SetValueMethod(SetULongValue);
        m_Dic[typeof(long)] = new SetValueMethod(SetULongValue);
        m_Dic[typeof(float)] = new SetValueMethod(SetFloatValue);
        m_Dic[typeof(double)] = new SetValueMethod(SetDoubleValue);
        m_Dic[typeof(string)] = new SetValueMethod(SetStringValue);
        m_Dic[typeof(NetUTF8String)] = new SetValueMethod(SetUTF8StringValue);
        m_Dic[typeof(NetCharArrayString)] = new SetValueMethod(SetNetCharArrayStringValue);
    }

    /// <summary>
    /// 序列化对象
    /// </summary>
    /// <param name="value"></param> 
    public void SerializerObject(ISerializer ser, object value)
    {
        // A null serializer or value writes nothing and raises no error, so a null in
        // SendNetMessage's value list simply drops out.
        if(ser == null || value == null)            
        {
            return;
        } 

        // The lookup uses the exact runtime type, so enums and subclasses of the listed classes
        // find no entry and nothing is written for them.
        if(!m_Dic.ContainsKey(value.GetType()))
        {
            return ;
        }

        m_Dic[value.GetType()](ser, value);
    }

    #region 序列化值


    private void SetFloatValue(ISerializer ser, object value)
    {
        float fValue = Convert.ToSingle(value);
        ser.Serialize(ref fValue);
    }
    private void SetDoubleValue(ISerializer ser, object value)
    {
        double fValue = Convert.ToDouble(value);
        ser.Serialize(ref fValue);
    }
    private void SetByteValue(ISerializer ser, object value)
    {
        byte bValue = Convert.ToByte(value); 
        ser.Serialize(ref bValue);
    }
    private void SetUShortValue(ISerializer ser, object value)
    {
        // A short of -1 becomes 65535, the same 0xFFFF bits; a ushort goes through
        // Convert.ToUInt16 unchanged.
        ushort sValue = value is short ? unchecked((ushort)(short)value) : Convert.ToUInt16(value);
        ser.Serialize(ref sValue);

    }
    private void SetIntValue(ISerializer ser, object value)
    {
        int iValue = Convert.ToInt32(value);
        ser.Serialize(ref iValue);
    }
    private void SetULongValue(ISerializer ser, object value)
    {
        // A long of -1 becomes 18446744073709551615 with all 64 bits set; a ulong goes through
        // Convert.ToUInt64 unchanged.
        ulong lValue = value is long ? unchecked((ulong)(long)value) : Convert.ToUInt64(value);
        ser.Serialize(ref lValue);
    }
    private void SetBoolValue(ISerializer ser, object value)
    {
        bool bValue = Convert.ToBoolean(value);
        ser.Serialize(ref bValue);
    }
    private void SetStringValue(ISerializer ser, object value)
    {
        // Only a string reaches this handler, so Convert.ToString returns that same string.
        string sValue = Convert.ToString(value);
        ser.SerializeUTF8String(ref sValue);
    }

    private void SetUTF8StringValue(ISerializer ser, object value)
    {
        // Null data is passed straight to the serializer without a check.
        NetUTF8String obj = value as NetUTF8String;
        ser.SerializeUTF8String(ref obj.data);
    }

    private void SetNetCharArrayStringValue(ISerializer ser, object value)
    {
        NetCharArrayString obj = value as NetCharArrayString;
        NetBaseUtils.WriteCharArray(ser, obj.data, obj.length);
    }



    #endregion

}
