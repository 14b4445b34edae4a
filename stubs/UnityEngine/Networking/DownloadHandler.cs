// Stand-in for the Unity engine (a host that is not rebuilt): UnityEngine.Networking download and upload handlers and WWWForm.
// A request hands a handler the body on the main thread in chunks no larger than a DownloadHandlerScript's preallocated buffer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace UnityEngine.Networking
{
    public class DownloadHandler : IDisposable
    {
        internal DownloadHandler() { }

        public byte[] data { get { return GetData(); } }
        public string text { get { return GetText(); } }

        protected virtual byte[] GetData() { return null; }
        protected virtual string GetText()
        {
            byte[] d = GetData();
            return d == null ? null : TextAsset.Decode(d);
        }
        /// <summary>Takes a piece of the body; false aborts the request.</summary>
        protected virtual bool ReceiveData(byte[] data, int dataLength) { return true; }
        protected virtual void ReceiveContentLengthHeader(ulong contentLength) { ReceiveContentLength((int)contentLength); }
        /// <summary>The older form, called before the data when the response has a Content-Length.</summary>
        protected virtual void ReceiveContentLength(int contentLength) { }
        protected virtual void CompleteContent() { }
        protected virtual float GetProgress() { return 0f; }
        /// <summary>
        /// Dispose does nothing in this stub, whereas Unity's handlers free their native buffers
        /// here.
        /// </summary>
        public virtual void Dispose() { }

        static readonly Dictionary<Type, bool> s_HasProgress = new Dictionary<Type, bool>();
        /// <summary>Whether the handler's type computes its own progress (overrides GetProgress).</summary>
        internal bool OwnProgress
        {
            get
            {
                lock (s_HasProgress)
                {
                    if (!s_HasProgress.TryGetValue(GetType(), out bool has))
                        s_HasProgress[GetType()] = has = GetType().GetMethod("GetProgress", BindingFlags.Instance | BindingFlags.NonPublic).DeclaringType != typeof(DownloadHandler);
                    return has;
                }
            }
        }
        internal float Progress() { return GetProgress(); }
        internal void ContentLength(ulong length) { ReceiveContentLengthHeader(length); }
        internal virtual bool Deliver(byte[] chunk, int length) { return ReceiveData(chunk, length); }
        internal void Complete() { CompleteContent(); }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler
    {
        readonly MemoryStream m_Stream = new MemoryStream();
        public DownloadHandlerBuffer() { }
        protected override bool ReceiveData(byte[] data, int dataLength) { m_Stream.Write(data, 0, dataLength); return true; }
        protected override byte[] GetData() { return m_Stream.ToArray(); }
    }

    public class DownloadHandlerScript : DownloadHandler
    {
        readonly byte[] m_Buffer;
        public DownloadHandlerScript(byte[] preallocatedBuffer)
        {
            if (preallocatedBuffer == null || preallocatedBuffer.Length < 1) throw new ArgumentException("Cannot create preallocated download handler with null or empty buffer.");
            m_Buffer = preallocatedBuffer;
        }
        // The body goes through the preallocated buffer, one buffer-full at a time, as Unity does.
        internal override bool Deliver(byte[] chunk, int length)
        {
            for (int off = 0; off < length; off += m_Buffer.Length)
            {
                int n = Math.Min(m_Buffer.Length, length - off);
                Array.Copy(chunk, off, m_Buffer, 0, n);
                if (!ReceiveData(m_Buffer, n)) return false;
            }
            return true;
        }
    }

    public class UploadHandler : IDisposable
    {
        internal byte[] m_Data;
        internal UploadHandler() { }
        public byte[] data { get { return m_Data; } }
        public string contentType { get; set; }
        public virtual void Dispose() { }
    }

    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) { m_Data = data; }
    }
}

namespace UnityEngine
{
    /// <summary>Form fields and files, sent as multipart/form-data.</summary>
    public class WWWForm
    {
        readonly List<(string name, byte[] data, string fileName, string mime)> m_Parts = new List<(string, byte[], string, string)>();
        readonly string m_Boundary = "unity-stand-in-" + Guid.NewGuid().ToString("N");

        public void AddField(string fieldName, string value) { AddField(fieldName, value, Encoding.UTF8); }
        public void AddField(string fieldName, string value, Encoding e) { m_Parts.Add((fieldName, e.GetBytes(value ?? ""), null, "text/plain; charset=\"" + e.WebName + "\"")); }
        public void AddBinaryData(string fieldName, byte[] contents, string fileName) { AddBinaryData(fieldName, contents, fileName, null); }
        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
        {
            m_Parts.Add((fieldName, contents ?? new byte[0], fileName ?? fieldName + ".dat", mimeType ?? "application/octet-stream"));
        }

        public Dictionary<string, string> headers
        {
            // The Content-Type header is always multipart/form-data in this stub, and data below
            // always builds a multipart body, even when the form holds only text fields; Unity
            // instead sends such a form as application/x-www-form-urlencoded and encodes data to
            // match.
            get { return new Dictionary<string, string> { { "Content-Type", "multipart/form-data; boundary=\"" + m_Boundary + "\"" } }; }
        }
        public byte[] data
        {
            get
            {
                var ms = new MemoryStream();
                void W(string s) { byte[] b = Encoding.UTF8.GetBytes(s); ms.Write(b, 0, b.Length); }
                foreach (var p in m_Parts)
                {
                    W("--" + m_Boundary + "\r\nContent-Type: " + p.mime + "\r\nContent-disposition: form-data; name=\"" + p.name + "\"");
                    if (p.fileName != null) W("; filename=\"" + p.fileName + "\"");
                    W("\r\n\r\n");
                    ms.Write(p.data, 0, p.data.Length);
                    W("\r\n");
                }
                W("--" + m_Boundary + "--\r\n");
                return ms.ToArray();
            }
        }
    }
}
