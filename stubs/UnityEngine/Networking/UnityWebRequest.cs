// Stand-in for the Unity engine (a host that is not rebuilt): UnityWebRequest doing real HTTP with HttpClient (and file:// reads) on a
// background task. The response reaches the handler on the main thread (each frame, or when isDone/progress is read there): the
// Content-Length first, then the body in chunks; "Range:" is sent as given (206 answers pass through), HTTP >= 400 sets error.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequestAsyncOperation : AsyncOperation { }

    public class UnityWebRequest : IDisposable
    {
        public const string kHttpVerbGET = "GET", kHttpVerbHEAD = "HEAD", kHttpVerbPOST = "POST", kHttpVerbPUT = "PUT";
        const int ChunkSize = 64 * 1024, MaxQueuedChunks = 256;

        static readonly HttpClient s_Client = new HttpClient(new SocketsHttpHandler { UseProxy = false, AllowAutoRedirect = true, AutomaticDecompression = System.Net.DecompressionMethods.None })
        { Timeout = Timeout.InfiniteTimeSpan };

        // What the background task hands to the main thread, in order.
        sealed class Event { public int kind; public byte[] data; public int code; public string reason; public long? length; public string error; }

        readonly Dictionary<string, string> m_RequestHeaders = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        readonly Queue<Event> m_Events = new Queue<Event>();
        readonly SemaphoreSlim m_Room = new SemaphoreSlim(MaxQueuedChunks);
        CancellationTokenSource m_Cancel;
        UnityWebRequestAsyncOperation m_Op;
        bool m_Sent, m_Done, m_Disposed, m_Pumping;
        ulong m_Downloaded;
        long? m_ContentLength;

        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
        {
            this.url = url; this.method = method; this.downloadHandler = downloadHandler; this.uploadHandler = uploadHandler;
        }

        /// <summary>
        /// Unity throws InvalidOperationException when url or method is changed after
        /// SendWebRequest. These setters have no such check, so whether a late change reaches the
        /// request depends on when the background task reads them.
        /// </summary>
        public string url { get; set; }
        public string method { get; set; } = kHttpVerbGET;
        public DownloadHandler downloadHandler { get; set; }
        public UploadHandler uploadHandler { get; set; }
        /// <summary>Seconds before the request fails with "Request timeout"; 0 = none.</summary>
        public int timeout { get; set; }
        public bool disposeDownloadHandlerOnDispose { get; set; } = true;
        public bool disposeUploadHandlerOnDispose { get; set; } = true;

        public long responseCode { get; private set; }
        public string error { get; private set; }
        public bool isHttpError { get { return responseCode >= 400; } }
        public bool isDone { get { Pump(); return m_Done; } }
        public ulong downloadedBytes { get { Pump(); return m_Downloaded; } }
        /// <summary>0 before Send, 1 when done, else the handler's own progress if it computes one, else bytes over Content-Length.</summary>
        public float downloadProgress
        {
            get
            {
                Pump();
                if (!m_Sent) return 0f;
                if (m_Done) return 1f;
                if (downloadHandler != null && downloadHandler.OwnProgress) return downloadHandler.Progress();
                return m_ContentLength > 0 ? Mathf.Clamp01((float)m_Downloaded / m_ContentLength.Value) : 0f;
            }
        }

        /// <summary>
        /// Unity also throws InvalidOperationException once the request has been sent. This stub
        /// has no such check: a header set after SendWebRequest is stored, and it is sent only if
        /// the background task has not yet copied the headers into its message.
        /// </summary>
        public void SetRequestHeader(string name, string value)
        {
            if (string.IsNullOrEmpty(name)) throw new ArgumentException("Cannot set a Request Header with a null or empty name");
            m_RequestHeaders[name] = value;
        }
        public string GetRequestHeader(string name) { return m_RequestHeaders.TryGetValue(name, out string v) ? v : null; }

        public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer(), null); }
        public static UnityWebRequest Put(string uri, byte[] bodyData)
        {
            return new UnityWebRequest(uri, kHttpVerbPUT, new DownloadHandlerBuffer(), new UploadHandlerRaw(bodyData) { contentType = "application/octet-stream" });
        }
        public static UnityWebRequest Put(string uri, string bodyData) { return Put(uri, Encoding.UTF8.GetBytes(bodyData ?? "")); }
        public static UnityWebRequest Post(string uri, WWWForm formData)
        {
            var r = new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), new UploadHandlerRaw(formData.data));
            foreach (var h in formData.headers)
            {
                if (string.Equals(h.Key, "Content-Type", StringComparison.OrdinalIgnoreCase)) r.uploadHandler.contentType = h.Value;
                else r.SetRequestHeader(h.Key, h.Value);
            }
            return r;
        }

        [Obsolete("Use SendWebRequest.")] public AsyncOperation Send() { return SendWebRequest(); }
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (m_Sent) throw new InvalidOperationException("UnityWebRequest has already been sent; its field cannot be altered");
            m_Sent = true;
            m_Op = new UnityWebRequestAsyncOperation();
            m_Cancel = new CancellationTokenSource();
            if (timeout > 0) m_Cancel.CancelAfter(TimeSpan.FromSeconds(timeout));
            CancellationToken token = m_Cancel.Token;
            Task.Run(() => Run(token));
            AsyncWork.Add(() => { Pump(); return m_Done || m_Disposed; });
            return m_Op;
        }

        void Enqueue(Event e) { lock (m_Events) m_Events.Enqueue(e); }
        async Task Run(CancellationToken token)
        {
            try
            {
                if (url != null && (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) || (Path.IsPathRooted(url) && !url.Contains("://")))) { await ReadFile(token); return; }
                var msg = new HttpRequestMessage(new HttpMethod(method), url);
                byte[] body = uploadHandler?.data;
                if (body != null)
                {
                    msg.Content = new ByteArrayContent(body);
                    string type = uploadHandler.contentType ?? GetRequestHeader("Content-Type") ?? "application/octet-stream";
                    msg.Content.Headers.TryAddWithoutValidation("Content-Type", type);
                }
                foreach (var h in m_RequestHeaders)
                {
                    if (msg.Headers.TryAddWithoutValidation(h.Key, h.Value)) continue;
                    if (msg.Content != null && !string.Equals(h.Key, "Content-Type", StringComparison.OrdinalIgnoreCase)) msg.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                }
                using (HttpResponseMessage resp = await s_Client.SendAsync(msg, HttpCompletionOption.ResponseHeadersRead, token))
                {
                    Enqueue(new Event { kind = 0, code = (int)resp.StatusCode, reason = resp.ReasonPhrase, length = resp.Content.Headers.ContentLength });
                    if (method != kHttpVerbHEAD)
                        using (Stream s = await resp.Content.ReadAsStreamAsync(token)) await Pipe(s, token);
                }
                Enqueue(new Event { kind = 2 });
            }
            catch (OperationCanceledException) { Enqueue(new Event { kind = 2, error = m_Disposed ? "Request aborted" : "Request timeout" }); }
            catch (HttpRequestException e) { Enqueue(new Event { kind = 2, error = e.InnerException is System.Net.Sockets.SocketException se && se.SocketErrorCode == System.Net.Sockets.SocketError.HostNotFound ? "Cannot resolve destination host" : "Cannot connect to destination host" }); }
            catch (Exception e) { Enqueue(new Event { kind = 2, error = e.Message }); }
        }
        async Task Pipe(Stream s, CancellationToken token)
        {
            var buf = new byte[ChunkSize];
            int n;
            while ((n = await s.ReadAsync(buf, 0, buf.Length, token)) > 0)
            {
                await m_Room.WaitAsync(token);
                var chunk = new byte[n];
                Buffer.BlockCopy(buf, 0, chunk, 0, n);
                Enqueue(new Event { kind = 1, data = chunk });
            }
        }
        // A local file, honouring "Range: bytes=a-b" with a 206 as a server would.
        async Task ReadFile(CancellationToken token)
        {
            string path = url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? Uri.UnescapeDataString(url.Substring(7)) : url;
            if (!File.Exists(path)) { Enqueue(new Event { kind = 2, error = "Cannot connect to destination host" }); return; }
            using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                long start = 0, end = fs.Length - 1;
                int code = 200;
                string range = GetRequestHeader("Range");
                if (range != null && range.StartsWith("bytes="))
                {
                    string[] p = range.Substring(6).Split('-');
                    if (long.TryParse(p[0], out long a)) { start = a; if (p.Length > 1 && long.TryParse(p[1], out long b)) end = Math.Min(b, end); code = 206; }
                }
                long len = Math.Max(0, end - start + 1);
                Enqueue(new Event { kind = 0, code = code, reason = code == 206 ? "Partial Content" : "OK", length = len });
                if (method != kHttpVerbHEAD && len > 0)
                {
                    fs.Position = start;
                    await Pipe(new LimitedStream(fs, len), token);
                }
            }
            Enqueue(new Event { kind = 2 });
        }
        sealed class LimitedStream : Stream
        {
            readonly Stream m_S; long m_Left;
            public LimitedStream(Stream s, long length) { m_S = s; m_Left = length; }
            public override int Read(byte[] buffer, int offset, int count)
            {
                int n = m_S.Read(buffer, offset, (int)Math.Min(count, m_Left));
                m_Left -= n;
                return n;
            }
            public override bool CanRead { get { return true; } }
            public override bool CanSeek { get { return false; } }
            public override bool CanWrite { get { return false; } }
            public override long Length { get { throw new NotSupportedException(); } }
            public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
            public override void Flush() { }
            public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
            public override void SetLength(long value) { throw new NotSupportedException(); }
            public override void Write(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
        }

        /// <summary>Hands what arrived to the handler; only on the main thread, as Unity calls handlers there, and never after Dispose.</summary>
        void Pump()
        {
            if (!m_Sent || m_Done || m_Disposed || m_Pumping || !EngineHost.IsMainThread) return;
            m_Pumping = true;
            try
            {
                while (!m_Done)
                {
                    Event e;
                    lock (m_Events) { if (m_Events.Count == 0) break; e = m_Events.Dequeue(); }
                    if (e.kind == 0)
                    {
                        responseCode = e.code;
                        m_ContentLength = e.length;
                        if (e.length.HasValue && downloadHandler != null) downloadHandler.ContentLength((ulong)e.length.Value);
                        if (e.code >= 400) error = "HTTP/1.1 " + e.code + " " + e.reason;
                    }
                    else if (e.kind == 1)
                    {
                        m_Room.Release();
                        m_Downloaded += (ulong)e.data.Length;
                        if (downloadHandler != null && !downloadHandler.Deliver(e.data, e.data.Length)) Finish("Request aborted", true);
                    }
                    else Finish(e.error ?? error, e.error != null);
                }
            }
            finally { m_Pumping = false; }
        }
        void Finish(string err, bool network)
        {
            if (m_Done) return;
            m_Done = true;
            error = err;
            if (network) m_Cancel?.Cancel();
            downloadHandler?.Complete();
            m_Op?.SetDone();
        }

        public void Dispose()
        {
            if (m_Disposed) return;
            m_Disposed = true;
            m_Cancel?.Cancel();
            if (disposeDownloadHandlerOnDispose) downloadHandler?.Dispose();
            if (disposeUploadHandlerOnDispose) uploadHandler?.Dispose();
        }
    }
}
