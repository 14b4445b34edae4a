/*
 * Builds a tag-to-files index from a binary buffer. Parser reads an Int32 count followed by that
 * many pairs of length-prefixed tag and file-name strings. Each tag is added once to m_ltTags in
 * first-seen order, and each file name goes to that tag's list; repeated calls add to the existing
 * index. GetAllTags and GetFileListForTag return the stored lists themselves. Release clears and
 * nulls both collections.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Memory;

namespace GameEntry.Base
{
    internal class TagFileManager : CoreSingleton<TagFileManager>
    {
        protected System.Collections.Generic.List<string> m_ltTags = new System.Collections.Generic.List<string>();
        protected System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> m_DataDic = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>();

        public void Parser(MemoryBuffer buffer)
        {
            if (null == buffer || buffer.size == 0)
                return;

            byte[] dataBytes = buffer.bytes;
            // The stream covers the whole array, not just buffer.size bytes, so the leading count
            // alone decides how much is read.
            BinaryReader reader = new BinaryReader(new MemoryStream(dataBytes));
            reader.BaseStream.Position = 0;
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                string tag = reader.ReadString();
                string fileName = reader.ReadString();
                if(!m_ltTags.Contains(tag))
                {
                    m_ltTags.Add(tag);
                }
                System.Collections.Generic.List<string> fileLt = null;
                m_DataDic.TryGetValue(tag, out fileLt);
                if(fileLt == null)
                {
                    fileLt = new System.Collections.Generic.List<string>();
                    m_DataDic[tag] = fileLt;
                }
                // Repeated tag and file pairs are added again, so a list can hold the same name
                // twice.
                fileLt.Add(fileName);
            }
            reader.BaseStream.Close();
            reader.Close();
        }

        public System.Collections.Generic.List<string> GetAllTags()
        {
            return m_ltTags;
        }

        /// <summary>
        /// Returns null for an unknown tag. The list returned is the stored one, so changing it
        /// changes the index.
        /// </summary>
        public System.Collections.Generic.List<string> GetFileListForTag(string tag)
        {
            System.Collections.Generic.List<string> files = null;
            m_DataDic.TryGetValue(tag, out files);
            return files;
        }

        public void Release()
        {
            if(m_ltTags != null)
            {
                m_ltTags.Clear();
                m_ltTags = null;
            }
            if(m_DataDic != null)
            {
                m_DataDic.Clear();
                m_DataDic = null;
            }
        }
    }
}
