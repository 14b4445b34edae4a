/*
 * A download handler that copies each received chunk into a buffer taken from the memory allocator
 * and sized to the expected length. The buffer passed to the constructor backs the base handler.
 * It goes back to the allocator once the expected byte count has arrived or Release is called.
 */
using System;
using UnityEngine;
using UnityEngine.Networking;

namespace Download
{
    public class DownloadBuffer:DownloadHandlerScript
    {
        protected Memory.MemoryBuffer m_bData;
        protected Memory.MemoryBuffer m_bPrebuffer;
        protected int m_iPosition = 0;
        protected int m_iLength = 0;
        public DownloadBuffer(Memory.MemoryBuffer buffer,int size):base(buffer.bytes)
        {
            m_iLength = size;
            m_bPrebuffer = buffer;
            m_iPosition = 0;
            m_bData = Memory.MemoryAllocator.Instance.GetBuffer((uint)size);
        }
        public Memory.MemoryBuffer GetMemoryBuffer()
        {
            return m_bData;
        }
        protected override bool ReceiveData(byte[] data, int datalength)
        {
            base.ReceiveData(data, datalength);
            Array.ConstrainedCopy(data, 0, m_bData.bytes, m_iPosition, datalength);
            m_iPosition += datalength;
            // Example: with a size of 1000 and chunks of 600 and 400 bytes, the position reaches
            // 1000 on the second call and the initial buffer is released. The null check in
            // Release makes later calls do nothing.
            if(m_iPosition  == m_iLength)
            {
                Release();
            }
            LogSystem.Instance.Assert(m_iPosition <= m_iLength, "Position out of range");
            // Returning true tells the handler to keep receiving data.
            return true;
        }
        public void Release()
        {
            if(m_bPrebuffer != null)
            {
                Memory.MemoryAllocator.Instance.RecoverBuffer(m_bPrebuffer);
                m_bPrebuffer = null;
            }
        }
    }
}
