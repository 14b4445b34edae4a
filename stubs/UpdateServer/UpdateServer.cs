// Stand-in for the game's update/CDN HTTP server (a server that is not rebuilt): serves a folder over
// HTTP on 127.0.0.1 with byte ranges (Range: -> 206), stores each upload the client makes under a
// name of its own in uploads/ and answers with its path there ("uploads/<name>"), and packs the
// folder's LuaE/*.lua into LuaE.bytes.md5 in the layout the client reads: BinaryWriter string
// (lowercase hex MD5 of the rest), then 5 LZMA property bytes, an Int32 unpacked length and the
// LZMA stream of {Int32 count; (string name, Int32 length, bytes)}.
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using SharpCompress.Compressors.LZMA;

namespace UpdateServer
{
    public sealed class Server : IDisposable
    {
        readonly HttpListener m_Listener = new HttpListener();
        readonly string m_Root;
        public readonly int Port;

        public Server(string root, int port)
        {
            m_Root = Path.GetFullPath(root);
            Port = port;
            BuildLuaPackage(m_Root);
            m_Listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            m_Listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Dispose() { try { m_Listener.Close(); } catch (ObjectDisposedException) { } }

        static int Main(string[] args)
        {
            if (args.Length < 2) { Console.Error.WriteLine("usage: UpdateServer <folder> <port>"); return 2; }
            using (new Server(args[0], int.Parse(args[1])))
            {
                Console.WriteLine("UpdateServer: serving " + Path.GetFullPath(args[0]) + " on http://127.0.0.1:" + args[1] + "/");
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }

        /// <summary>Writes root/LuaE.bytes.md5 from root/LuaE/**/*.lua, when that folder exists.</summary>
        public static void BuildLuaPackage(string root)
        {
            string dir = Path.Combine(root, "LuaE");
            if (!Directory.Exists(dir)) return;
            var package = new MemoryStream();
            var w = new BinaryWriter(package);
            string[] files = Directory.GetFiles(dir, "*.lua", SearchOption.AllDirectories);
            Array.Sort(files, StringComparer.Ordinal);
            w.Write(files.Length);
            foreach (string f in files)
            {
                byte[] bytes = File.ReadAllBytes(f);
                w.Write("LuaE/" + Path.GetRelativePath(dir, f).Replace('\\', '/'));
                w.Write(bytes.Length);
                w.Write(bytes);
            }
            byte[] plain = package.ToArray();
            var packed = new MemoryStream();
            using (var lzma = new LzmaStream(new LzmaEncoderProperties(), false, packed))
            {
                packed.Write(lzma.Properties, 0, lzma.Properties.Length);
                packed.Write(BitConverter.GetBytes(plain.Length), 0, 4);
                lzma.Write(plain, 0, plain.Length);
            }
            byte[] content = packed.ToArray();
            var output = new MemoryStream();
            var ow = new BinaryWriter(output);
            ow.Write(Convert.ToHexString(MD5.HashData(content)).ToLowerInvariant());
            ow.Write(content);
            File.WriteAllBytes(Path.Combine(root, "LuaE.bytes.md5"), output.ToArray());
        }

        void Serve()
        {
            while (m_Listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = m_Listener.GetContext(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Answer(ctx));
            }
        }

        void Answer(HttpListenerContext ctx)
        {
            HttpListenerResponse res = ctx.Response;
            try
            {
                string rel = Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath).TrimStart('/');
                if (ctx.Request.HttpMethod == "POST" || ctx.Request.HttpMethod == "PUT") { Upload(ctx, rel); return; }
                string path = Path.GetFullPath(Path.Combine(m_Root, rel));
                if (!path.StartsWith(m_Root) || !File.Exists(path)) { res.StatusCode = 404; res.Close(); return; }
                byte[] data = File.ReadAllBytes(path);
                int start = 0, end = data.Length - 1;
                string range = ctx.Request.Headers["Range"];
                if (range != null && range.StartsWith("bytes="))
                {
                    string[] parts = range.Substring(6).Split('-');
                    start = parts[0].Length > 0 ? int.Parse(parts[0]) : Math.Max(0, data.Length - int.Parse(parts[1]));
                    if (parts[0].Length > 0 && parts[1].Length > 0) end = Math.Min(end, int.Parse(parts[1]));
                    if (start > end) { res.StatusCode = 416; res.AddHeader("Content-Range", "bytes */" + data.Length); res.Close(); return; }
                    res.StatusCode = 206;
                    res.AddHeader("Content-Range", "bytes " + start + "-" + end + "/" + data.Length);
                }
                res.AddHeader("Accept-Ranges", "bytes");
                res.ContentLength64 = end - start + 1;
                if (ctx.Request.HttpMethod != "HEAD") res.OutputStream.Write(data, start, end - start + 1);
                res.Close();
            }
            catch (Exception e)
            {
                try { res.StatusCode = 500; res.Close(); } catch (Exception) { }
                Console.Error.WriteLine("UpdateServer: " + e.Message);
            }
        }

        /// <summary>Stores the body (or, for multipart/form-data, its file part: the last one if there are several) under uploads/ and answers with its URL
        /// relative to the server's root, as the voice server does (the client puts its root URL in front).</summary>
        void Upload(HttpListenerContext ctx, string rel)
        {
            var ms = new MemoryStream();
            ctx.Request.InputStream.CopyTo(ms);
            byte[] body = ms.ToArray();
            string dir = Path.Combine(m_Root, "uploads");
            Directory.CreateDirectory(dir);
            string name = Path.GetFileName(rel);
            if (name.Length == 0) name = "upload";
            string type = ctx.Request.ContentType ?? "";
            int b = type.IndexOf("boundary=", StringComparison.Ordinal);
            if (b >= 0)
            {
                string boundary = "--" + type.Substring(b + 9).Trim('"');
                string text = Encoding.Latin1.GetString(body);
                foreach (string part in text.Split(boundary))
                {
                    int headEnd = part.IndexOf("\r\n\r\n", StringComparison.Ordinal);
                    if (headEnd < 0) continue;
                    string head = part.Substring(0, headEnd);
                    int fn = head.IndexOf("filename=\"", StringComparison.Ordinal);
                    if (fn < 0) continue;
                    name = Path.GetFileName(head.Substring(fn + 10, head.IndexOf('"', fn + 10) - fn - 10));
                    string content = part.Substring(headEnd + 4);
                    if (content.EndsWith("\r\n")) content = content.Substring(0, content.Length - 2);
                    body = Encoding.Latin1.GetBytes(content);
                }
            }
            // Each upload keeps its own file, as a voice server names each voice: a taken name gets a number in front.
            string given = name;
            for (int n = 2; File.Exists(Path.Combine(dir, name)); n++) name = n + "_" + given;
            File.WriteAllBytes(Path.Combine(dir, name), body);
            byte[] answer = Encoding.UTF8.GetBytes("uploads/" + Uri.EscapeDataString(name));
            ctx.Response.ContentLength64 = answer.Length;
            ctx.Response.OutputStream.Write(answer, 0, answer.Length);
            ctx.Response.Close();
        }
    }
}
