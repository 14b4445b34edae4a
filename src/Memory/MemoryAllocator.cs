/*
 * Pools byte buffers below a size threshold so they can be reused instead of reallocated, with a
 * singleton allocator, the buffer type it hands out and a debug tracker. Pooled buffers are kept
 * sorted by array length. GetBuffer and GetFixedBuffer take a matching buffer out by binary search
 * or allocate a new one, RecoverBuffer puts it back in order, and GC frees pooled buffers from the
 * smallest up. m_iNowAllocBytes counts bytes of pool-sized buffers this allocator created and has
 * not freed, whether handed out or pooled, and drives the trimming limits. Pool changes happen
 * under m_lock.
 */
using System;
using System.Collections.Generic;
//--------------------------------
using System.Diagnostics;
//--------------------------------

namespace Memory
{
    public class MemoryAllocator
    {
        static private MemoryAllocator s_Instance;
        /// <summary>
        /// Creates the single instance on first access.
        /// </summary>
        public static MemoryAllocator Instance
        {
            get
            {
                if (s_Instance == null)
                {
                    s_Instance = new MemoryAllocator();
                }
                return s_Instance;
            }
        }

        /// <summary>
        /// Default for m_iMaxAllocBytes, the level GC(true) trims the counter down to.
        /// </summary>
        public static ulong MAX_ALLOC_BYTES = 20971520;  //20M
        /// <summary>
        /// Default for m_iPeakAllocBytes: if the counter is above it when a buffer is returned, the
        /// whole pool is freed.
        /// </summary>
        public static ulong PEAK_ALLOC_BYTES = 31457280; //30M

        /// <summary>
        /// Requests at or above this size bypass the pool: they are allocated fresh, are not
        /// counted in m_iNowAllocBytes and are not taken back by RecoverBuffer.
        /// </summary>
        protected ulong m_iThresholdValue = 5242880;    //5MB 
        public ulong iThresholdValue
        {
            get { return m_iThresholdValue; }
        }
        /// <summary>
        /// Idle buffers sorted by bytes.Length ascending; BinaryFind depends on this order.
        /// </summary>
        protected List<MemoryBuffer> m_buffers = new List<MemoryBuffer>();
        protected ulong m_iNowAllocBytes = 0;
        public ulong iNowAllocBytes
        {
            get { return m_iNowAllocBytes; }
        }
        protected ulong m_iMaxAllocBytes = MAX_ALLOC_BYTES;
        protected ulong m_iPeakAllocBytes = PEAK_ALLOC_BYTES;
        protected object m_lock = new object();

        public void Init()
        { }

        /// <summary>
        /// Finds the upper bound for the buffer's length, so it lands after any buffers of equal
        /// length: with lengths [4, 8, 8, 16], inserting 8 ends with iPos = 3. Returns the index
        /// used.
        /// </summary>
        protected int BinaryInsert(MemoryBuffer buffer)
        {
            int iPos = 0;
            int iEnd = m_buffers.Count - 1;
            while (iPos <= iEnd)
            {
                int iMid = (iEnd + iPos) >> 1;
                if (buffer.bytes.Length < m_buffers[iMid].bytes.Length)
                {
                    iEnd = iMid - 1;
                }
                else
                {
                    iPos = iMid + 1;
                }
            }

            m_buffers.Insert(iPos, buffer);
            return iPos;
        }

        /// <summary>
        /// Returns the index of a buffer of exactly this length if one exists, otherwise the index
        /// of the first longer buffer, which is Count when all are shorter: with [4, 8, 16], a
        /// search for 10 gives 2 and a search for 20 gives 3.
        /// </summary>
        protected int BinaryFind(uint length)
        {
            int iPos = 0;
            int iEnd = m_buffers.Count - 1;
            while (iPos <= iEnd)
            {
                int iMid = (iEnd + iPos) >> 1;
                if (m_buffers[iMid].bytes.Length == length)
                    return iMid;

                if (length < m_buffers[iMid].bytes.Length)
                {
                    iEnd = iMid - 1;
                }
                else
                {
                    iPos = iMid + 1;
                }
            }

            return iPos;
        }

