/*
 * Stores bytes in a fixed-size circular array with separate read and write positions plus a byte
 * count, so full and empty are told apart by m_iDataSize rather than by equal indices. Producers
 * add raw bytes with Write or length-prefixed frames with WritePack, and consumers take raw bytes
 * with ReadData or one whole frame with Read(MemoryStream). Frames carry a 2-byte little-endian
 * length written by WriteShort and parsed by ReadShort, so a frame body is at most 65535 bytes.
 */
using UnityEngine;
using System;
using System.IO;
using System.Net.Sockets;


namespace NetFrameWork
{
    public class ByteRingBuffer : IDisposable
    {
        protected byte[] m_RingBuffers = null;
        protected int m_iBufferSize = 0;
        protected int m_iReadIndex = 0;
        protected int m_iWriteIndex = 0;
        protected int m_iDataSize = 0;
        public ByteRingBuffer(int InBufferSize)
        {
            // A size of 0 or less leaves no array, so Alloc must be called before any read or
            // write.
            if (InBufferSize > 0)
                Alloc(InBufferSize);
            else
                m_RingBuffers = null;
        }

        public int DataSize
        {
            get { return m_iDataSize; }
        }
        public int FreeSize
        {
            get { return m_iBufferSize - m_iDataSize; }
        }
        public int BufferSize
        {
            get { return m_iBufferSize; }
        }
        public void Alloc(int iBufferSize)
        {
            // The assertion requires the buffer to be empty, because m_iDataSize itself is not
            // reset here while both indices and the array are replaced.
            LogSystem.Instance.Assert(m_iDataSize == 0, "ByteRingBuffer Alloc");

            m_iBufferSize = iBufferSize;
            m_iReadIndex = m_iWriteIndex = 0;
            m_RingBuffers = new byte[m_iBufferSize];
        }
        /// <summary>
        /// Copies up to buffer.Length bytes in at most two pieces, the tail of the array and then
        /// its start. Example: size 8, read 6, write 2, 4 bytes held, 10-byte buffer: the first
        /// piece is min(10, min(4, 2)) = 2 bytes and the index becomes 8, then Up = min(8, 2) = 2
        /// bytes from 0, so the index is 2, the result 4 and DataSize 0.
        /// </summary>
        public int ReadData(byte[] buffer)
        {
            if (m_iDataSize == 0)
                return 0;
            int ReadLen = 0;
            if (m_iReadIndex < m_iWriteIndex)
            {
                ReadLen = Math.Min(buffer.Length, m_iWriteIndex - m_iReadIndex);
                Array.ConstrainedCopy(m_RingBuffers, m_iReadIndex, buffer, 0, ReadLen);
                m_iReadIndex += ReadLen;
            }
            else
            {
                ReadLen = Math.Min(buffer.Length, Math.Min(m_iDataSize, m_iBufferSize - m_iReadIndex));
                Array.ConstrainedCopy(m_RingBuffers, m_iReadIndex, buffer, 0, ReadLen);
                m_iReadIndex += ReadLen;
                if (ReadLen < buffer.Length)
                {
                    LogSystem.Instance.Assert(m_iReadIndex == m_iBufferSize, "ReadData");
                    int Up = Math.Min(buffer.Length - ReadLen, m_iWriteIndex);
                    Array.ConstrainedCopy(m_RingBuffers, 0, buffer, ReadLen, Up);
                    m_iReadIndex = Up;
                    LogSystem.Instance.Assert(m_iReadIndex <= m_iWriteIndex, "ReadData");
                    ReadLen += Up;
                }
            }
            m_iDataSize -= ReadLen;
            if (m_iReadIndex == m_iBufferSize) m_iReadIndex = 0;
            LogSystem.Instance.Assert(m_iReadIndex < m_iBufferSize, "ReadData");
            return ReadLen;
        }

