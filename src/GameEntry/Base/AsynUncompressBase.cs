/*
 * Decompresses a memory buffer with ZIP.Decompress and passes the result to an overridable
 * ExcuteData step. AsynUncompressBase.Start stores the buffer and callback and calls Run, ignoring
 * further starts until ThreadCompleted clears m_bIsStart. ThreadRun recovers the input buffer and
 * points m_buffer at the decompressed output while ExcuteData runs, then recovers the output too.
 * AsynUncompressLua reads the output as a count followed by name, length and bytes records,
 * loading each into LuaManager. AsynUncompressTable reads the output as a count followed by name
 * and text pairs, storing each text as a new buffer in GameDataCache.
 */
using System;
using System.IO;
using SevenZip.Compression.LZMA;
using ResourceLoad;
using Object = UnityEngine.Object;
using Memory;

namespace GameEntry.Base
{
    //-------------------------------------------------------------------------------
    // 2018-11-17 需要异步加载的 Lua 文件管理器	
    //-------------------------------------------------------------------------------
    public class AsynUncompressBase : AsynParserdBase
    {
        protected bool  m_bIsStart;
        protected MemoryBuffer m_buffer;
        public AsynUncompressBase()
        {

        }

        protected override void ThreadCompleted(ref string errorStr)
        {
            base.ThreadCompleted(ref errorStr);
            m_bIsStart = false;
        }

        /// <summary>
        /// The input buffer is recovered right after decompression, whether or not it worked.
        /// m_buffer holds the decompressed output only while ExcuteData runs, since subclasses read
        /// it through that field, and is nulled again before the output is recovered.
        /// </summary>
        protected override string ThreadRun()
        {
            string errorStr = string.Empty;
            ZIP.Decompress uncompond = new ZIP.Decompress();
            MemoryBuffer outBuffer = uncompond.DecompressInternal(m_buffer);
            MemoryAllocator.Instance.RecoverBuffer(m_buffer);
            m_buffer = null;
            if (outBuffer == null)
            {
                errorStr = "Lua bytes decompress failed.";
            }
            else
            {
                m_buffer = outBuffer;
                if(string.IsNullOrEmpty(errorStr))
                {
                    errorStr = ExcuteData();
                }
                m_buffer = null;
            }
            MemoryAllocator.Instance.RecoverBuffer(outBuffer);
            return errorStr;
        }

        protected virtual string ExcuteData()
        {
            return string.Empty;
        }

        /// <summary>
        /// A call made while a previous run is still marked as started is ignored, and its callback
        /// is never stored.
        /// </summary>
        public virtual void Start(MemoryBuffer buffer, System.Action<string> callback)
        {
            if (m_bIsStart)
                return;

            m_bIsStart              = true;
            m_buffer                = buffer;
            m_callback              = callback;
            Run();
        }

        public virtual void Destory()
        {
            m_bIsStart = false;
            m_buffer = null;
        }
    }

    //-------------------------------------------------------------------------------
    // 2018-11-17 需要异步加载的 Lua 文件管理器	
    //-------------------------------------------------------------------------------
    public class AsynUncompressLua : AsynUncompressBase
    {
        protected static AsynUncompressLua  s_Instance = null;

        public AsynUncompressLua ()
        {
        }

        public static AsynUncompressLua Instance
        {
            get
            {
                if(s_Instance == null)
                {
                    s_Instance = new AsynUncompressLua();
                }
                return s_Instance;
            }
        }

        /// <summary>
        /// Runs the decompress-and-load steps inline, without Run or ThreadCompleted, so m_bIsStart
        /// and the callback are untouched and the error string comes back directly. The given
        /// buffer is recovered inside ThreadRun.
        /// </summary>
        public string ParserByMemory(MemoryBuffer buffer)
        {
            m_buffer = buffer;
            string str = ThreadRun();
            m_buffer = null;
            return str;
        }

        protected override string ExcuteData()
        {
            try
            {
                BinaryReader reader = new BinaryReader(new MemoryStream(m_buffer.bytes));
                // Trims the stream to the buffer's content length, so reading past size hits end
                // of stream rather than leftover bytes in the array.
                reader.BaseStream.SetLength((long)m_buffer.size);
                // Layout: an Int32 entry count, then for each entry a length-prefixed name, an
                // Int32 byte count and that many bytes. Backslashes in names become forward
                // slashes before loading.
                int totalFile = reader.ReadInt32();
                for (int i = 0; i < totalFile; i++)
                {
                    string filename = reader.ReadString();
                    int size = reader.ReadInt32();
                    byte[] buffer = reader.ReadBytes(size);
                    filename = filename.Replace("\\", "/");
                    LuaManager.Instance.LoadBuffer(filename, buffer);
                }
                reader.Close();
            }
            catch (Exception e)
            {
                LogSystem.Instance.LogError(e.StackTrace);
                // The stack trace goes to the error log, and only the message is returned.
                return e.Message;
            }
            return string.Empty;
        }
    }

    //-------------------------------------------------------------------------------
    // 2018-11-17 逻辑数据缓存管理器	
    //-------------------------------------------------------------------------------
    public class AsynUncompressTable : AsynUncompressBase
    {
        protected static AsynUncompressTable  s_Instance = null;

        public AsynUncompressTable()
        {
        }

        public static AsynUncompressTable Instance
        {
            get
            {
                if (s_Instance == null)
                {
                    s_Instance = new AsynUncompressTable();
                }
                return s_Instance;
            }
        }

        protected override string ExcuteData()
        {
            try
            {
                BinaryReader reader = new BinaryReader(new MemoryStream(m_buffer.bytes));
                reader.BaseStream.SetLength((long)m_buffer.size);
                int totalFile = reader.ReadInt32();
                for (int i = 0; i < totalFile; i++)
                {
                    string filename = reader.ReadString();
                    // Each entry is a name followed by its text, both length-prefixed strings. The
                    // text is re-encoded as UTF-8 and copied into an allocator buffer that
                    // GameDataCache then holds.
                    string str = reader.ReadString();
                    filename = filename.Replace("\\", "/");
                    byte[] buffer = System.Text.Encoding.UTF8.GetBytes(str);
                    MemoryBuffer _buff = MemoryAllocator.Instance.GetBuffer((uint)buffer.Length);
                    System.Array.ConstrainedCopy(buffer, 0, _buff.bytes, 0, (int)_buff.size);
					// SetCache logs and skips a name already cached, so the first entry under a
					// name stays.
					GameDataCache.Instance.SetCache(filename, _buff, true);
                }
                reader.Close();
            }
            catch (Exception e)
            {
                return e.Message;
            }
            return string.Empty;
        }
    }
}
