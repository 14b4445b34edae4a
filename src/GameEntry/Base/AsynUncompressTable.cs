/*
 * Unpacks an archive of LZMA-compressed blocks into files under the FileSystem root. Both classes
 * read the same layout: an Int32 size for one shared decode buffer, an Int32 block count, then per
 * block an Int32 file count and an Int32 compressed length. Each block then holds 5 LZMA property
 * bytes, a 4-byte decompressed length and the compressed data. AsynUncompressTable2 is driven by
 * the caller: Start reads the header, and each UnCompressionOne call decodes the next block,
 * writes the whole decode buffer to a file named DataArch plus the block number, and returns a
 * reader over it. AsynUncompressToFileLua decodes every block in one ThreadRun and writes each
 * named entry inside to its own file, skipping rooted or parent-relative names. MIMgaeLoadData
 * pairs a user id with an MImage.
 */
using System;
using System.IO;
using UnityEngine;
using SevenZip.Compression.LZMA;
using ResourceLoad;
using Memory;
using Object = UnityEngine.Object;

namespace GameEntry.Base
{
    //-------------------------------------------------------------------------------
    // 2018-11-17 需要异步加载的 TXT 文本文件管理器	
    //-------------------------------------------------------------------------------
    internal class AsynUncompressTable2
    {
        /// <summary>
        /// Static and shared by every instance; it is cleared before each use to build the block
        /// file name.
        /// </summary>
        private static System.Text.StringBuilder m_StringBuffer = new System.Text.StringBuilder();

        protected MemoryBuffer m_buffer;
        protected MemoryStream m_bufferMemoryStream;
        protected BinaryReader m_BinaryReader;

        /// <summary>
        /// Sized once from the header's first Int32 and reused for every block, so each block's
        /// decoded data must fit in it.
        /// </summary>
        protected MemoryBuffer m_decodeBuffer;
        protected MemoryStream m_decodeMemoryStream;
        protected BinaryReader m_decodeBinaryReader;

        /// <summary>
        /// Reconfigured per block from that block's 5 property bytes before decoding.
        /// </summary>
        protected Decoder m_decoder;
        protected bool m_bIsStart;
        /// <summary>
        /// archiveIndex counts blocks handed out and is reset to 0 by Start; archiveCount is the
        /// block total read from the header.
        /// </summary>
        protected int archiveIndex;
        protected int archiveCount;

        /// <summary>
        /// Scratch space that holds the 5 property bytes, then the 4 length bytes, of each block
        /// header.
        /// </summary>
        protected byte[] m_bHead = new byte[8];
        protected static AsynUncompressTable2 s_Instance = null;

        public AsynUncompressTable2()
        {
        }

        public static AsynUncompressTable2 Instance
        {
            get
            {
                if (s_Instance == null)
                {
                    s_Instance = new AsynUncompressTable2();
                }
                return s_Instance;
            }
        }

        /// <summary>
        /// Must run before UnCompressionOne. It reads only the two header Int32s, leaving the
        /// stream at the first block's file count. The reader is kept so later block headers are
        /// read from the same stream as the compressed data.
        /// </summary>
        protected void UnCompression()
        {
            m_bufferMemoryStream = new MemoryStream(m_buffer.bytes, 0, (int)m_buffer.size);
            BinaryReader reader = new BinaryReader(m_bufferMemoryStream);
            m_BinaryReader = reader;
            int decodeLength = reader.ReadInt32();
            m_decodeBuffer = MemoryAllocator.Instance.GetBuffer((uint)decodeLength);
            m_decodeMemoryStream = new MemoryStream(m_decodeBuffer.bytes);
            m_decodeBinaryReader = new BinaryReader(m_decodeMemoryStream);
            m_decoder = new Decoder();
            archiveCount = reader.ReadInt32();
        }

        /// <summary>
        /// Returns null once every block is consumed; that call also closes the decode stream and
        /// recovers the decode buffer, so readers returned earlier must not be used afterwards.
        /// Example: with archiveCount 2, call one returns block 1 as DataArch1, call two returns
        /// block 2 as DataArch2, and call three releases and returns null. fileCount tells the
        /// caller how many entries to read from the reader.
        /// </summary>
        public BinaryReader UnCompressionOne(out int fileCount, out string archFileName)
        {
            archiveIndex++;
            fileCount = 0;
            archFileName = string.Empty;
            if (archiveIndex > archiveCount)
            {
                m_decodeMemoryStream.Close();
                m_decodeMemoryStream.Dispose();
                MemoryAllocator.Instance.RecoverBuffer(m_decodeBuffer);
                return null;
            }

            fileCount = m_BinaryReader.ReadInt32();
            int decodelen = m_BinaryReader.ReadInt32();

            decodeArchive(decodelen);
            m_decodeMemoryStream.Flush();
            // Rewinding puts the returned reader at the start of the decoded block, which
            // decodeArchive has just overwritten.
            m_decodeMemoryStream.Seek(0, SeekOrigin.Begin);

            m_StringBuffer.Length = 0;
            archFileName = m_StringBuffer.Append("DataArch").Append(archiveIndex).ToString();
            writeFile(archFileName, m_decodeBuffer.bytes, 0, m_decodeBuffer.bytes.Length);

            m_decodeMemoryStream.Flush();
            m_decodeMemoryStream.Seek(0, SeekOrigin.Begin);

            return m_decodeBinaryReader;
        }