        /// <summary>
        /// May return a buffer longer than requested, namely the shortest pooled one that is long
        /// enough. m_size records the requested length, so callers should use size rather than
        /// bytes.Length. A request for 10 with pooled lengths [4, 8, 16] takes the 16-byte buffer
        /// and leaves [4, 8].
        /// </summary>
        public MemoryBuffer GetBuffer(uint length)
        {
            lock(m_lock){
                MemoryBuffer buffer = null;
                // Large buffers are not counted, matching RecoverBuffer, which does not keep them.
                if (length >= m_iThresholdValue)
                {
                    buffer = new MemoryBuffer(length);
                }
                else
                {
                    if (m_buffers.Count == 0)
                    {
                        m_iNowAllocBytes += length;
                        buffer = new MemoryBuffer(length);
                    }
                    else
                    {
                        int iIndex = BinaryFind(length);
                        // No pooled buffer is long enough, so a new one is made and counted.
                        // Reusing a pooled buffer leaves the counter unchanged, because its bytes
                        // were counted when it was created.
                        if (iIndex >= m_buffers.Count)
                        {
                            m_iNowAllocBytes += length;
                            buffer = new MemoryBuffer(length);
                        }
                        else
                        {
                            buffer = m_buffers[iIndex];
                            m_buffers.RemoveAt(iIndex);
                        }
                    }
                }
                buffer.m_size = length;
                return buffer;
            }
        }

        /// <summary>
        /// Like GetBuffer, but it only reuses a buffer whose length equals the request, so
        /// bytes.Length equals size.
        /// </summary>
        public MemoryBuffer GetFixedBuffer(uint length)
        {
            lock (m_lock)
            {
                MemoryBuffer buffer = null;
                if (length >= m_iThresholdValue)
                {
                    buffer = new MemoryBuffer(length);
                }
                else
                {
                    if (m_buffers.Count == 0)
                    {
                        m_iNowAllocBytes += length;
                        buffer = new MemoryBuffer(length);
                    }
                    else
                    {
                        int iIndex = BinaryFind(length);
                        // BinaryFind may land on a longer buffer; in that case a new buffer is
                        // allocated instead of reusing it.
                        if (iIndex >= m_buffers.Count || m_buffers[iIndex].bytes.Length != length)
                        {
                            m_iNowAllocBytes += length;
                            buffer = new MemoryBuffer(length);
                        }
                        else
                        {
                            buffer = m_buffers[iIndex];
                            m_buffers.RemoveAt(iIndex);
                        }
                    }
                }
                buffer.m_size = length;
                return buffer;
            }
        }

        /// <summary>
        /// Returns a buffer to the pool; a null buffer or array only logs an error. The counter is
        /// not lowered here, because a pooled buffer still holds its bytes.
        /// </summary>
        public void RecoverBuffer(MemoryBuffer buffer)
        {
            lock (m_lock)
            {
                if (buffer == null || buffer.bytes == null)
                {
                    LogSystem.Instance.LogError("Recovery error, buffer is empty.");
                    return;
                }
                // Nothing is subtracted when a large buffer is dropped, because large buffers were
                // never counted.
                if (buffer.bytes.Length >= (int)m_iThresholdValue)
                {
                    return;//直接给GC回收
                }

                int iIndex = BinaryInsert(buffer);
                // When counted bytes exceed the peak limit, GC(false) empties the whole pool,
                // including the buffer just inserted. After LimitData the peak is 0, so any
                // counted bytes trigger this.
                if (m_iNowAllocBytes > m_iPeakAllocBytes)
                {
                    //All buffers are being used, someting is wrong,only gc clear
                    GC(false);
                }

                return;
            }
        }

        /// <summary>
        /// Frees the shortest pooled buffer (index 0) and subtracts its length from the counter,
        /// returning false only when the pool is empty. The freed MemoryBuffer's bytes becomes
        /// null. GC calls it with m_lock held.
        /// </summary>
        protected bool TryClearBuffer()
        {
            if (m_buffers.Count == 0)
                return false;

            MemoryBuffer buffer = m_buffers[0];
            // A pooled entry without an array is removed without touching the counter.
            if (buffer == null || buffer.bytes == null)
            {
                //Must be exists
                LogSystem.Instance.LogError("Clear buffer error, exsit empty memory.");
                m_buffers.RemoveAt(0);
                return true;
            }

            m_iNowAllocBytes -= (uint)buffer.bytes.Length;

            buffer.m_bytes = null;
            buffer.m_size = 0;
            m_buffers.RemoveAt(0);
            return true;
        }