        /// <summary>
        /// Room for the 2-byte prefix and the body is checked up front because WriteShort checks no
        /// space; the length is cast to ushort, so it carries iDataSize modulo 65536.
        /// </summary>
        public bool WritePack(byte[] pData, int iDataSize)
        {
            if (FreeSize < iDataSize + 2)
            {
                return false;
            }
            ushort nsize = (ushort)iDataSize;
            WriteShort(nsize);
            Write(pData, iDataSize);
            return true;
        }
        public bool Write(byte[] pData, int iDataSize)
        {
            if (FreeSize < iDataSize)
            {
                return false;
            }
            if (m_iWriteIndex < m_iReadIndex)
            {
                Array.ConstrainedCopy(pData, 0, m_RingBuffers, m_iWriteIndex, iDataSize);
                m_iWriteIndex += iDataSize;
                LogSystem.Instance.Assert(m_iWriteIndex <= m_iBufferSize, "Write");
            }
            else
            {
                //first 
                int Copy = Math.Min(m_iBufferSize - m_iWriteIndex, iDataSize);
                LogSystem.Instance.Assert(Copy > 0, "Write");
                Array.ConstrainedCopy(pData, 0, m_RingBuffers, m_iWriteIndex, Copy);
                m_iWriteIndex += Copy;

                // The part that did not fit before the array end goes to the start. Example: size
                // 8, write 6, read 3, 4 bytes: Copy = 2 and the index reaches 8, then Up = 2 and
                // the index is 2, at or below the read index 3.
                int Up = iDataSize - Copy;
                if (Up > 0)
                {
                    Array.ConstrainedCopy(pData, Copy, m_RingBuffers, 0, Up);
                    m_iWriteIndex = Up;
                    LogSystem.Instance.Assert(m_iWriteIndex <= m_iReadIndex, "Wirte");
                }
            }
            m_iDataSize += iDataSize;
            if (m_iWriteIndex == m_iBufferSize) m_iWriteIndex = 0;
            return true;

        }
        /// <summary>
        /// Reads the low byte then the high byte, wrapping the index with modulo after each, so a
        /// prefix split across the array end still parses; bytes 0x34 then 0x12 give 0x1234.
        /// </summary>
        public ushort ReadShort()
        {
            LogSystem.Instance.Assert(DataSize >= 2, "ReadShort");
            byte b1 = m_RingBuffers[m_iReadIndex];
            m_iReadIndex = (m_iReadIndex + 1) % m_iBufferSize;

            byte b2 = m_RingBuffers[m_iReadIndex];
            m_iReadIndex = (m_iReadIndex + 1) % m_iBufferSize;

            m_iDataSize -= 2;
            return (ushort)(b1 | (b2 << 8));
        }

        /// <summary>
        /// Writes the low byte first to match ReadShort; callers must already have reserved 2 bytes
        /// of FreeSize, as WritePack does.
        /// </summary>
        public void WriteShort(ushort s)
        {
            byte b1 = (byte)(s & 0xFF);
            byte b2 = (byte)((s & 0xFF00) >> 8);

            m_RingBuffers[m_iWriteIndex] = b1;
            m_iWriteIndex = (m_iWriteIndex + 1) % m_iBufferSize;

            m_RingBuffers[m_iWriteIndex] = b2;
            m_iWriteIndex = (m_iWriteIndex + 1) % m_iBufferSize;
            m_iDataSize += 2;
        }
        public int Read(MemoryStream stream)
        {
            // Fewer than 2 buffered bytes (no whole length prefix) returns -1 and consumes nothing.
            if (m_iDataSize < 2)
                //ringbuffer中数据不足以构成一个数据包，直接返回
                return -1;
            //保存读指针，如果该数据包还未收完，将数据插入到ringbuffer队首，数据大小也需要做相应调整
            int nOldReadIndex = m_iReadIndex;
            int nOldSize = m_iDataSize;
            ushort nsize = ReadShort();
            // Example: after the prefix 3 bytes remain and nsize is 5, so the frame is incomplete
            // and nothing is consumed.
            if (nsize > m_iDataSize)
            {
                m_iReadIndex = nOldReadIndex;
                m_iDataSize = nOldSize;
                return -1;
            }
            // The body may wrap: with size 8 and the index at 7 after the prefix, nsize 4 gives 1
            // byte from the end and 3 from the start, leaving the index at 3.
            int nFirstCopySize = Math.Min(m_iBufferSize - m_iReadIndex, (int)nsize);
            stream.Write(m_RingBuffers, m_iReadIndex, nFirstCopySize);
            m_iReadIndex += nFirstCopySize;
            int nSecondCopySize = nsize - nFirstCopySize;
            if (nSecondCopySize > 0)
            {
                stream.Write(m_RingBuffers, 0, nSecondCopySize);
                m_iReadIndex = nSecondCopySize;
            }
            m_iDataSize -= nsize;
            if (m_iReadIndex == m_iBufferSize)
                m_iReadIndex = 0;
            LogSystem.Instance.Assert(m_iReadIndex < m_iBufferSize, "Read");
            return (int)nsize;
        }

        ~ByteRingBuffer()
        {
            Dispose(false);
        }
        /// <summary>
        /// Only the array reference is dropped, and only on an explicit Dispose; the finalizer path
        /// does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_RingBuffers = null;
            }
            if (disposing)
                GC.SuppressFinalize(this);
        }
        public void Dispose()
        {
            Dispose(true);
        }

    }
}
