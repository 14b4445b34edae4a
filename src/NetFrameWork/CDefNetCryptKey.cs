/*
 * Provides packet byte ciphers for the network layer: a key holder with a fixed multiply-add step,
 * a table-based encoder and decoder that use it, and pass-through coders that only copy. Each
 * Encode or Decode call first advances its key once, then derives one byte from the key and
 * transforms every byte with it. The two sides therefore stay in step only if they start from the
 * same key and process the same packets in the same order. The decoder makes its key at
 * construction and exposes it through GetPublicKey; the encoder takes a key through SetPublicKey.
 */
using System;

namespace NetFrameWork
{
	public class CDefNetCryptKey
	{
        private UInt32 m_ulKey = 0;
		//------------------------------------------------------------------------------
		public void CreateKey()
		{
			// Random.Range with int arguments excludes the upper bound, so the random part is 0 to
			// 65534 before the XOR with the frame count.
			m_ulKey = (UInt32)(UnityEngine.Random.Range(0, 65535) ^ UnityEngine.Time.frameCount);
		}
		//------------------------------------------------------------------------------
		public void SetKey( UInt32 ulKey )
		{
			m_ulKey = ulKey;
		}
		//------------------------------------------------------------------------------
		public void Changekey()
		{
			// UInt32 arithmetic wraps modulo 2^32 in the default unchecked context; both table
			// coders call this once per packet before reading the key.
			m_ulKey = m_ulKey*37313513 + 313272523;
		}
		//------------------------------------------------------------------------------
		public UInt32 GetKey()
		{
			return m_ulKey;
		}

		/// <summary>
		/// Substitution table indexed by byte value; Encode looks up each XOR-ed byte here.
		/// </summary>
		public static byte[] s_EncodeMap = new byte[]{
			64, 132, 240, 190, 45, 184, 13, 223, 110, 233, 127, 46, 155, 244, 7, 217, 189, 53, 159, 111,
			81, 109, 221, 207, 14, 52, 57, 34, 16, 28, 143, 78, 3, 182, 175, 229, 245, 133, 17, 36, 50, 167,
			187, 228, 131, 162, 234, 6, 112, 242, 9, 255, 209, 129, 150, 48, 210, 26, 156, 168, 181, 56, 87,
			246, 205, 96, 177, 79, 40, 125, 47, 212, 31, 35, 148, 206, 179, 69, 33, 130, 145, 62, 94, 67, 149,
			98, 172, 158, 60, 197, 174, 135, 113, 200, 196, 178, 230, 97, 169, 76, 19, 90, 55, 70, 1, 237, 152,
			24, 180, 115, 201, 42, 88, 151, 238, 123, 104, 25, 144, 124, 136, 191, 203, 59, 77, 72, 63, 101, 211,
			218, 74, 139, 51, 141, 208, 103, 84, 171, 163, 247, 49, 213, 227, 164, 226, 251, 39, 183, 89, 43, 27,
			249, 5, 93, 126, 116, 198, 147, 170, 161, 154, 224, 186, 122, 215, 10, 214, 142, 185, 222, 243, 58, 66,
			12, 11, 92, 0, 235, 37, 30, 71, 193, 91, 15, 4, 219, 20, 44, 225, 75, 18, 137, 199, 140,
			121, 232, 120, 253, 105, 85, 82, 21, 23, 192, 99, 118, 86, 119, 8, 202, 195, 157, 153, 102, 194, 231,
			107, 108, 188, 220, 254, 68, 138, 241, 134, 165, 83, 95, 128, 100, 173, 32, 80, 54, 146, 61, 117, 216,
			38, 65, 114, 250, 41, 176, 22, 73, 252, 239, 166, 29, 106, 204, 2, 248, 160, 236,
		};

