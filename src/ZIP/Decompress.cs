using System;
using System.IO;
using Memory;
using SevenZip.Compression.LZMA;

namespace ZIP
{
    /// <summary>
    /// Unpacks what CoreScript.Encompress writes: 5 LZMA property bytes, an Int32 uncompressed
    /// length, then the LZMA stream.
    /// </summary>
    public class Decompress
    {
        protected byte[] m_bHead = new byte[5];

        /// <summary>
        /// Returns a new buffer from MemoryAllocator holding the unpacked bytes, or null on bad
        /// data. The input buffer is left to the caller.
        /// </summary>
        public MemoryBuffer DecompressInternal(MemoryBuffer buffer)
        {
            if (buffer == null || buffer.size < 9)
            {
                return null;
            }
            MemoryBuffer outBuffer = null;
            try
            {
                MemoryStream inStream = new MemoryStream(buffer.bytes, 0, (int)buffer.size, false);
                inStream.Read(m_bHead, 0, 5);
                Decoder decoder = new Decoder();
                decoder.SetDecoderProperties(m_bHead);
                byte[] lenBytes = new byte[4];
                inStream.Read(lenBytes, 0, 4);
                int originLen = BitConverter.ToInt32(lenBytes, 0);
                if (originLen < 0)
                {
                    return null;
                }
                outBuffer = MemoryAllocator.Instance.GetBuffer((uint)originLen);
                MemoryStream outStream = new MemoryStream(outBuffer.bytes, 0, originLen, true);
                decoder.Code(inStream, outStream, inStream.Length - inStream.Position, originLen, null);
                if (outStream.Position != originLen)
                {
                    MemoryAllocator.Instance.RecoverBuffer(outBuffer);
                    return null;
                }
                return outBuffer;
            }
            catch (Exception e)
            {
                LogSystem.Instance.LogError("ZIP.Decompress failed: " + e.Message);
                if (outBuffer != null)
                {
                    MemoryAllocator.Instance.RecoverBuffer(outBuffer);
                }
                return null;
            }
        }
    }
}
