/*
 * Reads and writes a binary stream through one ISerializer surface, so a single Serialize routine
 * can drive either direction as long as both sides call the overloads in the same order. Plain
 * values, Unity structs and length-prefixed arrays go straight to the stream. Strings go into one
 * pooled text block, and the stream holds only an index and a length into it. The writer reserves
 * a 32-bit slot at its start position, appends the pool on Close and patches the slot with the
 * pool's offset. The reader reads that slot in its constructor, loads the pool, then returns to
 * the data.
 */
using System.Text;
using System.IO;
using System;
using UnityEngine;
public class BinarySerializerReader : ISerializer
{
    /// <summary>
    /// Upper bound on bytes read for one zero-terminated UTF-8 string; SerializeUTF8String
    /// allocates its buffers at this size on first use.
    /// </summary>
    public const int c_iStringLength = 1024;
    public bool IsReader()
    {
        return true;
    }

    public bool HasError()
    {
        return m_iErrorCode != 0;
    }

    protected System.IO.BinaryReader m_Reader = null;
    /// <summary>
    /// Whole string pool loaded by ReadString; Serialize(ref string) cuts substrings out of it.
    /// Stays empty when the header offset is 0.
    /// </summary>
    protected string m_strBuffer = string.Empty;

    /// <summary>
    /// Absolute stream offset of the pool, as read from the header; a value of 0 or less means
    /// there is no pool.
    /// </summary>
    protected int m_iStringPosition = 0;
    protected int m_iErrorCode = 0;

    protected byte[] m_Buffer = null;
    protected char[] m_Chars = null;

    public BinarySerializerReader(System.IO.BinaryReader reader)
    {
        m_Reader = reader;
        // Expects the stream to be positioned at the 32-bit pool offset the writer reserved;
        // reading it here leaves the stream at the first serialized value.
        ReadString();
    }   

    public BinarySerializerReader(System.IO.BinaryReader reader, string strFileName, uint uFlag, int iVersion)
    {
        m_Reader = reader;

        // This form expects a 32-bit unsigned and a 32-bit signed header value ahead of the pool
        // offset, and reads past them.
        uint src = m_Reader.ReadUInt32();
        int  iVerFile = m_Reader.ReadInt32();

        ReadString();
    }

    void ReadString()
    {
        m_iStringPosition = m_Reader.ReadInt32();
        // Remembers where the data starts so the pool can be read from later in the stream and the
        // cursor restored; without the seek back, the next Serialize call would read pool bytes.
        Int64 iPosition = m_Reader.BaseStream.Position;

        if (m_iStringPosition > 0)
        {
            m_Reader.BaseStream.Seek(m_iStringPosition, SeekOrigin.Begin);
            // ReadString matches BinaryWriter.Write(string): a 7-bit-encoded byte count followed
            // by UTF-8 bytes.
            m_strBuffer = m_Reader.ReadString();

            m_Reader.BaseStream.Seek(iPosition, SeekOrigin.Begin);
        }
    }
    public Int64 Length()
    {
        return m_Reader.BaseStream.Length;
    }
    public Int64 Position()
    {
        return m_Reader.BaseStream.Position;
    }
    public void Serialize(ref char value)
    {
        value = m_Reader.ReadChar();
    }
    public void Serialize(ref byte value)
    {
        value = m_Reader.ReadByte();
    }