        /// <summary>
        /// isClear true trims the smallest buffers first until the counter is at or below
        /// m_iMaxAllocBytes or the pool runs out. With a 20 MB limit, 22 MB counted and pooled
        /// buffers of 1, 1 and 2 MB, the two 1 MB buffers are freed, leaving 20 MB. isClear false
        /// frees every pooled buffer. Handed-out buffers stay counted either way. The lock is
        /// re-entered when RecoverBuffer calls this, which a C# lock allows on the same thread.
        /// </summary>
        public void GC(bool isClear = false)
        {
           lock (m_lock)
            {
                if (isClear)
                {
                    while (m_iNowAllocBytes > m_iMaxAllocBytes)
                    {
                        if (!TryClearBuffer())
                        {
                            break;
                        }
                    }
                }
                else
                {
                    while(TryClearBuffer()){}
                }

            }
        }

        /// <summary>
        /// Sets both limits to 0 without taking the lock. Until RecoverData restores the defaults,
        /// the next GC(true) frees the whole pool, and so does the next RecoverBuffer of a small
        /// buffer while any bytes are counted.
        /// </summary>
        public void LimitData()
        { 
            m_iMaxAllocBytes = 0;
            m_iPeakAllocBytes = 0;
        }

        public void RecoverData()
        {
            m_iMaxAllocBytes = MAX_ALLOC_BYTES;
            m_iPeakAllocBytes = PEAK_ALLOC_BYTES;
        }
    }

    /// <summary>
    /// Debug bookkeeping of buffers in use and idle. Calls to the Conditional methods are removed
    /// unless OPEN_MEMORY_TEST is defined. UseTotalMemory and IdleTotalMemory are always compiled
    /// and return 0 while their lists don't exist.
    /// </summary>
    internal class MemoryAllocatorTest
    {
        protected internal static List<MemoryBuffer> m_ltUserd;
        protected internal static List<MemoryBuffer> m_ltIdle;

        /// <summary>
        /// Records a buffer as in use and removes it from the idle list; a buffer already in use
        /// logs an error instead, and so do buffers over the threshold.
        /// </summary>
        [Conditional("OPEN_MEMORY_TEST")]
        protected internal static void UseMemory(MemoryBuffer buffer)
        {
            if ((ulong)buffer.bytes.Length > MemoryAllocator.Instance.iThresholdValue)
            {
                LogSystem.Instance.LogError("Check big memory " + buffer.bytes.Length);
            }

            if (buffer == null)
                LogSystem.Instance.LogError("Can not use null memory.");

            if (m_ltUserd == null)
                m_ltUserd = new List<MemoryBuffer>();
            if (m_ltUserd.Contains(buffer))
            {
                LogSystem.Instance.LogError("Repet use memory.");
            }
            else
            {
                m_ltUserd.Add(buffer);
                if (m_ltIdle != null)
                    m_ltIdle.Remove(buffer);
            }
        }

        /// <summary>
        /// Moves a buffer from the used list to the idle list, or drops it when it is at or above
        /// the threshold, as RecoverBuffer does. A buffer not in use, or already idle, only logs an
        /// error.
        /// </summary>
        [Conditional("OPEN_MEMORY_TEST")]
        protected internal static void RecoverMemory(MemoryBuffer buffer)
        {
            if (buffer == null)
            {
                LogSystem.Instance.LogError("Can not recovery null memory.");
            }
            else if (m_ltUserd == null)
            {
                LogSystem.Instance.LogError("Used list is empty.");
            }
            else
            {
                if (m_ltIdle == null)
                    m_ltIdle = new List<MemoryBuffer>();
                if (!m_ltUserd.Contains(buffer))
                {
                    LogSystem.Instance.LogError("Used list not found.");
                }
                else if (m_ltIdle.Contains(buffer))
                {
                    LogSystem.Instance.LogError("Idle list is exists.");
                }
                else
                {
                    m_ltUserd.Remove(buffer);
                    if ((ulong)buffer.bytes.Length < MemoryAllocator.Instance.iThresholdValue)
                    {
                        m_ltIdle.Add(buffer);
                    }
                }
            }
        }

        /// <summary>
        /// Checks that the element at index is no shorter than its left neighbour and no longer
        /// than its right one, so the list is still sorted around an insert. A one-element list
        /// always passes.
        /// </summary>
        [Conditional("OPEN_MEMORY_TEST")]
        protected internal static void CheckIndex(List<MemoryBuffer> list, int index)
        {
            if (list.Count == 1)
                return;

            if (index == 0 && list[index].bytes.Length <= list[index + 1].bytes.Length)
                return;
            if (index == list.Count - 1 && list[index].bytes.Length >= list[index - 1].bytes.Length)
                return;
            if (list[index].bytes.Length >= list[index - 1].bytes.Length && list[index].bytes.Length <= list[index + 1].bytes.Length)
                return;

            LogSystem.Instance.LogError("Memory list index error.");
        }

