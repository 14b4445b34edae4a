using System;
using UnityEngine;

/// <summary>
/// One API for reading and writing: a reader fills the ref values from its stream, a writer
/// writes them. Implemented by BinarySerializerReader and BinarySerializerWriter.
/// </summary>
public interface ISerializer
{
    bool IsReader();
    bool HasError();
    Int64 Length();
    Int64 Position();

    void Serialize(ref char value);
    void Serialize(ref byte value);
    void Serialize(ref int iValue);
    void Serialize(ref uint iValue);
    void Serialize(ref bool bValue);
    void Serialize(ref float fValue);
    void Serialize(ref double dValue);
    void Serialize(ref Int64 value);
    void Serialize(ref UInt64 value);
    void Serialize(ref UInt16 value);
    void Serialize(ref Color32 clr);
    void Serialize(ref Vector2 pt);
    void Serialize(ref Vector2Int pt);
    void Serialize(ref Vector3 pt);
    void Serialize(ref Quaternion q);
    void Serialize(ref RectInt rcClient);
    void Serialize(ref Rect rcClient);
    void Serialize(ref Vector4 vec);
    void Serialize(ref Color clr);
    void SerializeEnum<T>(ref T value);
    void Serialize(byte[] buffer, int iIndex, int iLength);
    void Serialize(ref float[] fArrays);
    void Serialize(ref Vector2[] fArrays);
    void Serialize(ref Vector3[] fArrays);
    void Serialize(ref int[] iArrays);
    /// <summary>
    /// Goes through the string table that only a writer's Close writes.
    /// </summary>
    void Serialize(ref string str);
    void Serialize<T>(ref T[] lists, SerializerCallback<T> callback) where T : new();
    /// <summary>
    /// Zero-terminated UTF-8 text of at most 1024 bytes, inline in the stream.
    /// </summary>
    void SerializeUTF8String(ref string str);
    void Close();
}

/// <summary>
/// Called once per array element by ISerializer.Serialize(ref T[], SerializerCallback).
/// </summary>
public delegate void SerializerCallback<T>(ISerializer ser, T item);
