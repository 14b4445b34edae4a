/*
 * Exercises the download stack against the local update server that GameFixture starts. It covers
 * plain URL downloads into a temp file and memory, retries that end in an HTTP error, versioned
 * resources checked against MD5s from a version list the tests write themselves, a big-file range
 * that resumes from a partly written temp file, and uploads. Serve puts files into the server's
 * folder, and each test waits on its callbacks by running frames with RunUntil. Tests that load a
 * version list load an empty one in finally, so later tests see no leftover entries.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using Download;
using Memory;
using Xunit;

/// <summary>Downloads from the UpdateServer stand-in into the data folder, versioned files, resume, uploads.</summary>
[Collection("Game")]
public class DownloadTests
{
    readonly GameFixture m_Game;
    readonly string m_Url;
    public DownloadTests(GameFixture game) { m_Game = game; m_Url = "http://127.0.0.1:" + game.Port + "/"; }

    /// <summary>
    /// Seeding Random with the length makes the data repeatable for each size. The sizes 3000, 3001
    /// and 3002 below give three different contents.
    /// </summary>
    static byte[] RandomBytes(int n) { var b = new byte[n]; new Random(n).NextBytes(b); return b; }
    /// <summary>
    /// Lower-case hex is the form the version list carries, and the form of the temp file name in
    /// the resume test.
    /// </summary>
    static string Md5(byte[] data) { return Convert.ToHexString(MD5.HashData(data)).ToLowerInvariant(); }

    void Serve(string rel, byte[] data)
    {
        string path = Path.Combine(m_Game.ServerRoot, rel);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllBytes(path, data);
    }

    /// <summary>The server version list as DownloadResVersion.ParseServerVersion reads it (isPackage: with range starts).</summary>
    static void LoadServerList(params (string name, DownloadResVersion.EFileFlag flag, int ver, byte[] data, int start)[] files)
    {
        // After the count, each entry is written as name, flag byte, version, length, MD5 text and
        // range start. The parse must accept the stream, or the test fails here.
        var ms = new MemoryStream();
        var w = new BinaryWriter(ms);
        w.Write(files.Length);
        foreach (var f in files)
        {
            w.Write(f.name); w.Write((byte)f.flag); w.Write(f.ver); w.Write(f.data.Length); w.Write(Md5(f.data)); w.Write(f.start);
        }
        ms.Position = 0;
        Assert.True(DownloadResVersion.Instance.ParseServerVersion(new BinaryReader(ms), true));
    }

    [Fact]
    public void DownloadForUrlFetchesAServedFileIntoATempFileAndMemory()
    {
        byte[] data = RandomBytes(200 * 1024);
        Serve("t4dl/hello.bin", data);
        DownloadItem done = null;
        float progress = 0;
        // Progress keeps its maximum, so the check below shows that 1 was reached at some point,
        // not only at the end.
        DownloadItem item = DownloadManager.Instance.DownloadForURL(m_Url + "t4dl/hello.bin", i => done = i,
            (i, e) => throw new Exception(e), p => progress = Math.Max(progress, p), true, 0);
        Assert.True(GameFixture.RunUntil(() => done != null, 300) >= 0, "no success; state " + item.State);

        Assert.Same(item, done);
        Assert.Equal(EDownloadState.Completed, item.State);
        // size is the data length, but the pooled array can be longer, so only the first
        // data.Length bytes are compared.
        Assert.Equal((uint)data.Length, item.Data.bData.size);
        Assert.Equal(data, item.Data.bData.bytes.AsSpan(0, data.Length).ToArray());
        string temp = FileSystem.Instance.GetFullPath(item.Data.fileName);
        Assert.Equal(data, File.ReadAllBytes(temp));
        Assert.Equal(1f, progress);

        // Given back, the item is pooled on the next frame and its temp file deleted.
        Assert.True(DownloadManager.Instance.DestoryItem(item));
        Frames(1);
        Assert.False(File.Exists(temp));
    }

    [Fact]
    public void AMissingFileIsRetriedThenReportedAsAnError()
    {
        string error = null;
        DownloadItem item = DownloadManager.Instance.DownloadForURL(m_Url + "t4dl/missing.bin", i => throw new Exception("found"),
            (i, e) => error = e, null, true, 0);
        // 600 frames leave room for the retries before the error callback runs.
        Assert.True(GameFixture.RunUntil(() => error != null, 600) >= 0, "no error; state " + item.State);
        Assert.Contains("404", error);
        Assert.Equal(EDownloadState.Error, item.State);
        DownloadManager.Instance.DestoryItem(item);
    }

    [Fact]
    public void AVersionedFileIsCheckedByMd5WrittenIntoPlaceAndNotFetchedAgain()
    {
        byte[] good = RandomBytes(3000), other = RandomBytes(3001), listed = RandomBytes(3002);
        Serve("t4res/v/good.bin", good);
        Serve("t4res/v/bad.bin", other);
        // Any big-file URL left by another test is cleared. The resource root points at t4res/ on
        // the local server, where Serve put both files.
        DownloadDispatch.Instance.SetBigFileURL("");
        DownloadDispatch.Instance.SetResRoot(m_Url + "t4res/");
        // bad.bin is listed with the MD5 of other content than the server has.
        LoadServerList(("v/good.bin", DownloadResVersion.EFileFlag.PublishFile, 1, good, 0),
                       ("v/bad.bin", DownloadResVersion.EFileFlag.PublishFile, 1, listed, 0));
        try
        {
            string ok = null, failed = null;
            MemoryBuffer got = null;
            DownloadDispatch.Instance.GetResource("v/good.bin").OnSuccess((f, b, a) => { ok = f; got = b; }).Start(true, 0);
            // bad.bin's listed MD5 belongs to other bytes, so its download fails the check. As the
            // asserts show, it is reported as a write failure and never written.
            DownloadDispatch.Instance.GetResource("v/bad.bin").OnSuccess((f, b, a) => ok = "bad").OnError((f, a, e) => failed = f + ":" + e).Start(true, 0);
            Assert.True(GameFixture.RunUntil(() => ok != null && failed != null, 600) >= 0, "ok=" + ok + " failed=" + failed);

            Assert.Equal("v/good.bin", ok);
            Assert.Equal(good, got.bytes.AsSpan(0, (int)got.size).ToArray());
            Assert.Equal(good, File.ReadAllBytes(FileSystem.Instance.GetFullPath("v/good.bin")));
            Assert.False(DownloadResVersion.Instance.IsNeedDownLoad("v/good.bin"));
            Assert.Equal("v/bad.bin:Write file failed.", failed);
            Assert.False(FileSystem.Instance.Exists("v/bad.bin"));

            // Up to date on disk: answered at once, without the server.
            File.Delete(Path.Combine(m_Game.ServerRoot, "t4res/v/good.bin"));
            string again = null;
            DownloadDispatch.Instance.GetResource("v/good.bin").OnSuccess((f, b, a) => again = f).Start(true, 0);
            Assert.Equal("v/good.bin", again);

            // AsyncCheckFileMD5 hashes the listed files: the written one is current, the other is not there.
            LoadServerList(("v/good.bin", DownloadResVersion.EFileFlag.PublishFile, 1, good, 0),
                           ("v/bad.bin", DownloadResVersion.EFileFlag.PublishFile, 1, listed, 0));
            bool checkedAll = false;
            AsyncCheckFileMD5.Instance.Init();
            AsyncCheckFileMD5.Instance.Begin(() => checkedAll = true, null);
            Assert.True(GameFixture.RunUntil(() => checkedAll, 200) >= 0);
            // good.bin matches its listed MD5 on disk, while bad.bin was never written, so only
            // bad.bin still needs a download.
            Assert.False(DownloadResVersion.Instance.IsNeedDownLoad("v/good.bin"));
            Assert.True(DownloadResVersion.Instance.IsNeedDownLoad("v/bad.bin"));
        }
        finally { LoadServerList(); }
    }

    [Fact]
    public void ABigFileRangeResumesAfterTheBytesAlreadyInItsTempFile()
    {
        // Version3/ResData.bytes holds the file at offset 1000; its first 100 000 bytes on the server are spoiled,
        // so only a download that resumes after the bytes already on disk passes the MD5 check.
        byte[] content = RandomBytes(300 * 1024);
        // The server file holds 1000 zero bytes, then the 307200 content bytes with their first
        // 100000 cleared, then 500 more. The list entry's start of 1000 and version 3 point the
        // request at that range of Version3/ResData.bytes.
        const int start = 1000, have = 100000;
        byte[] pack = new byte[start + content.Length + 500];
        content.CopyTo(pack, start);
        Array.Clear(pack, start, have);
        Serve("t4big/Version3/ResData.bytes", pack);
        DownloadDispatch.Instance.SetResRoot(m_Url + "t4res/");
        DownloadDispatch.Instance.SetBigFileURL(m_Url + "t4big/");
        LoadServerList(("big/b.bin", DownloadResVersion.EFileFlag.DowmLoadFile, 3, content, start));
        try
        {
            string ok = null, failed = null;
            bool running = false;
            DownloadDispatch.Instance.GetResource("big/b.bin").OnSuccess((f, b, a) => ok = f).OnError((f, a, e) => failed = e)
                .OnProgress((p, a) => running = true).Start(false, 0);
            // Waiting for progress makes sure the range request is under way before it is dropped.
            Assert.True(GameFixture.RunUntil(() => running, 50) >= 0);

            // The connection is dropped (as when the game closes its downloads) while the first bytes are on disk.
            DownloadManager.Instance.CloseHttpDownload(1);
            // The temp file is named by the content's MD5 and gets the true first 100000 bytes, as
            // if they had arrived before the drop.
            File.WriteAllBytes(FileSystem.Instance.GetFullPath("DownloadTemp/" + Md5(content)), content.AsSpan(0, have).ToArray());
            // The counter is read now, so the later difference counts only the resumed request:
            // 307200 - 100000 = 207200 bytes.
            long requested = DownloadGlobal.DownloadRequestSize;

            Assert.True(GameFixture.RunUntil(() => ok != null || failed != null, 600) >= 0);
            Assert.Null(failed);
            // Only the rest of the range was asked for.
            Assert.Equal(content.Length - have, DownloadGlobal.DownloadRequestSize - requested);
            // The whole content can only match if the first 100000 bytes came from the temp file,
            // since the server's copy of them is zero.
            Assert.Equal(content, File.ReadAllBytes(FileSystem.Instance.GetFullPath("big/b.bin")));
        }
        finally
        {
            DownloadDispatch.Instance.SetBigFileURL("");
            LoadServerList();
        }
    }

    [Fact]
    public void UploadsReachTheServerAndAnUnreachableOneReportsItsError()
    {
        // One 5000-byte buffer serves both uploads. It goes back to the allocator only after both
        // callbacks have run.
        MemoryBuffer buffer = MemoryAllocator.Instance.GetBuffer(5000);
        byte[] data = RandomBytes(5000);
        data.CopyTo(buffer.bytes, 0);
        string answer = null, error = null;
        UploadManager.Instance.UploadBytes(m_Url + "upload", "file", "t4voice.bin", buffer, i => { answer = i.GetText(); i.Destory(); }, (i, e) => error = e);
        // FreePort finds a port and closes it again, so nothing listens there and this upload's
        // error callback fires.
        UploadManager.Instance.UploadBytes("http://127.0.0.1:" + GameFixture.FreePort() + "/upload", "file", "lost.bin", buffer, i => answer = "lost", (i, e) => { error = e; i.Destory(); });
        Assert.True(GameFixture.RunUntil(() => answer != null && error != null, 300) >= 0, "answer=" + answer + " error=" + error);

        Assert.EndsWith("uploads/t4voice.bin", answer);
        Assert.Equal(data, File.ReadAllBytes(Path.Combine(m_Game.ServerRoot, "uploads", "t4voice.bin")));
        Assert.False(string.IsNullOrEmpty(error));
        MemoryAllocator.Instance.RecoverBuffer(buffer);
    }
}
