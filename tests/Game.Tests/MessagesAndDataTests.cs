/*
 * Exercises message and data plumbing with C# and Lua mixed. It checks logical and scene
 * notifications reaching listeners added from either language, and table rows that C# reads out of
 * Lua tables after login. It also checks LZMA-packed table files unpacked into GameDataCache,
 * mount-point text files parsed in the background, and a binary tag file read through
 * ModelDispatch. The constructor logs in and seeds two Lua tables in __Tables a single time; the
 * row tests read them through TableCallLua. Asynchronous work is awaited with
 * GameFixture.RunUntil, which runs frames until a callback has set a value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using GameEntry.Base;
using MountPoint;
using SharpCompress.Compressors.LZMA;
using UnityEngine;
using Xunit;

/// <summary>
/// Logical and scene messages reach their C# and Lua listeners, table rows come from the Lua
/// tables that login binds, packed table, text and tag files parse.
/// </summary>
[Collection("Game")]
public class MessagesAndDataTests
{
    /// <summary>
    /// Set once the rows are written, so the Lua tables are filled a single time even though xUnit
    /// creates a new instance of the class for each test.
    /// </summary>
    static bool s_Rows;

    public MessagesAndDataTests(GameFixture game)
    {
        // After login (which binds the entry's table functions in C#), the rows of the tables only these tests read.
        GameFixture.Login();
        if (s_Rows) return;
        s_Rows = true;
        // Rows are stored under 'TableData.' plus the table class name; row 7002 has no
        // BirthPosition, and the NpcannularData rows are listed in id order, so list position and
        // id differ by one.
        Lua(@"
            __Tables['TableData.CreatureNpcTable'] = {
                { id = 7001, ShowName = 'guard', HP = 120, BirthPosition = CS.UnityEngine.Vector3(1, 0, 2) },
                { id = 7002, ShowName = 'smith', HP = 80 } }
            __Tables['TableData.NpcannularDataTable'] = { { id = 1, MPName = 'a' }, { id = 2, MPName = 'b' }, { id = 3, MPName = 'c' } }");
    }

    [Fact]
    public void LuaAndCSharpListenersGetMessagesAndCSharpReadsRowsOfLuaTables()
    {
        // Trace of got: the C# listener with attach 'a1' and the Lua global both see 'v1'. After
        // RemoveNotify only the global sees 'v2', sent by type name as a string. The scene
        // listener added by id sees ENTER with attach 'g', and once removed by that id it misses
        // LEAVE.
        Lua(@"
            local got = {}
            function __OnLogicalMessage(kind, value) if kind == 'LockTarget' then got[#got + 1] = 'lua ' .. value end end
            local function onCs(value, attach) got[#got + 1] = 'cs ' .. value .. ' ' .. attach end
            local notify = CS.LogicalMessageNotify.Instance
            notify:AddNotify(CS.ELogicalMessageType.LockTarget, onCs, 'a1')
            notify:Notify(CS.ELogicalMessageType.LockTarget, 'v1')
            notify:RemoveNotify(CS.ELogicalMessageType.LockTarget, onCs)
            notify:Notify('LockTarget', 'v2')
            __OnLogicalMessage = nil
            local scene = CS.ScenceEventTriggerNotify.Instance
            local id = scene:AddNotify2('msg_gate', function(ob, state, attach) got[#got + 1] = 'scene ' .. tostring(state == CS.ESceneEventState.ENTER) .. ' ' .. attach end, 'g')
            scene:Notify('msg_gate', nil, CS.ESceneEventState.ENTER)
            scene:RemoveNotify2('msg_gate', id)
            scene:Notify('msg_gate', nil, CS.ESceneEventState.LEAVE)
            __msg_messages = table.concat(got, ';')
            __msg_row = CS.TableCallLua.Instance:GetEntryCS(CS.EDatableType.CreatureNpc, 7002).ShowName");
        // For the same notify, the C# listener's entry comes before the Lua global's.
        Assert.Equal("cs v1 a1;lua v1;lua v2;scene true g", GameFixture.LuaGlobal<string>("__msg_messages"));
        Assert.Equal("smith", GameFixture.LuaGlobal<string>("__msg_row"));
        // Read directly from C#, row 7001 keeps its Lua numbers and its Vector3.
        CreatureNpcEntry row = (CreatureNpcEntry)TableCallLua.Instance.GetEntryCS(EDatableType.CreatureNpc, 7001);
        Assert.Equal("guard", row.ShowName);
        Assert.Equal(120, row.HP);
        Assert.Equal(new Vector3(1, 0, 2), row.BirthPosition);
    }

    [Fact]
    public void RowsAreCachedUnderTheirKeyAndUnderTheIndexAndCountThatLuaHandsBack()
    {
        TableCallLua tables = TableCallLua.Instance;
        // Id 2 is the second Lua row; the lookups that follow check that the key lookup and the
        // index lookup both hand back this same cached object.
        IDataTableBase second = tables.GetEntryCS(EDatableType.NpcannularData, 2);
        Assert.Equal("b", ((NpcannularDataEntry)second).MPName);
        Assert.Same(second, tables.GetEntryCS(EDatableType.NpcannularData, 2));
        // GetEntryByIndexCS counts from zero: index 1 is the row with id 2, and index 2 the row
        // with id 3.
        Assert.Same(second, tables.GetEntryByIndexCS(EDatableType.NpcannularData, 1));
        Assert.Equal("c", ((NpcannularDataEntry)tables.GetEntryByIndexCS(EDatableType.NpcannularData, 2)).MPName);
        // An id with no row gives null rather than an exception.
        Assert.Null(tables.GetEntryCS(EDatableType.NpcannularData, 99));
        Assert.Equal(3, tables.GetDataTableCount(EDatableType.NpcannularData));
    }

    [Fact]
    public void LogicalListenersAreKeptOncePerDelegateOrByIdAndRunLastAddedFirst()
    {
        // Listener a is added twice but kept once, while b is kept twice under two ids. Listeners
        // run newest first, so the first notify yields b2, b1, a. Removing id1 and a leaves b2,
        // and removing id2 leaves nothing, giving b2,b1,a,b2.
        Lua(@"
            local notify = CS.LogicalMessageNotify.Instance
            local got = {}
            local function a(value, attach) got[#got + 1] = 'a' end
            local function b(value, attach) got[#got + 1] = 'b' .. attach end
            notify:AddNotify('UnlockTarget', a)
            notify:AddNotify('UnlockTarget', a)
            local id1 = notify:AddNotify2('UnlockTarget', b, 1)
            local id2 = notify:AddNotify2('UnlockTarget', b, 2)
            notify:NotifyCS('UnlockTarget', nil)
            notify:RemoveNotify2('UnlockTarget', id1)
            notify:RemoveNotify('UnlockTarget', a)
            notify:NotifyCS('UnlockTarget', nil)
            notify:RemoveNotify2('UnlockTarget', id2)
            notify:NotifyCS('UnlockTarget', nil)
            __msg_order = table.concat(got, ',')");
        Assert.Equal("b2,b1,a,b2", GameFixture.LuaGlobal<string>("__msg_order"));
    }

    [Fact]
    public void SceneEventsGoToDelegateListenersFirstThenToIdListenersEvenWhenOneRemovesItself()
    {
        // A fresh ScenceEventTriggerNotify rather than the shared Instance, so these listeners
        // cannot reach other tests.
        ScenceEventTriggerNotify notify = new ScenceEventTriggerNotify();
        List<string> got = new List<string>();
        SceneEventTriggerNotifyCallback byDelegate = (ob, state, attach) => got.Add("d" + attach);
        notify.AddNotify("gate", byDelegate, 1);
        // Adding the same delegate again with attach 2 is ignored: only d1 appears below.
        notify.AddNotify("gate", byDelegate, 2);
        notify.AddNotify2("gate", (ob, state, attach) => got.Add("id" + attach), 3);
        // C# needs id assigned before the lambda captures it; the lambda reads the real id when it
        // runs, after AddNotify2 has returned.
        int id = -1;
        id = notify.AddNotify2("gate", (ob, state, attach) => { got.Add("once" + attach); notify.RemoveNotify2("gate", id); }, 4);
        // ENTER reaches the delegate listener, then the id listeners newest first (once4, then
        // id3); once4 removes itself mid-dispatch without stopping id3.
        notify.Notify("gate", null, ESceneEventState.ENTER);
        notify.RemoveNotify("gate", byDelegate);
        // LEAVE, sent after the delegate listener and the self-removed listener are gone, reaches
        // only id3.
        notify.Notify("gate", null, ESceneEventState.LEAVE);
        Assert.Equal(new[] { "d1", "once4", "id3", "id3" }, got);
    }

    /// <summary>
    /// Builds the pack read by AsynUncompressTable: the LZMA encoder properties, then the
    /// uncompressed length as four BitConverter bytes, then the LZMA stream. That stream holds an
    /// int file count followed by each name and text as BinaryWriter length-prefixed strings.
    /// </summary>
    static byte[] PackTables(params (string name, string text)[] files)
    {
        MemoryStream plain = new MemoryStream();
        BinaryWriter w = new BinaryWriter(plain);
        w.Write(files.Length);
        foreach (var (name, text) in files) { w.Write(name); w.Write(text); }
        byte[] raw = plain.ToArray();
        MemoryStream packed = new MemoryStream();
        // The header is written into packed before any data goes through lzma, so it precedes the
        // compressed bytes; ToArray runs after the using block so the bytes written when the
        // encoder is disposed are included.
        using (LzmaStream lzma = new LzmaStream(new LzmaEncoderProperties(), false, packed))
        {
            packed.Write(lzma.Properties, 0, lzma.Properties.Length);
            packed.Write(BitConverter.GetBytes(raw.Length), 0, 4);
            lzma.Write(raw, 0, raw.Length);
        }
        return packed.ToArray();
    }

    [Fact]
    public void PackedTablesUnpackIntoTheDataCacheAndABadPackReportsAnError()
    {
        string result = null;
        // The first name uses a backslash and the second has non-ASCII characters; both are found
        // below under forward-slash names with the characters intact.
        AsynUncompressTable.Instance.Start(Buffer(PackTables(("Table\\msg_npc.txt", "id\tname\r\n7001\tguard"), ("Table/msg_名.txt", "二"))), e => result = e);
        Assert.True(GameFixture.RunUntil(() => result != null, 200) >= 0);
        // An empty string in the callback means success; any other text is an error message.
        Assert.Equal(string.Empty, result);
        Assert.Equal("id\tname\r\n7001\tguard", CoreScript.GetTextFromBuffer(GameDataCache.Instance.GetCache("Table/msg_npc.txt")));
        Assert.Equal("二", CoreScript.GetTextFromBuffer(GameDataCache.Instance.GetCache("Table/msg_名.txt")));
        // The entries are destroyed so the shared GameDataCache does not keep them for later
        // tests.
        GameDataCache.Instance.DestoryCache("Table/msg_npc.txt");
        GameDataCache.Instance.DestoryCache("Table/msg_名.txt");

        result = null;
        // Plain ASCII text is no valid pack, so the callback gets a non-empty error instead of the
        // call throwing.
        AsynUncompressTable.Instance.Start(Buffer(Encoding.ASCII.GetBytes("not a packed table file")), e => result = e);
        Assert.True(GameFixture.RunUntil(() => result != null, 200) >= 0);
        Assert.NotEqual(string.Empty, result);
    }

    [Fact]
    public void TextFilesParseInTurnOnAWorkerAndAParseErrorReachesItsCallback()
    {
        List<string> got = new List<string>();
        List<MountPointData> points = null;
        // Wraps each body into a mount-point file: 'msg/' plus the body, a closing '\t_#_' and a
        // '###' line; the hero file's points are read back under 'msg/hero'.
        Action<string, Action<string>> parse = (text, callback) => AsynParserTextMrg.Instance.Start(
            AsynParserTextMrg.EParserType.MountPoint, callback, Buffer(Encoding.UTF8.GetBytes("msg/" + text + "\t_#_\r\n###\r\n")));
        // The assertions below read this row's second field as the point name, fields five to
        // seven as the position (1, 2, 3) and the last three as the rotation (0, 90, 0).
        parse("hero_#_\r\nFalse\tmsg_hand\tBip01\tTrue\t1\t2\t3\t0\t90\t0", e => { got.Add("hero" + e); points = MountPointDataMgr.Instance.GetMountPointData("msg/hero"); });
        // 'maybe' is no boolean, so this file fails and its callback gets a non-empty message; the
        // third file still parses.
        parse("bad_#_\r\nmaybe\tmsg_foot\tBip01\tTrue\t1\t2\t3\t0\t0\t0", e => got.Add("bad" + (e.Length > 0)));
        parse("horse_#_\r\nTrue\tmsg_back\tBip01\tFalse\t0\t1\t0\t0\t0\t0", e => got.Add("horse" + e));
        Assert.True(GameFixture.RunUntil(() => got.Count == 3, 200) >= 0);
        // Callbacks arrive in the order the files were started, and the failed parse neither stops
        // nor reorders the next one.
        Assert.Equal(new[] { "hero", "badTrue", "horse" }, got);
        Assert.Equal("msg_hand", points[0].name);
        Assert.Equal(new Vector3(1, 2, 3), points[0].position);
        Assert.Equal(new Vector3(0, 90, 0), points[0].rotation);
    }

    [Fact]
    public void ATagFileReadFromTheDataFolderListsItsTagsAndTheFilesOfEachTag()
    {
        // The file is written where GetFullPath resolves the relative name, which is where
        // RequestLoadFile finds it in this test.
        string path = FileSystem.Instance.GetFullPath("msg/tags.bytes");
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        // Layout: an int count of pairs, then each tag and its file as BinaryWriter strings; 'ui'
        // appears twice.
        using (BinaryWriter w = new BinaryWriter(File.Create(path)))
        {
            w.Write(3);
            w.Write("ui"); w.Write("ui/login.bundle");
            w.Write("scene"); w.Write("scene/town.bundle");
            w.Write("ui"); w.Write("ui/bag.bundle");
        }
        // The load completes in a later frame, so the test waits until the callback has set
        // __msg_ui.
        Lua(@"
            CS.ModelDispatch.Instance:RequestLoadFile('msg/tags.bytes', function(name, buffer)
                local tags = CS.GameEntry.Base.TagFileManager.Instance
                tags:Parser(buffer)
                __msg_tags = tags:GetAllTags()
                __msg_ui = tags:GetFileListForTag('ui')
            end)");
        Assert.True(GameFixture.RunUntil(() => GameFixture.LuaGlobal<List<string>>("__msg_ui") != null, 200) >= 0);
        // Each tag is listed once, in first-seen order, and a tag's files keep the order they were
        // written in.
        Assert.Equal(new[] { "ui", "scene" }, GameFixture.LuaGlobal<List<string>>("__msg_tags"));
        Assert.Equal(new[] { "ui/login.bundle", "ui/bag.bundle" }, GameFixture.LuaGlobal<List<string>>("__msg_ui"));
    }
}