    public void Serialize(ref int iValue)
    {
        iValue = m_Reader.ReadInt32();
    }
    public void Serialize(ref uint iValue)
    {
        iValue = m_Reader.ReadUInt32();
    }
    public void Serialize(ref bool bValue)
    {
        bValue = m_Reader.ReadBoolean();
    }
    public void Serialize(ref float fValue)
    {
        fValue = m_Reader.ReadSingle();
    }
    public void Serialize(ref double dValue)
    {
        dValue = m_Reader.ReadDouble();
    }
    public void Serialize(ref Int64 value)
    {
        value = m_Reader.ReadInt64();
    }
    public void Serialize(ref UInt64 value)
    {
        value = m_Reader.ReadUInt64();
    }
    public void Serialize(ref UInt16 value)
    {
        value = m_Reader.ReadUInt16();
    }
    public void Serialize(ref Color32 clr)
    {
        // The order a, r, g, b must match the writer's Color32 overload; the Color overload uses
        // r, g, b, a instead.
        clr.a = m_Reader.ReadByte();
        clr.r = m_Reader.ReadByte();
        clr.g = m_Reader.ReadByte();
        clr.b = m_Reader.ReadByte();
    }
    public void Serialize(ref Vector2 pt)
    {
        pt.x = m_Reader.ReadSingle();
        pt.y = m_Reader.ReadSingle();
    }
    public void Serialize(ref Vector2Int pt)
    {
        pt.x = m_Reader.ReadInt32();
        pt.y = m_Reader.ReadInt32();
    }

    public void Serialize(ref Vector3 pt)
    {
        pt.x = m_Reader.ReadSingle();
        pt.y = m_Reader.ReadSingle();
        pt.z = m_Reader.ReadSingle();
    }
    public void Serialize(ref Quaternion q)
    {        
        q.x = m_Reader.ReadSingle();
        q.y = m_Reader.ReadSingle();
        q.z = m_Reader.ReadSingle();
        q.w = m_Reader.ReadSingle();
    }
    public void Serialize(ref RectInt rcClient)
    {
        rcClient.xMin = m_Reader.ReadInt32();
        rcClient.yMin = m_Reader.ReadInt32();
        rcClient.xMax = m_Reader.ReadInt32();
        rcClient.yMax = m_Reader.ReadInt32();
    }
    public void Serialize(ref Rect rcClient)
    {
        rcClient.xMin = m_Reader.ReadSingle();
        rcClient.yMin = m_Reader.ReadSingle();
        rcClient.xMax = m_Reader.ReadSingle();
        rcClient.yMax = m_Reader.ReadSingle();
    }
    public void Serialize(ref Vector4 vec)
    {
        vec.x = m_Reader.ReadSingle();
        vec.y = m_Reader.ReadSingle();
        vec.z = m_Reader.ReadSingle();
        vec.w = m_Reader.ReadSingle();
    }
    public void Serialize(ref Color clr)
    {
        clr.r = m_Reader.ReadSingle();
        clr.g = m_Reader.ReadSingle();
        clr.b = m_Reader.ReadSingle();
        clr.a = m_Reader.ReadSingle();
    }

    /// <summary>
    /// Reads an int32 and converts it to the enum's underlying type before casting, so the boxed
    /// value unboxes to T; a non-enum T throws before anything is read.
    /// </summary>
    public void SerializeEnum<T>(ref T value)
    {
        Type enumType = typeof(T);
        if (enumType.BaseType != typeof(System.Enum))
            throw new ArgumentException("T must be of type System.Enum");

        int s = m_Reader.ReadInt32();
        value = (T)System.Convert.ChangeType(s, System.Enum.GetUnderlyingType(typeof(T)));
    }
    public void Serialize(byte[] buffer, int iIndex, int iLength)
    {
        // Fills up to iLength bytes starting at buffer[iIndex]; there is no length prefix, so both
        // sides must know the count.
        int iReadCount = m_Reader.Read(buffer, iIndex, iLength);
    }
    public void Serialize(ref float[] fArrays)
    {
        // A stored length of 0 leaves the result null, so an empty array and a null array written
        // by the writer both come back as null.
        fArrays = null;
        int iLength = m_Reader.ReadInt32();

        if (iLength > 0)
        {
            fArrays = new float[iLength];

            for (int i = 0; i < iLength; i++)
            {
                fArrays[i] = m_Reader.ReadSingle();
            }
        }
    }
    public void Serialize(ref Vector2[] fArrays)
    {
        fArrays = null;
        int iLength = m_Reader.ReadInt32();

        if (iLength > 0)
        {
            fArrays = new Vector2[iLength];

            for (int i = 0; i < iLength; i++)
            {
                fArrays[i].x = m_Reader.ReadSingle();
                fArrays[i].y = m_Reader.ReadSingle();
            }
        }
    }

