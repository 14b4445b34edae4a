// Replacement for the LZMA SDK written from its callers: the raw LZMA Encoder/Decoder, over SharpCompress.
using System.IO;
using SharpCompress.Compressors.LZMA;

namespace SevenZip
{
    /// <summary>Progress sink of a coder; every caller passes null.</summary>
    public interface ICodeProgress
    {
    }
}

namespace SevenZip.Compression.LZMA
{
    public class Encoder
    {
        private readonly LzmaEncoderProperties m_props = new LzmaEncoderProperties();

        /// <summary>The 5 property bytes (lc/lp/pb, dictionary size) that a Decoder needs.</summary>
        public void WriteCoderProperties(Stream outStream)
        {
            byte[] props;
            using (LzmaStream probe = new LzmaStream(m_props, false, Stream.Null))
            {
                props = probe.Properties;
            }
            outStream.Write(props, 0, props.Length);
        }

        /// <summary>Compresses inStream to its end, as the SDK does (the sizes are not used).</summary>
        public void Code(Stream inStream, Stream outStream, long inSize, long outSize, ICodeProgress progress)
        {
            LzmaStream lzma = new LzmaStream(m_props, false, outStream);
            inStream.CopyTo(lzma);
            // Disposing flushes the range coder; the output stream stays open.
            lzma.Dispose();
        }
    }

    public class Decoder
    {
        private readonly SharpCompress.Compressors.LZMA.Decoder m_decoder = new SharpCompress.Compressors.LZMA.Decoder();

        public void SetDecoderProperties(byte[] properties)
        {
            m_decoder.SetDecoderProperties(properties);
        }

        /// <summary>Decodes outSize bytes (or up to the end marker when outSize is -1).</summary>
        public void Code(Stream inStream, Stream outStream, long inSize, long outSize, ICodeProgress progress)
        {
            m_decoder.Code(inStream, outStream, inSize, outSize, null);
        }
    }
}
