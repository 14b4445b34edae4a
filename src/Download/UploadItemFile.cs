using System;
using Memory;
using UnityEngine;

namespace Download
{
    /// <summary>
    /// Uploads the bytes of a MemoryBuffer as a file field. The buffer stays the caller's: take it
    /// back (Buffer) in the callbacks.
    /// </summary>
    public class UploadItemFile : UploadItemBase
    {
        protected internal string m_strField = string.Empty;
        protected internal string m_strFileName = string.Empty;
        protected internal MemoryBuffer m_Buffer;

        public MemoryBuffer Buffer
        {
            get { return m_Buffer; }
        }

        protected internal override WWWForm BuildForm()
        {
            byte[] data = new byte[m_Buffer.size];
            Array.Copy(m_Buffer.bytes, data, data.Length);
            WWWForm form = new WWWForm();
            form.AddBinaryData(m_strField, data, m_strFileName);
            return form;
        }

        protected internal override void Release()
        {
            base.Release();
            m_strField = string.Empty;
            m_strFileName = string.Empty;
            m_Buffer = null;
        }
    }
}