    public void Serialize(ref Vector3[] fArrays)
    {
        fArrays = null;
        int iLength = m_Reader.ReadInt32();

        if (iLength > 0)
        {
            fArrays = new Vector3[iLength];

            for (int i = 0; i < iLength; i++)
            {
                fArrays[i].x = m_Reader.ReadSingle();
                fArrays[i].y = m_Reader.ReadSingle();
                fArrays[i].z = m_Reader.ReadSingle();
            }
        }
    }
    public void Serialize(ref int[] iArrays)
    {
        iArrays = null;
        int iLength = m_Reader.ReadInt32();

        if (iLength > 0)
        {
            iArrays = new int[iLength];

            for (int i = 0; i < iLength; i++)
            {
                iArrays[i] = m_Reader.ReadInt32();
            }
        }
    }

    public void Serialize(ref string str)
    {
        // The writer stores -1 for null or empty strings, which come back as string.Empty;
        // otherwise an index and a UTF-16 length into the pool follow. Example: pool "abcd", index
        // 2, length 2 gives "cd".
        int iIndex = m_Reader.ReadInt32();
        if (iIndex < 0)
        {
            str = string.Empty;
            return;
        }
            
        int   iLength = m_Reader.ReadInt32();
        str = m_strBuffer.Substring(iIndex, iLength); 
    }

    public void Serialize<T>(ref T[] lists, SerializerCallback<T> callback) where T: new()
    {
        // Unlike the typed array overloads, a length of 0 leaves lists as passed in instead of
        // setting it to null.
        int iLength = m_Reader.ReadInt32();
        if (iLength > 0)
        {
            lists = new T[iLength];
            for (int i = 0; i < iLength; i++)
            {
                // Each element is created with new T() before the callback fills it, so the
                // callback gets an instance on both sides.
                lists[i] = new T();
                callback(this, lists[i]);
            }
        }
    }
    public void SerializeUTF8String(ref string str)
    {
        if (m_Buffer == null)
        {
            m_Buffer = new byte[c_iStringLength];
            m_Chars  = new char[c_iStringLength];

        }            

        m_Buffer[0] = 0;
        int iSrcLength = c_iStringLength;

        // Reads byte by byte until the writer's zero terminator or 1024 bytes; the terminator is
        // consumed but not decoded. If no zero appears, all 1024 bytes are decoded and the stream
        // stays right after them.
        for (int i = 0; i < c_iStringLength; i++)
        {
            m_Buffer[i] = m_Reader.ReadByte();
            if (m_Buffer[i] == 0)
            {
                iSrcLength = i;
                break;
            }
        }
         
        // A fresh decoder per call means no partial character state carries over between strings.
        int iChars = System.Text.Encoding.UTF8.GetDecoder().GetChars(m_Buffer, 0, iSrcLength, m_Chars, 0);

        str = new string(m_Chars, 0, iChars);
    }
    public void Close()
    {        
         // Closes the underlying stream as well; m_Reader is null afterward, so any further call
         // throws.
         m_Reader.BaseStream.Close();
         m_Reader.Close();
         m_Reader = null;
    }
}

public class BinarySerializerWriter : ISerializer
{
    public const int c_iStringLength = 1024;
    public bool IsReader()
    {
        return false;
    }
    public bool HasError()
    {
        return m_iErrorCode != 0;
    }
    protected BinaryWriter m_Writer = null;
    /// <summary>
    /// Pool of every distinct string text written so far; Close appends it to the stream.
    /// </summary>
    protected string m_strBuffer = string.Empty;

    protected int    m_iStringPosition = 0;
    /// <summary>
    /// Position of the reserved pool-offset slot, which need not be 0 when the writer starts
    /// mid-stream; Close seeks back here to patch it.
    /// </summary>
    protected long    m_iWriterBeginPos = 0;  
    protected int    m_iErrorCode = 0;

    protected byte[] m_Buffer = null;

