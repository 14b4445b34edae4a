/*
 * Checks the CoreScript helpers by calling them from Lua through LuaManager and reading the
 * results back as Lua globals with GameFixture.LuaGlobal. The compression case runs the other way:
 * Lua packs a file, and C# unpacks it with ZIP.Decompress. All three tests share the one booted
 * game of the "Game" collection, so the __c_ globals they set stay in the Lua state afterwards.
 */
using System.IO;
using System.Text;
using Memory;
using Xunit;

/// <summary>The CoreScript helpers that Lua calls give the right results.</summary>
[Collection("Game")]
public class CoreScriptTests
{
    readonly GameFixture m_Game;
    public CoreScriptTests(GameFixture game) { m_Game = game; }

    [Fact]
    public void HashesAndBase64GiveKnownAnswers()
    {
        // Each input has a published answer: the MD5 and SHA-1 of "abc" (MD5 in lower case by
        // default and upper case with the X2 format), and 1.0 turned into the IEEE 754 bits of a
        // double.
        LuaManager.Instance.DoString(@"
            __c_md5 = CS.CoreScript.StringToMD5Hash('abc')
            __c_md5X = CS.CoreScript.StringToMD5Hash('abc', 'X2')
            __c_sha1 = CS.CoreScript.StringToSHA1('abc')
            __c_b64 = CS.CoreScript.GetTextFromBase64('aGVsbG8g5LiW55WM')
            __c_bits = CS.CoreScript.NumberToUInt64(1.0)");
        Assert.Equal("900150983cd24fb0d6963f7d28e17f72", GameFixture.LuaGlobal<string>("__c_md5"));
        Assert.Equal("900150983CD24FB0D6963F7D28E17F72", GameFixture.LuaGlobal<string>("__c_md5X"));
        Assert.Equal("a9993e364706816aba3e25717850c26c9cd0d89d", GameFixture.LuaGlobal<string>("__c_sha1"));
        Assert.Equal("hello 世界", GameFixture.LuaGlobal<string>("__c_b64"));
        Assert.Equal(0x3FF0000000000000UL, GameFixture.LuaGlobal<ulong>("__c_bits"));
    }

    [Fact]
    public void EncompressOutputUnpacksWithTheGameDecompressor()
    {
        string src = Path.Combine(m_Game.Root, "encompress-in.txt"), dest = Path.Combine(m_Game.Root, "encompress-out.bin");
        // 200 copies of a 25-character line make 5000 characters of very repetitive text, so the
        // size check below can demand better than 4 to 1, that is under 1250 bytes.
        string text = string.Concat(System.Linq.Enumerable.Repeat("Lua table row 0123456789\n", 200));
        File.WriteAllText(src, text);
        LuaManager.Instance.Global.Set("__c_src", src);
        LuaManager.Instance.Global.Set("__c_dest", dest);
        LuaManager.Instance.DoString("__c_packed = CS.CoreScript.Encompress(__c_src, __c_dest)");
        Assert.True(GameFixture.LuaGlobal<bool>("__c_packed"));
        byte[] packed = File.ReadAllBytes(dest);
        Assert.True(packed.Length < text.Length / 4);

        // Buffer copies the packed bytes into a pooled buffer whose array can be longer than the
        // data, as a downloaded buffer's can.
        MemoryBuffer unpacked = new ZIP.Decompress().DecompressInternal(Buffer(packed));
        Assert.Equal(text, CoreScript.GetTextFromBuffer(unpacked));
    }

    [Fact]
    public void MD5VerifyAcceptsAGoodBufferAndRejectsAChangedOne()
    {
        byte[] content = Encoding.UTF8.GetBytes("return { version = 3 }");
        var ms = new MemoryStream();
        var w = new BinaryWriter(ms);
        // The buffer is laid out as the BinaryWriter string (length-prefixed) of the content's MD5
        // text, then the raw content bytes. Flipping the lowest bit of the second-last byte
        // changes the content but leaves the stored hash alone, so only the hash check can reject
        // it.
        w.Write(CoreScript.StringToMD5Hash("return { version = 3 }"));
        w.Write(content);
        byte[] good = ms.ToArray();
        byte[] bad = (byte[])good.Clone();
        bad[bad.Length - 2] ^= 1;

        LuaManager.Instance.Global.Set("__c_good", Buffer(good));
        LuaManager.Instance.Global.Set("__c_bad", Buffer(bad));
        LuaManager.Instance.DoString(@"
            __c_ok, __c_out = CS.CoreScript.MD5Verify(__c_good)
            __c_text = __c_ok and CS.CoreScript.GetTextFromBuffer(__c_out)
            __c_okBad, __c_outBad = CS.CoreScript.MD5Verify(__c_bad)
            __c_good, __c_bad = nil, nil");
        Assert.True(GameFixture.LuaGlobal<bool>("__c_ok"));
        Assert.Equal("return { version = 3 }", GameFixture.LuaGlobal<string>("__c_text"));
        Assert.False(GameFixture.LuaGlobal<bool>("__c_okBad"));
        Assert.Null(GameFixture.LuaGlobal<MemoryBuffer>("__c_outBad"));
    }
}