        /// <summary>
        /// Reads 5 property bytes, then a 4-byte decompressed length in platform byte order, then
        /// decodes len compressed bytes into the decode stream from offset 0, overwriting the
        /// previous block. It returns false without decoding if the properties are rejected or the
        /// length is negative or above 100 × 1024 × 1024 = 104,857,600 bytes. The compressed stream
        /// is then left after whichever header bytes were read.
        /// </summary>
        protected bool decodeArchive(int len)
        {
            m_bufferMemoryStream.Read(m_bHead, 0, 5);
            try
            {
                m_decoder.SetDecoderProperties(m_bHead);
            }
            catch (Exception e)
            {
                LogSystem.Instance.Log("AsynUncompressToFileLua decodeArchive decoder.SetDecoderProperties Erro : " + e.ToString());
                return false;
            }
            m_bufferMemoryStream.Read(m_bHead, 0, 4);
            int originLen = BitConverter.ToInt32(m_bHead, 0);
            if (originLen < 0 || originLen > 100 * 1024 * 1024)
            {
                return false;
            }

            m_decodeMemoryStream.Seek(0, SeekOrigin.Begin);
            m_decoder.Code(m_bufferMemoryStream, m_decodeMemoryStream, len, originLen, null);
            return true;
        }

        /// <summary>
        /// Resolves the name through FileSystem.GetFullPath, creates any missing parent folders and
        /// replaces an existing file, since FileMode.Create truncates it.
        /// </summary>
        protected void writeFile(string fileName, byte[] bytes, int offset, int contentLen)
        {
            string _path = FileSystem.Instance.GetFullPath(fileName, false);
            CreateDirectory(Path.GetDirectoryName(_path));
            FileStream fs = new FileStream(_path, FileMode.Create, FileAccess.Write, FileShare.None);
            fs.Write(bytes, offset, contentLen);
            fs.Flush();
            fs.Close();
            fs.Dispose();
        }

        /// <summary>
        /// Walks up to the nearest existing ancestor, then creates each missing folder on the way
        /// back down.
        /// </summary>
        protected void CreateDirectory(string path)
        {
            if (Directory.Exists(path))
            {
                return;
            }
            CreateDirectory(Path.GetDirectoryName(path));
            Directory.CreateDirectory(path);
        }

