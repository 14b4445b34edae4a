/*
 * Gathers static helpers that Lua scripts call into C#: logging, input locking, text and buffer
 * conversion, file writing, LZMA compression, MD5 and SHA-1 hashing, and unpacking of
 * checksum-prefixed buffers. Two callbacks go the other way, from C# into Lua. Each is looked up
 * from a Lua global on first use and cached in a static field, so LuaManager's environment must
 * already have run the script that defines that global. MemoryBuffer arguments are read from byte
 * 0 up to their size field. MD5Verify is the one method that returns its input buffer to
 * MemoryAllocator and hands back a new one.
 */
using GameEntry.SY;
using InputSystem;
using Memory;
using Platform;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using XLua;

/// <summary>
/// Marked for xLua so Lua scripts can call this class's public static members.
/// </summary>
[LuaCallCSharp(GenFlag.No)]
public class CoreScript : CoreSingleton<CoreScript>
{
    public delegate void LogicalMessageNotifyLuaCallBack(string funcType, object value = null);
    /// <summary>
    /// Static cache of the Lua function bound from a global, shared by all callers and filled on
    /// first use.
    /// </summary>
    protected static LogicalMessageNotifyLuaCallBack s_LogicalMessageNotifyLua;
    
    public delegate NpcObject RequestNpcObjectCallBack(int tableID, ulong serverID);
    /// <summary>
    /// Filled from the Lua global on the first RequestNpcObject call and reused after that.
    /// </summary>
    protected static RequestNpcObjectCallBack s_RequestNpcObject = null;

    public CoreScript()
    {
    }

    public void Init()
    {
       
    }

    public static List<int> GetIntList()
    {
        // Each call returns a new empty list, so callers never share one.
        return new List<int> { };
    }

    public static List<Vector2> GetVector2List()
    {
        return new List<Vector2> { };
    }

    public static List<Vector3> GetVector3List()
    {
        return new List<Vector3> { };
    }

    /// <summary>
    /// Requires the __RequestNpcObject Lua global to exist, because the bound delegate is invoked
    /// directly after the lookup.
    /// </summary>
    public static NpcObject RequestNpcObject(int tableID, ulong serverID)
    {
        if (s_RequestNpcObject == null)
            LuaManager.Instance.Global.Get("__RequestNpcObject", out s_RequestNpcObject);
        return s_RequestNpcObject(tableID, serverID);
    }

    public static void LogicalMessageNotifyLua(string funcType, object value = null)
    {
        // When the Lua global is missing, the field stays null. The lookup then repeats on each
        // call, and messages are dropped until Lua defines the global.
        if (s_LogicalMessageNotifyLua == null)
            LuaManager.Instance.Global.Get("__LogicalMessageToLuaNotify", out s_LogicalMessageNotifyLua);
        if (s_LogicalMessageNotifyLua != null)
            s_LogicalMessageNotifyLua(funcType, value);
    }

    public static string GetTextFromBuffer(MemoryBuffer buffer)
    {
        if (buffer == null)
            return string.Empty;
        // Decodes only the first size bytes; any bytes past size in the backing array are ignored.
        return Encoding.UTF8.GetString(buffer.bytes,0,(int)buffer.size);
    }