    public BinarySerializerWriter(System.IO.BinaryWriter writer)
    {
        m_Writer = writer;
        m_iWriterBeginPos = writer.BaseStream.Position;
        m_iStringPosition = 0;

        m_Writer.Write(m_iStringPosition);    // Install offset will install in the Close
    }    

    public Int64 Length()
    {
        return m_Writer.BaseStream.Length;
    }
    public Int64 Position()
    {
        return m_Writer.BaseStream.Position;
    }
    public void Serialize(ref char value)
    {
        m_Writer.Write(value);
    }
    public void Serialize(ref byte value)
    {
        m_Writer.Write(value);
    }

    public void Serialize(ref int iValue)
    {
        m_Writer.Write(iValue);
    }
    public void Serialize(ref uint iValue)
    {
        m_Writer.Write(iValue);
    }
    public void Serialize(ref bool bValue)
    {
        m_Writer.Write(bValue);
    }
    public void Serialize(ref float fValue)
    {
        m_Writer.Write(fValue);
    }
    public void Serialize(ref double dValue)
    {
        m_Writer.Write(dValue);
    }
    public void Serialize(ref Int64 iValue)
    {
        m_Writer.Write(iValue);
    }

    public void Serialize(ref UInt64 iValue)
    {
        m_Writer.Write(iValue);
    }
    public void Serialize(ref UInt16 iValue)
    {
        m_Writer.Write(iValue);
    }
    public void Serialize(ref Color32 clr)
    {
        m_Writer.Write(clr.a);
        m_Writer.Write(clr.r);
        m_Writer.Write(clr.g);
        m_Writer.Write(clr.b);
    }
    public void Serialize(ref Vector2 pt)
    {
        m_Writer.Write(pt.x);
        m_Writer.Write(pt.y);
    }

    public void Serialize(ref Vector2Int pt)
    {
        m_Writer.Write(pt.x);
        m_Writer.Write(pt.y);
    }
    public void Serialize(ref Vector3 pt)
    {
        m_Writer.Write(pt.x);
        m_Writer.Write(pt.y);
        m_Writer.Write(pt.z);
    }
    public void Serialize(ref Quaternion q)
    {
        m_Writer.Write(q.x);
        m_Writer.Write(q.y);
        m_Writer.Write(q.z);
        m_Writer.Write(q.w);
    }
    public void Serialize(ref RectInt rcClient)
    {
        m_Writer.Write(rcClient.xMin);
        m_Writer.Write(rcClient.yMin);
        m_Writer.Write(rcClient.xMax);
        m_Writer.Write(rcClient.yMax);
    }
    public void Serialize(ref Rect rcClient)
    {
        m_Writer.Write(rcClient.xMin);
        m_Writer.Write(rcClient.yMin);
        m_Writer.Write(rcClient.xMax);
        m_Writer.Write(rcClient.yMax);
    }
    public void Serialize(ref Vector4 vec)
    {
        m_Writer.Write(vec.x);
        m_Writer.Write(vec.y);
        m_Writer.Write(vec.z);
        m_Writer.Write(vec.w);
    }
    public void Serialize(ref Color clr)
    {
        m_Writer.Write(clr.r);
        m_Writer.Write(clr.g);
        m_Writer.Write(clr.b);
        m_Writer.Write(clr.a);
    }

