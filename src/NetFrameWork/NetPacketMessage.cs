/*
 * Moves serialized packets between game code and the socket layer through a ring buffer. The
 * constructor registers one sending and one receiving instance in the static Send and Receive
 * properties. Sending serializes into a fixed stream buffer, encrypts it in place and writes it
 * framed into the ring, which ReadSendData drains for the socket. Receiving writes raw socket
 * bytes into the ring, and ReadPacket extracts one packet, decrypts it and returns the serializer.
 * A full ring queues copies in m_Waits, pushed in arrival order as space frees; all ring and queue
 * access takes m_RingBufferlocker.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace NetFrameWork
{
    public class NetPacketMessage
    {
        public struct stWaitData
        {
            public ushort wPacketSize;
            public byte[] PackDatas;
        }

        /// <summary>
        /// Room for a packet header, added to both the ring size and the stream buffer size;
        /// ReadPacket needs more than this many bytes in the ring before it tries to read.
        /// </summary>
        protected const int c_iPackHeaderSize = 2;
        /// <summary>
        /// AddWaitPacket drops new data only when the queue holds more than this, so the queue can
        /// reach 129 entries.
        /// </summary>
        public const int c_MaxWaitCount = 128;
        static private NetPacketMessage s_SendInstance = null;
        static private NetPacketMessage s_ReceiveInstance = null;
        public static NetPacketMessage Send { get { return s_SendInstance; } }
        public static NetPacketMessage Receive { get { return s_ReceiveInstance; } }
        //-----------------------------------------------
        protected ByteRingBuffer m_RingBuffer = null;
        private byte[] m_StreamBuffers = null;
        private ISerializer m_Serializer = null;
        private MemoryStream m_Stream = null;
        private ICryptDecoder m_Decoder = null;
        private ICryptEncoder m_Encoder = null;
        protected List<stWaitData> m_Waits = new List<stWaitData>();
        private Object m_RingBufferlocker = new Object();
       
        public NetPacketMessage(int iBufferSize, int iMaxPacketSize, bool bSend)
        {
            int iBuffSize = iBufferSize + c_iPackHeaderSize;
            m_RingBuffer = new ByteRingBuffer(iBuffSize);
            
            // A MemoryStream over a fixed array can't grow, so writing more than iMaxPacketSize
            // plus the header into it throws.
            m_StreamBuffers = new byte[iMaxPacketSize + c_iPackHeaderSize];
            m_Stream = new MemoryStream(m_StreamBuffers);
            // A later instance of the same kind replaces the static one.
            if (bSend)
            {
                m_Serializer = new BinarySerializerWriter(new BinaryWriter(m_Stream));
                s_SendInstance = this;
            }
            else
            {
                m_Serializer = new BinarySerializerReader(new BinaryReader(m_Stream));
                s_ReceiveInstance = this;
            }
         }

        public void SetDecoder(ICryptDecoder coder)
        {
            m_Decoder = coder;
        }

        public void SetEncoder(ICryptEncoder coder)
        {
            m_Encoder = coder;
        }
        

        /// <summary>
        /// Releases the buffers and serializer without clearing the static Send or Receive
        /// reference; the instance can't be used afterwards.
        /// </summary>
        public void Close()
        {
            m_RingBuffer = null;
            m_RingBufferlocker = null;
            m_StreamBuffers = null;
            m_Stream = null;
            m_Serializer = null;
        }

        public ISerializer Serializer
        {
            get { return m_Serializer; }
        }

        public void BeginSend()
        {
            m_Stream.Seek(0, SeekOrigin.Begin);
        }

        public void EndSend()
        {
            // The stream position is the packet length, because BeginSend reset it to 0.
            SendPacket(m_StreamBuffers, (int)m_Stream.Position);
        }

        public void SendPacket(byte bPacketGroup, byte bPacketType, PacketBase packet)
        {
            BeginSend();
            m_Serializer.Serialize(ref bPacketGroup);
            m_Serializer.Serialize(ref bPacketType);
            packet.Serializer(m_Serializer);
            EndSend();
        }

        

        /// <summary>
        /// Encoding and writing share the lock, so packets enter the ring in the order their keys
        /// were advanced. Encoding happens in place, so buffer, often m_StreamBuffers, holds
        /// encrypted bytes afterwards. A full ring queues a copy.
        /// </summary>
        public void SendPacket(byte[] buffer, int packSize)
        {
            lock (m_RingBufferlocker)
            {
                if (m_Encoder != null)
                {
                    m_Encoder.Encode(buffer, packSize);
                }
                bool result = m_RingBuffer.WritePack(buffer, packSize);
                if (result == false)
                {
                    AddWaitPacket(buffer, packSize);
                }
            }
        }

        /// <summary>
        /// Serializes without group or type bytes, copies the result into bDatas and sends nothing;
        /// bDatas must hold the serialized length.
        /// </summary>
        public int PackToByteDatas(PacketBase packet, byte[] bDatas)
        {
            BeginSend();
            packet.Serializer(m_Serializer);
            int iLength = (int)m_Stream.Position;
            Array.ConstrainedCopy(m_StreamBuffers, 0, bDatas, 0, iLength);
            return iLength;
        }

        public void SendPacket(byte bPacketGroup, PacketBase packet)
        {
            BeginSend();
            m_Serializer.Serialize(ref bPacketGroup);
            packet.Serializer(m_Serializer);
            EndSend();
        }
        
        ////读取可发送的数据，此函数中阻止异步操作，使得环型BUFFER的数据先进先出
        public int ReadSendData(byte[] buffer)
        {
            lock (m_RingBufferlocker)
            {
                // Bytes read free ring space, so queued packets are moved in right away, oldest
                // first.
                int iSendSize = m_RingBuffer.ReadData(buffer);
                if (iSendSize > 0)
                    FlushSendWait();
                return iSendSize;
            }
        }

        /// <summary>
        /// Stops at the first packet that still doesn't fit, so later ones can't overtake it;
        /// WritePack matches how SendPacket writes.
        /// </summary>
        void FlushSendWait()
        {
            while (m_Waits.Count > 0)
            {
                stWaitData info = m_Waits[0];
                bool result = m_RingBuffer.WritePack(info.PackDatas, info.wPacketSize);
                if (result == false)
                    break;
                m_Waits.RemoveAt(0);
                info.PackDatas = null;
            }
        }

        /// <summary>
        /// Uses Write rather than WritePack, because received chunks are raw socket bytes, as in
        /// ReceiveData.
        /// </summary>
        void FlushReceiveWait()
        {
            while (m_Waits.Count > 0)
            {
                stWaitData info = m_Waits[0];
                bool result = m_RingBuffer.Write(info.PackDatas, info.wPacketSize);
                if (result == false)
                    break;
                m_Waits.RemoveAt(0);
                info.PackDatas = null;
            }
        }

        //用于Lua
        public ISerializer BuildSerializer(byte[] bDatas,int iDataLen)
        {
            // Replaces the stream contents with iDataLen bytes from bDatas and leaves the position
            // at 0 for reading; iDataLen must fit in the stream buffer.
            m_Stream.Seek(0, SeekOrigin.Begin);
            Array.ConstrainedCopy(bDatas, 0, m_StreamBuffers, 0, iDataLen);
            m_Stream.SetLength(iDataLen);
            return m_Serializer;
        }

        public ISerializer ReadPacket()
        {
            lock (m_RingBufferlocker)
            {
                if (m_RingBuffer.DataSize > c_iPackHeaderSize)
                {
                    m_Stream.Seek(0, SeekOrigin.Begin);
                    int iDataSize = m_RingBuffer.Read(m_Stream);
                    // When no packet is read, queued chunks are moved into the ring before
                    // returning null, so a later call can see them.
                    if (iDataSize <= 0)
                    {
                        FlushReceiveWait();
                        return null;
                    }
                    if (m_Decoder != null)
                    {
                        // Decodes in place before SetLength, so the serializer only sees the
                        // decrypted bytes of this packet.
                        m_Decoder.Decode(m_StreamBuffers, iDataSize);
                    }
                    m_Stream.SetLength(iDataSize);
                    //临时接受的数据处理优先级
                    FlushReceiveWait();
                    // Rewinds so the caller reads from the packet's first byte.
                    m_Stream.Seek(0, SeekOrigin.Begin);
                    return m_Serializer;
                }
                return null;
            }
        }

        

        //-----------------------------------------------
        public bool ReceiveData(byte[] pData, int iDataSize)
        {
            //不清楚Unity中，异步处理接收到的数据时，是否为并发的，所以
            //读取包对象时，也要确保并发不会出错
            lock (m_RingBufferlocker)
            {
                // Once anything is queued, new data also queues even if it would fit, so chunks
                // stay in arrival order. The method returns true even when AddWaitPacket drops the
                // data.
                if (m_Waits.Count > 0 || m_RingBuffer.FreeSize < iDataSize)
                {
                    AddWaitPacket(pData, iDataSize);
                }
                else
                    m_RingBuffer.Write(pData, iDataSize);
            }
            return true;
        }

        /// <summary>
        /// Copies the data so the caller may reuse its buffer; the size is stored as a ushort,
        /// which holds values up to 65535.
        /// </summary>
        void AddWaitPacket(byte[] pPacket, int iPacketSize)
        {
            if (m_Waits.Count > c_MaxWaitCount)
            {
                LogSystem.Instance.LogError("AddWaitPacket error!");
                return;
            }
            stWaitData info = new stWaitData();
            info.wPacketSize = (ushort)iPacketSize;
            info.PackDatas = new byte[iPacketSize];
            Array.ConstrainedCopy(pPacket, 0, info.PackDatas, 0, iPacketSize);
            m_Waits.Add(info);
        }
    }
}