    public static string GetTextFromBase64(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return string.Empty;
        }
        // Convert.FromBase64String throws FormatException on malformed input, and that exception
        // is not caught here.
        byte[] bytes = Convert.FromBase64String(str);
        return Encoding.UTF8.GetString(bytes);
    }

    public static ulong NumberToUInt64(double value)
    {
        // Reinterprets the double's 64 IEEE-754 bits rather than converting the number: 1.0 gives
        // 0x3FF0000000000000, not 1.
        return BitConverter.ToUInt64(BitConverter.GetBytes(value), 0);
    }

    public static void LockInput()
    {
        // This is a plain flag, not a counter, so one UnlockInput undoes any number of LockInput
        // calls.
        InputManager.Instance.isEnable = false;
    }

    public static void UnlockInput()
    {
        InputManager.Instance.isEnable = true;
    }

    public static void Log(string str)
    {
        // Null and empty strings both log as "Lua:nil", so the two cases look the same in the log.
        if(string.IsNullOrEmpty(str))
        {
            LogSystem.Instance.Log("Lua:nil");
            return;
        }
        LogSystem.Instance.Log("Lua:" + str);
    }

    public static void LogError(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            LogSystem.Instance.LogError("Lua Log Error:nil");
            return;
        }
        LogSystem.Instance.LogError("Lua Log Error:" + str);
    }

    public static void Assert(bool ase, string str)
    {
        LogSystem.Instance.Assert(ase, str);
    }

    public static void MarkPoint(MarkPointType type)
    {
        MobileCommunicator.Instance.MarkPoint(type);
    }

    public static bool GetSecondMatchByBuffer(MemoryBuffer buffer, out int one, out int tow)
    {
        one = -1;
        tow = -1;
        // buffer is read before the try, so a null buffer throws to the caller. Encoding.Default
        // depends on the platform.
        MatchCollection resultMatches = Regex.Matches(Encoding.Default.GetString(buffer.bytes, 0, (int)buffer.size), @"\d+");
        // Exactly two digit runs are required: "120x80" yields 120 and 80, while "1.2.3" has three
        // runs and returns false.
        if (resultMatches.Count != 2)
        {
            return false;
        }
        try
        {
            one = int.Parse(resultMatches[0].ToString());
            tow = int.Parse(resultMatches[1].ToString());
        }
        catch (Exception)
        {
            // int.Parse overflows on a run above int.MaxValue, such as "9999999999". Both outputs
            // are reset, so a half-filled pair is never returned.
            one = -1;
            tow = -1;
            return false;
        }
        return true;
    }

    public static bool WriteBufferToFile(string fileName, MemoryBuffer buffer)
    {
        try
        {
            BinaryWriter writer = null;
            // If the writer can't be created, the method returns false without logging anything.
            if (FileSystem.Instance.CreateBinaryWriter(fileName, out writer))
            {
                writer.Write(buffer.bytes, 0, (int)buffer.size);
                // FileSystem is told about the close first, and then the writer closes the stream.
                FileSystem.Instance.CloseOpeningFile(fileName, writer.BaseStream);
                writer.Close();
                return true;
            }
        }
        catch (Exception)
        {
            LogSystem.Instance.LogError("Write buffer failed." + fileName);
        }
        return false;
    }

    public static string GetDeviceModel()
    {
        return SystemInfo.deviceModel;
    }

    public static BinaryReader GetBinaryReaderByMemory(MemoryBuffer buffer)
    {
        // MemoryStream wraps buffer.bytes without copying it. The buffer must therefore stay alive
        // and unchanged while the reader is in use. The caller owns the returned reader.
        MemoryStream ms = new MemoryStream(buffer.bytes, 0, (int)buffer.size);
        return new BinaryReader(ms);
    }

    public static bool StringContains(string srcStr, string destStr)
    {
        // Null or empty on either side returns false, so an empty destStr doesn't match the way
        // String.Contains("") would.
        if(string.IsNullOrEmpty(srcStr) || string.IsNullOrEmpty(destStr))
        {
            return false;
        }
        return srcStr.Contains(destStr);
    }

    public static bool Encompress(string srcFiles, string destFiles)
    {
        FileStream fileIn = null;
        FileStream fileOut = null;
        try
        {
            if (!FileSystem.Instance.OpenFileStreamRead(srcFiles, out fileIn, false))
            {
                return false;
            }
            if (!FileSystem.Instance.CreateFileStreamWrite(destFiles, out fileOut))
            {
                FileSystem.Instance.CloseOpeningFile(srcFiles, fileIn);
                return false;
            }
            SevenZip.Compression.LZMA.Encoder coder = new SevenZip.Compression.LZMA.Encoder();
            // The output starts with the encoder's property header, then the source length as a
            // 4-byte Int32 in machine byte order, then the compressed stream. A reader of this
            // file must read the parts in that order.
            coder.WriteCoderProperties(fileOut);
            // The cast limits the recorded length to int.MaxValue.
            Int32 fileSize = (int)fileIn.Length;
            fileOut.Write(BitConverter.GetBytes(fileSize), 0, 4);

            coder.Code(fileIn, fileOut, fileSize, -1, null);

            // The stream is flushed before CloseOpeningFile so that all compressed bytes reach the
            // file.
            fileOut.Flush();
            FileSystem.Instance.CloseOpeningFile(srcFiles, fileIn);
            FileSystem.Instance.CloseOpeningFile(destFiles, fileOut);
        }
        catch (Exception)
        {
            // Both streams are handed back on failure. Any partially written output file is left
            // in place.
            FileSystem.Instance.CloseOpeningFile(srcFiles, fileIn);
            FileSystem.Instance.CloseOpeningFile(destFiles, fileOut);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Returns the 16-byte MD5 as 32 lowercase hex digits. If hashing throws, it logs and returns
    /// an empty string.
    /// </summary>
    private static string GetMD5Hash(byte[] bytes)
    {
        try
        {
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] result = md5.ComputeHash(bytes);
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < result.Length; i++)
            {
                builder.Append(result[i].ToString("x2"));
            }
            return builder.ToString();
        }
        catch (Exception ex)
        {
            LogSystem.Instance.LogError(ex.Message);
            return string.Empty;
        }
    }

    /// <summary>
    /// Expects a BinaryWriter-style string first: a 7-bit length prefix followed by UTF-8 holding
    /// the hex MD5. The payload follows and runs to size. With a 32-digit hash the prefix is one
    /// byte, so the payload starts at offset 33.
    /// </summary>
    public static bool MD5Verify(MemoryBuffer buffer, out MemoryBuffer outBuffer)
    {
        outBuffer = null;
        if (buffer == null)
        {
            return false;
        }
        BinaryReader reader = null;
        try
        {
            reader = new BinaryReader(new MemoryStream(buffer.bytes, 0, (int)buffer.size));
            string md5 = reader.ReadString();
            // Reads size minus the current position, so anything past size in the backing array is
            // excluded.
            byte[] content = reader.ReadBytes((int)((ulong)buffer.size - (ulong)reader.BaseStream.Position));
            reader.Close();
            string destMd5 = GetMD5Hash(content);
            // The computed hash is lowercase, so a hash stored as uppercase hex doesn't compare
            // equal.
            if (md5.CompareTo(destMd5) == 0)
            {
                // On success, the input buffer goes back to MemoryAllocator and the caller must
                // not use it again. outBuffer is a fresh allocator buffer holding a copy of the
                // payload.
                MemoryAllocator.Instance.RecoverBuffer(buffer);
                outBuffer = MemoryAllocator.Instance.GetBuffer((uint)content.Length);
                Array.ConstrainedCopy(content, 0, outBuffer.bytes, 0, content.Length);
                return true;
            }
            else
            {
                // On a mismatch or an exception, outBuffer stays null and the input buffer still
                // belongs to the caller.
                LogSystem.Instance.LogError("Md5 is not same:" + md5 + " " + destMd5);
            }
        }
        catch (Exception ex)
        {
            if (reader != null)
            {
                reader.Close();
            }
            LogSystem.Instance.LogError(ex.Message);
        }
        return false;
    }

    public static string StringToMD5Hash(string str,string type = null)
    {
        try
        {
            // Only the exact string "X2" selects uppercase. Null, "x2" or any other value gives
            // lowercase, so an unexpected format string never reaches ToString.
            if(!"X2".Equals(type))
            {
                type = "x2";
            }
            // A null str throws here and ends in the catch, which returns an empty string.
            byte[] bytes = UTF8Encoding.UTF8.GetBytes(str);
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] result = md5.ComputeHash(bytes);
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < result.Length; i++)
            {
                builder.Append(result[i].ToString(type));
            }
            return builder.ToString();
        }
        catch (Exception ex)
        {
            LogSystem.Instance.LogError(ex.Message);
            return string.Empty;
        }
    }

    /// <summary>
    /// Follows the same steps as StringToMD5Hash but with SHA-1, giving 40 hex digits instead of
    /// 32.
    /// </summary>
    public static string StringToSHA1(string str, string type = null)
    {
        try
        {
            if (!"X2".Equals(type))
            {
                type = "x2";
            }
            byte[] bytes = UTF8Encoding.UTF8.GetBytes(str);
            SHA1 sha1Gen = new SHA1CryptoServiceProvider();
            byte[] result = sha1Gen.ComputeHash(bytes);
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < result.Length; i++)
            {
                builder.Append(result[i].ToString(type));
            }
            return builder.ToString();
        }
        catch (Exception ex)
        {
            LogSystem.Instance.LogError(ex.Message);
            return string.Empty;
        }
    }

    public static void restart()
    {
        // Forwards to the native layer by method name, with no arguments.
        MobileCommunicator.Instance.CallMethod("doRestart", null);
    }

    public static void UncheckBigVersion()
    {

    }
    
    public static void NewUncompressVersion()
    {
        
    } 

    public static string GetServerConfigName()
    {
        return GlobalConfig.GetValue("SERVER_CONFIG");
    }
}