        //-----------------------------------------------------------------------------
        protected internal static List<long> m_ltMemoryProfiles;
        protected internal static List<int> m_ltMemoryProfilesIndex;
        protected internal static List<long> m_ltMemorys;
        protected internal static uint m_ltMemoryProfilesLength;

        /// <summary>
        /// Starts a profile with a baseline sample at position 0 and remembers the length being
        /// profiled; the lists are created on first use.
        /// </summary>
        [Conditional("OPEN_MEMORY_TEST")]
        protected internal static void StartMemoryProfile(uint length)
        {
            if (m_ltMemoryProfiles == null)
            {
                m_ltMemoryProfiles = new List<long>();
                m_ltMemoryProfilesIndex = new List<int>();
                m_ltMemorys = new List<long>();
            }
            m_ltMemoryProfiles.Add(0);
            m_ltMemoryProfilesIndex.Add(0);
            m_ltMemoryProfilesLength = length;
        }

        /// <summary>
        /// Appends a sample tagged with the caller's index; StartMemoryProfile must have run first,
        /// because the lists are created there.
        /// </summary>
        [Conditional("OPEN_MEMORY_TEST")]
        protected internal static void RecordMemoryProfile(int index)
        {
            m_ltMemoryProfiles.Add(0);
            m_ltMemoryProfilesIndex.Add(index);
        }

        /// <summary>
        /// Subtracts the baseline from each later sample and logs an error for any negative result.
        /// It then stores last minus first in m_ltMemorys and clears the samples for the next
        /// profile, so it expects the baseline from StartMemoryProfile to be present.
        /// </summary>
        [Conditional("OPEN_MEMORY_TEST")]
        protected internal static void EndMemoryProfile()
        {
            for (int i = 1; i < m_ltMemoryProfiles.Count; i++)
            {
                long iUseMemory = m_ltMemoryProfiles[i] - m_ltMemoryProfiles[0];
                if(iUseMemory <0)
                {
                    LogSystem.Instance.LogError("Memory happen gc.index:"+m_ltMemoryProfilesIndex[i]+",length:" + m_ltMemoryProfilesLength);
                }
                
            }
            m_ltMemorys.Add(m_ltMemoryProfiles[m_ltMemoryProfiles.Count - 1] - m_ltMemoryProfiles[0]);
            m_ltMemoryProfiles.Clear();
            m_ltMemoryProfilesIndex.Clear();
        }
        //-----------------------------------------------------------------------------

        [Conditional("OPEN_MEMORY_TEST")]
        protected internal static void TryClearBuffer(MemoryBuffer buffer)
        {
            // Checks that a buffer freed by the allocator is idle and not in use, then drops it
            // from the idle list; both lists must already exist.
            if (m_ltUserd.Contains(buffer))
            {
                LogSystem.Instance.LogError("Memory clear is used");
            }
            if (!m_ltIdle.Contains(buffer))
            {
                LogSystem.Instance.LogError("Memory clear is not idle");
            }
            m_ltIdle.Remove(buffer);
        }

        // -----------------------------------------------------------------------------
        public static ulong UseTotalMemory()
        {
            // Sums the array lengths of tracked in-use buffers, not their requested sizes.
            ulong count = 0;
            if (m_ltUserd != null)
            {
                for (int i = 0; i < m_ltUserd.Count; i++)
                    count += (ulong)m_ltUserd[i].bytes.Length;
            }
            return count;
        }

        public static ulong IdleTotalMemory()
        {
            ulong count = 0;
            if (m_ltIdle != null)
            {
                for (int i = 0; i < m_ltIdle.Count; i++)
                    count += (ulong)m_ltIdle[i].bytes.Length;
            }
            return count;
        }

        //---------------------------------------------------------------------------
    }

    /// <summary>
    /// A byte array plus a logical size. Only code in this assembly can construct one or set its
    /// fields. The allocator sets m_size on every hand-out, and for GetBuffer it can be below
    /// bytes.Length.
    /// </summary>
    public class MemoryBuffer
    {
        protected internal uint m_size = 0;
        public uint size
        {
            get { return m_size; }
        }
        protected internal byte[] m_bytes = null;
        public byte[] bytes
        {
            get { return m_bytes; }
        }
        protected internal MemoryBuffer(uint buffLen)
        {
            m_bytes = new byte[buffLen];
        }

        //--------------------------------------------------------------------------
    }
}
