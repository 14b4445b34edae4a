/*
 * Computes a file's MD5 as a lowercase hex string, reading the file in 16 KB chunks through
 * buffers that each instance owns. Relative names are resolved against the data path and middle
 * directory. A file that cannot be opened yields an empty string instead of a hash.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace Download
{
     public class CalculateFileMD5
    {
        /// <summary>
        /// 16 × 1024 = 16384 bytes per read.
        /// </summary>
        protected const int bufferSize = 1024 * 16;
        protected byte[] md5OutBuffer = new byte[bufferSize];
        protected byte[] md5JudgeBuffer = new byte[bufferSize];
        /// <summary>
        /// Shared by GetFullPath and ByteToHexStr. GetFullPath's string is fully built before
        /// hashing reuses the builder.
        /// </summary>
        protected StringBuilder s_strBuilder = new StringBuilder(256);
        protected virtual string GetFullPath(string strFileName, bool isFullPath = false)
        {
            if (isFullPath) return strFileName;
            else
            {
                s_strBuilder.Length = 0;
                return s_strBuilder.Append(FileSystem.Instance.DataPath).Append(FileSystem.Instance.strMidDir)
                    .Append(strFileName).ToString();
            }
        }
        private string ByteToHexStr(byte[] bytes)
        {
            string returnStr = "";
            if (bytes != null)
            {
                s_strBuilder.Length = 0;
                for (int i = 0; i < bytes.Length; i++)
                {
                    // Two lowercase hex digits per byte, so a 16-byte MD5 hash becomes 32
                    // characters.
                    s_strBuilder.Append(bytes[i].ToString("x2"));
                }
                returnStr = s_strBuilder.ToString();
            }
            return returnStr;
        }

        public string GetMD5ByHashAlgorithm(string fileName, bool isFullPath)
        {
            BinaryReader streamFile = null;
            fileName = GetFullPath(fileName, isFullPath);
            if (!FileSystem.Instance.OpenBinaryReader(fileName, out streamFile, true))
            {
                return string.Empty;
            }

            HashAlgorithm provider = new MD5CryptoServiceProvider();
            int bytescount = 0;
            while ((bytescount = streamFile.Read(md5JudgeBuffer, 0, md5JudgeBuffer.Length)) > 0)
            {
                provider.TransformBlock(md5JudgeBuffer, 0, bytescount, md5OutBuffer, 0);
            }
            // An empty final block completes the hash after the last chunk; provider.Hash is only
            // available after this call.
            provider.TransformFinalBlock(md5JudgeBuffer, 0, 0);
            string returnStr = ByteToHexStr(provider.Hash);
            provider.Clear();
            FileSystem.Instance.CloseOpeningFile(fileName, streamFile.BaseStream);
            streamFile.Close();
            // Zeroes both buffers and resets the builder once the hex string has been taken.
            Clear();
            return returnStr;
        }


        public void Clear()
        {
            s_strBuilder.Length = 0;
            Array.Clear(md5JudgeBuffer, 0, md5JudgeBuffer.Length);
            Array.Clear(md5OutBuffer, 0, md5OutBuffer.Length);
        }
    }
}