		/// <summary>
		/// Table that Decode looks each received byte up in, before the XOR.
		/// </summary>
		public static byte[] s_DecodeMap = new byte[]{
		176, 104, 252, 32, 184, 152, 47, 14, 208, 50, 165, 174, 173, 6, 24, 183, 28, 38, 190, 100, 186, 201, 244,
		202, 107, 117, 57, 150, 29, 249, 179, 72, 231, 78, 27, 73, 39, 178, 238, 146, 68, 242, 111, 149, 187, 4,
		11, 70, 55, 140, 40, 132, 25, 17, 233, 102, 61, 26, 171, 123, 88, 235, 81, 126, 0, 239, 172, 83, 221, 77,
		103, 180, 125, 245, 130, 189, 99, 124, 31, 67, 232, 20, 200, 226, 136, 199, 206, 62, 112, 148, 101, 182, 175,
		153, 82, 227, 65, 97, 85, 204, 229, 127, 213, 135, 116, 198, 250, 216, 217, 21, 8, 19, 48, 92, 240, 109, 155,
		236, 205, 207, 196, 194, 163, 115, 119, 69, 154, 10, 228, 53, 79, 44, 1, 37, 224, 91, 120, 191, 222, 131, 193,
		133, 167, 30, 118, 80, 234, 157, 74, 84, 54, 113, 106, 212, 160, 12, 58, 211, 87, 18, 254, 159, 45, 138, 143,
		225, 248, 41, 59, 98, 158, 137, 86, 230, 90, 34, 243, 66, 95, 76, 108, 60, 33, 147, 5, 168, 162, 42, 218,
		16, 3, 121, 203, 181, 214, 210, 94, 89, 156, 192, 93, 110, 209, 122, 251, 64, 75, 23, 134, 52, 56, 128, 71,
		141, 166, 164, 237, 15, 129, 185, 219, 22, 169, 7, 161, 188, 144, 142, 43, 35, 96, 215, 195, 9, 46, 177, 255,
		105, 114, 247, 2, 223, 49, 170, 13, 36, 63, 139, 253, 151, 241, 145, 246, 197, 220, 51,
		};
	}

	//加密接口
	public class CDefNetCryptEncoder : ICryptEncoder
	{
		private CDefNetCryptKey	m_Key = new CDefNetCryptKey();

        /// <summary>
        /// Reads the first 4 bytes of key as a UInt32 in platform byte order, the same layout
        /// GetPublicKey writes, so key must hold at least 4 bytes.
        /// </summary>
        public virtual bool SetPublicKey(byte[] key, int iLength)
		{
			m_Key.SetKey(BitConverter.ToUInt32(key, 0));
			return true;
		}

		public float GetMaxMulti()
		{
			return 1;
		}

		public bool CanUseSameBuff()
		{
			return true;
		}

		public int Encode(byte[] pBuff, int nLen)
		{
			// In-place variant, where source and destination are the same array.
			return _Encode(pBuff, nLen, pBuff, nLen);
		}

		public int Encode(byte[] pDes, int nDesLen,byte[] pSrc, int nSrcLen)
		{
			return _Encode(pDes, nDesLen, pSrc, nSrcLen);
		}

		private int _Encode(byte[] pDes, int nDesLen, byte[] pSrc, int nSrcLen)
		{
			if(pSrc == null || pDes == null)
				return 0;

			// An empty or too-short request returns 0 before the key is advanced, so it doesn't
			// shift the key sequence.
			if(nDesLen < nSrcLen || nSrcLen == 0)
				return 0;

			m_Key.Changekey();
			// Uses bits 22 to 29 of the key: a key of 0x01400000 gives 0x01400000 >> 22 = 5, so p
			// = 5.
			byte p = (byte)(m_Key.GetKey() >> 22);
			for(int i = 0; i < nSrcLen; i++)
			{
				// XOR with p first, then table lookup, while Decode applies the two steps in the
				// other order; the mask keeps the index within 0 to 255.
				int index = (pSrc[i]^p) & 0xff;
                pDes[i] = CDefNetCryptKey.s_EncodeMap[index];
			}
			return nSrcLen;
		}
	};