        /// <summary>
        /// Resets the block counter and reads the header; after this the caller pulls blocks one at
        /// a time with UnCompressionOne.
        /// </summary>
        public virtual void Start(MemoryBuffer buffer, System.Action<string> callback)
        {
            m_buffer = buffer;
            archiveIndex = 0;
            UnCompression();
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
    internal class AsynUncompressToFileLua : AsynParserdBase
    {
        protected static AsynUncompressToFileLua s_Instance = null;
        protected byte[] m_bHead = new byte[8];

        protected MemoryBuffer m_buffer;
        protected MemoryStream m_bufferMemoryStream;

        protected MemoryBuffer m_decodeBuffer;
        protected MemoryStream m_decodeMemoryStream;
        protected BinaryReader m_decodeBinaryReader;

        protected Decoder m_decoder;
        /// <summary>
        /// Set by Start and cleared in ThreadCompleted; it blocks a second Start while one run is
        /// outstanding.
        /// </summary>
        protected bool m_bIsStart;
        
        private int writecount;

        public AsynUncompressToFileLua()
        {

        }

        public static AsynUncompressToFileLua Instance
        {
            get
            {
                if (s_Instance == null)
                {
                    s_Instance = new AsynUncompressToFileLua();
                }
                return s_Instance;
            }
        }

        protected override void ThreadCompleted(ref string errorStr)
        {
            base.ThreadCompleted(ref errorStr);
            m_bIsStart = false;
        }

        /// <summary>
        /// Returns an empty string whenever unpacking finishes. Any exception from reading,
        /// decoding or writing propagates out of this method instead of being turned into a string.
        /// The input buffer is recovered only after all blocks are written.
        /// </summary>
        protected override string ThreadRun()
        {
            string errorStr = string.Empty;
            UnCompression();
            MemoryAllocator.Instance.RecoverBuffer(m_buffer);
            return errorStr;
        }

        /// <summary>
        /// Walks all blocks in one pass. After decoding a block, it reads fileCount entries from
        /// the decoded data, each a length-prefixed name and an Int32 length, writes that slice
        /// straight from the decode buffer's array at the reader's position, then moves the
        /// position past it. Example: the first entry "a/b.lua" with length 120 has a 1-byte
        /// prefix, 7 name bytes and a 4-byte length, so bytes 12 to 131 are written and the
        /// position becomes 132.
        /// </summary>
        protected void UnCompression()
        {
            m_bufferMemoryStream = new MemoryStream(m_buffer.bytes, 0, (int)m_buffer.size);
            BinaryReader reader = new BinaryReader(m_bufferMemoryStream);
            int decodeLength = reader.ReadInt32();
            m_decodeBuffer = MemoryAllocator.Instance.GetBuffer((uint)decodeLength);
            m_decodeMemoryStream = new MemoryStream(m_decodeBuffer.bytes);
            m_decodeBinaryReader = new BinaryReader(m_decodeMemoryStream);
            m_decoder = new Decoder();
            int archiveCount = reader.ReadInt32();
            for (int i = 0; i < archiveCount; i++)
            {
                int fileCount = reader.ReadInt32();
                int decodelen = reader.ReadInt32();
                decodeArchive(decodelen);
                m_decodeMemoryStream.Flush();
                m_decodeMemoryStream.Seek(0, SeekOrigin.Begin);

                for (int j = 0; j < fileCount; j++)
                {
                    string filename = m_decodeBinaryReader.ReadString();
                    int contentLen = m_decodeBinaryReader.ReadInt32();
                    writeFile(filename, m_decodeBuffer.bytes, (int)m_decodeBinaryReader.BaseStream.Position, contentLen);
                    m_decodeBinaryReader.BaseStream.Position += contentLen;
                }
            }
            // The shared decode buffer is recovered once, after the last block.
            MemoryAllocator.Instance.RecoverBuffer(m_decodeBuffer);
        }

        protected bool decodeArchive(int len)
        {
            m_bufferMemoryStream.Read(m_bHead, 0, 5);
            try
            {
                m_decoder.SetDecoderProperties(m_bHead);
            }
            catch(Exception e)
            {
                LogSystem.Instance.Log("AsynUncompressToFileLua decodeArchive decoder.SetDecoderProperties Erro : " + e.ToString());
                return false;
            }
            m_bufferMemoryStream.Read(m_bHead, 0, 4);
            int originLen = BitConverter.ToInt32(m_bHead, 0);
            if(originLen < 0 || originLen > 100 *1024*1024)
            {
                return false;
            }

            m_decodeMemoryStream.Seek(0, SeekOrigin.Begin);
            m_decoder.Code(m_bufferMemoryStream, m_decodeMemoryStream, len, originLen, null);
            return true;
        }

        protected void writeFile(string fileName, byte[] bytes, int offset, int contentLen)
        {
            // Names that are empty, rooted or contain a ".." segment are logged and skipped. The
            // caller still advances past the content, so the following entries are read correctly.
            if (!IsRelativeEntryName(fileName))
            {
                LogSystem.Instance.LogError("AsynUncompressToFileLua writeFile invalid file name : " + fileName);
                return;
            }
            string _path = FileSystem.Instance.GetFullPath(fileName, false);
            CreateDirectory(Path.GetDirectoryName(_path));
			FileStream fs = new FileStream(_path, FileMode.Create, FileAccess.Write, FileShare.None);
            fs.Write(bytes, offset, contentLen);
            fs.Flush();
            fs.Close();
            fs.Dispose();
        }

        protected void CreateDirectory(string path)
        {
            if (Directory.Exists(path))
            {
                return;
            }
            CreateDirectory(Path.GetDirectoryName(path));
            Directory.CreateDirectory(path);
        }

        public virtual void Start(MemoryBuffer buffer, System.Action<string> callback)
        {
            if (m_bIsStart)
                return;

            m_bIsStart = true;
            m_buffer = buffer;
            m_callback = callback;
            Run();
        }

        public virtual void Destory()
        {
            m_bIsStart = false;
            m_buffer = null;
        }

        /// <summary>
        /// Runs ThreadRun inline, bypassing Run, the start flag and the callback; the passed buffer
        /// is recovered inside ThreadRun.
        /// </summary>
        public string ParserByMemory(MemoryBuffer buffer)
        {
            m_buffer = buffer;
            string str = ThreadRun();
            m_buffer = null;
            return str;
        }

        /// <summary>
        /// Splits on both slash kinds, so "a/../b" and "a\..\b" both fail, while "lua/a.lua"
        /// passes.
        /// </summary>
        private static bool IsRelativeEntryName(string fileName)
        {
            if (string.IsNullOrEmpty(fileName) || Path.IsPathRooted(fileName))
            {
                return false;
            }
            foreach (string part in fileName.Split('/', '\\'))
            {
                if (part == "..")
                {
                    return false;
                }
            }
            return true;
        }
    }
}

/// <summary>
/// Holds a user id and the MImage it belongs to; the getters return the same values as the public
/// fields.
/// </summary>
public class MIMgaeLoadData
{
    public string userId;

    public UI.MUI.MImage mImage;

    public MIMgaeLoadData(string userId, UI.MUI.MImage mImage)
    {
        this.userId = userId;
        this.mImage = mImage;
    }

    public string GetUserId()
    {
        return this.userId;
    }

    public UI.MUI.MImage GetMImage()
    {
        return this.mImage;
    }
}