    public void SerializeEnum<T>(ref T value)
    {
        Type enumType = typeof(T);
        if (enumType.BaseType != typeof(System.Enum))
            throw new ArgumentException("T must be of type System.Enum");

        // Stores the value as an int32 whatever the enum's underlying type is; values outside the
        // int range make Convert.ToInt32 throw.
        int s = System.Convert.ToInt32(value);       
        m_Writer.Write(s);
    }
    public void Serialize(byte[] buffer, int iIndex, int iLength)
    {
        m_Writer.Write(buffer, iIndex, iLength);       
    }
    public void Serialize(ref float[] fArrays)
    {
        // Null is written as length 0, the same as an empty array.
        if (fArrays == null)
            m_Writer.Write(0);
        else
        {
            m_Writer.Write(fArrays.Length);
            for (int i=0; i<fArrays.Length; i++)
            {
                m_Writer.Write(fArrays[i]);
            }
        }
    }
    public void Serialize(ref Vector2[] fArrays)
    {
        if (fArrays == null)
            m_Writer.Write(0);
        else
        {
            m_Writer.Write(fArrays.Length);
            for (int i = 0; i < fArrays.Length; i++)
            {
                m_Writer.Write(fArrays[i].x);
                m_Writer.Write(fArrays[i].y);
            }
        }
    }
    public void Serialize(ref Vector3[] fArrays)
    {
        if (fArrays == null)
            m_Writer.Write(0);
        else
        {
            m_Writer.Write(fArrays.Length);
            for (int i = 0; i < fArrays.Length; i++)
            {
                m_Writer.Write(fArrays[i].x);
                m_Writer.Write(fArrays[i].y);
                m_Writer.Write(fArrays[i].z);
            }
        }
    }
    public void Serialize(ref int[] iArrays)
    {
        if (iArrays == null)
            m_Writer.Write(0);
        else
        {
            m_Writer.Write(iArrays.Length);
            for (int i = 0; i < iArrays.Length; i++)
            {
                m_Writer.Write(iArrays[i]);
            }
        }
    }
    public void Serialize(ref string str)
    {
        // Null and empty strings get -1 and no length field, so the reader must check the index
        // before reading a length.
        int iPosition = AddString(str);
        m_Writer.Write(iPosition); // string begin position

        if (iPosition >= 0)
        {
            int iLength = string.IsNullOrEmpty(str)? 0 : str.Length;

            m_Writer.Write(iLength);
        }
    }

    public void Serialize<T>(ref T[] lists, SerializerCallback<T> callback) where T: new()
    {
        if (lists == null)
            m_Writer.Write(0);
        else
        {
            m_Writer.Write(lists.Length);
            for (int i = 0; i < lists.Length; i++)
            {
                // Elements are passed as they are, so a null element in a reference-type array
                // reaches the callback as null.
                callback(this, lists[i]);
            }
        }
    }

    int AddString(string str)
    {
        // Returns -1 for null or empty strings so they never enter the pool.
        if (string.IsNullOrEmpty(str))
            return -1;

        if (m_strBuffer == null)
        {
            m_strBuffer = string.Empty;
        }                 

        // Reuses any existing occurrence, even one that spans two earlier strings. Example: with
        // pool "ab", adding "b" returns 1 and leaves the pool unchanged; adding "cd" returns 2 and
        // makes the pool "abcd".
        int iIndex = m_strBuffer.IndexOf(str);
        if (iIndex < 0)
        {
            iIndex = m_strBuffer.Length;
            m_strBuffer += str;
        }
        return iIndex;
    }
    public void SerializeUTF8String(ref string str)
    {
        if (m_Buffer == null)
            m_Buffer = new byte[c_iStringLength];

        char[] ut16Str = str.ToCharArray();            
        // Encodes into the fixed 1024-byte buffer; GetBytes throws if the UTF-8 form is longer.
        int byteCount = System.Text.Encoding.UTF8.GetEncoder().GetBytes(ut16Str, 0, str.Length, m_Buffer, 0, false);
        m_Writer.Write(m_Buffer, 0, byteCount);

        // The zero terminator lets the reader find the end without a length prefix.
        byte endOfChar = 0;
        m_Writer.Write(endOfChar);
    }
    public void Close()
    {        
        // With no strings written, the slot keeps 0, which the reader treats as no pool.
        if (string.IsNullOrEmpty(m_strBuffer) == false && m_strBuffer.Length > 0)
        {
            // The pool is written at the current end of the data, and its absolute position goes
            // into the slot reserved by the constructor.
            m_iStringPosition = (int)m_Writer.BaseStream.Position;

            m_Writer.Write(m_strBuffer);

            m_Writer.BaseStream.Seek(m_iWriterBeginPos, SeekOrigin.Begin);
            m_Writer.Write(m_iStringPosition);
        }
       
        // Closes the stream too; after this the writer cannot be used again.
        m_Writer.BaseStream.Close();
        m_Writer.Close();

        m_Writer = null;
    }
}