	//解密接口
	public class CDefNetCryptDecoder : ICryptDecoder
	{
		private CDefNetCryptKey	m_Key = new CDefNetCryptKey();

		public CDefNetCryptDecoder()
		{
			// GetPublicKey returns the current key, which equals this starting value only until
			// the first Decode advances it.
			m_Key.CreateKey();
		}

		/// <summary>
		/// Writes the key's 4 bytes in platform byte order and returns 4, so bBuffer must have room
		/// for them.
		/// </summary>
		public int GetPublicKey(byte[] bBuffer)
		{
            byte[] pKey = BitConverter.GetBytes(m_Key.GetKey());
			for(int i = 0; i < pKey.Length; i++)
			{
				bBuffer[i] = pKey[i];
			}
			return pKey.Length;
		}

		public float GetMaxMulti()
		{
			return 1;
		}

		public bool CanUseSameBuff()
		{
			return true;
		}

		public int Decode(byte[] pBuff, int nLen)
		{
			return _Decode(pBuff, nLen, pBuff, nLen); 
		}

		public int Decode(byte[] pDes, int nDesLen, byte[] pSrc, int nSrcLen)
		{
			return _Decode(pDes, nDesLen, pSrc, nSrcLen);
		}

		private int _Decode(byte[] pDes, int nDesLen, byte[] pSrc, int nSrcLen)
		{
			if(pSrc == null || pDes == null)
				return 0;

			if(nDesLen < nSrcLen || nSrcLen == 0)
				return 0;

			m_Key.Changekey();
			byte p = (byte)(m_Key.GetKey() >> 22);
			for(int i = 0; i < nSrcLen; i++)
			{
				// Lookup first, then XOR with the key byte for this packet.
				int index = (int)pSrc[i];
				pDes[i] = (byte)(CDefNetCryptKey.s_DecodeMap[index]^p);
			}
			return nSrcLen;
		}
	};

    //加密接口
    public class CNullCryptEncoder : ICryptEncoder
    {
        public bool SetPublicKey(byte[] key, int iLength)
        {
            return true;
        }

        public float GetMaxMulti()
        {
            return 1;
        }

        public bool CanUseSameBuff()
        {
            return true;
        }

        /// <summary>
        /// 空，不做操作
        /// </summary>
        /// <param name="pBuff"></param>
        /// <param name="nLen"></param>
        /// <returns></returns>
        public int Encode(byte[] pBuff, int nLen)
        {
            return pBuff == null ? 0 : nLen;
        }

        public int Encode(byte[] pDes, int nDesLen, byte[] pSrc, int nSrcLen)
        {
            if (pSrc == null || pDes == null)
                return 0;

            // Unlike the table coder, an empty source is accepted: nothing is copied and 0 is
            // returned.
            if (nDesLen < nSrcLen)
                return 0;

            Array.ConstrainedCopy(pSrc, 0, pDes, 0, nSrcLen);
            return nSrcLen;
        }
    };

    //解密接口
    public class CNullCryptDecoder : ICryptDecoder
    {
        /// <summary>
        /// Writes nothing and reports a 0-byte key.
        /// </summary>
        public int GetPublicKey(byte[] bBuffer)
        {
            return 0;
        }

        public float GetMaxMulti()
        {
            return 1;
        }

        public bool CanUseSameBuff()
        {
            return true;
        }

        public int Decode(byte[] pBuff, int nLen)
        {
            return pBuff == null ? 0 : nLen;
        }

        public int Decode(byte[] pDes, int nDesLen, byte[] pSrc, int nSrcLen)
        {
            if (pSrc == null || pDes == null)
                return 0;

            if (nDesLen < nSrcLen)
                return 0;

            Array.ConstrainedCopy(pSrc, 0, pDes, 0, nSrcLen);
            return nSrcLen;
        }
    };
}
