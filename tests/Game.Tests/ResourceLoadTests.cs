/*
 * Loads text assets from Lua through AsyncLoadInterface and checks how loaded bundles are shared
 * and released. Bundles and a manifest are written first and the manifest is registered for a root
 * path. Loads then run through Lua callbacks that write globals. The C# side inspects the
 * AsyncloadDependentItem kept for each bundle key to check dependencies and reference counts, and
 * unregisters the manifest at the end.
 */
using ResourceLoad;
using UnityEngine;
using Xunit;

/// <summary>Bundles in the data folder loaded from Lua through AsyncLoadInterface, with their manifest dependencies.</summary>
[Collection("Game")]
public class ResourceLoadTests
{
    public ResourceLoadTests(GameFixture game) { }

    /// <summary>
    /// Looks up the item kept for a bundle key such as "t4ab/t4main". The tests read a null result
    /// as that bundle having been released.
    /// </summary>
    static AsyncloadDependentItem Item(string key) { return AsyncLoadDependentManager.Instance.GetAsyncLoadDependentItem(key, false, false, false); }

    [Fact]
    public void ABundleAndItsDependencyLoadForLuaAndUnloadWhenTheLastReferenceGoes()
    {
        // The manifest line "t4main: t4dep" makes t4dep a dependency of t4main; t4dep has no
        // dependencies of its own.
        Ui.Bundle("t4ab/t4ab", ("manifest.txt", "t4main: t4dep\nt4dep:\n"));
        Ui.Bundle("t4ab/t4main", ("hello.txt", "hello from main"), ("other.txt", "not this one"));
        Ui.Bundle("t4ab/t4dep", ("shared.txt", "shared"));
        // The success callback builds "text|bundle|attach" and returns true. The 'mine' argument
        // comes back as attach, and the asset name 'hello' picks hello.txt rather than other.txt.
        Lua(@"
            __r_got, __r_err = nil, nil
            CS.ResLoadManifest.RegisterManifestByPath('t4ab/', 't4ab')
            function __r_load()
                CS.ResourceLoad.AsyncLoadInterface.Instance:LoadResource('t4ab/', 't4main', 'hello', typeof(CS.UnityEngine.TextAsset), 0,
                    function(res, bundle, attach) __r_got = res.text .. '|' .. bundle .. '|' .. attach return true end, 'mine',
                    function(bundle, attach, err) __r_err = err end, nil)
            end
            __r_load()");
        Assert.True(GameFixture.RunUntil(() => GameFixture.LuaGlobal<string>("__r_got") != null || GameFixture.LuaGlobal<string>("__r_err") != null, 100) >= 0);
        Assert.Null(GameFixture.LuaGlobal<string>("__r_err"));
        Assert.Equal("hello from main|t4main|mine", GameFixture.LuaGlobal<string>("__r_got"));

        AsyncloadDependentItem main = Item("t4ab/t4main"), dep = Item("t4ab/t4dep");
        Assert.NotNull(main.Ab);
        Assert.NotNull(dep.Ab);
        // The main item's first dependency is the very same item object as the one kept for t4dep.
        Assert.Same(dep, main.DependentItems[0]);
        var text = (TextAsset)main.GetAssetResource("hello", typeof(TextAsset));

        // Loaded already: the callback comes at once and takes a second reference.
        Lua("__r_got = nil __r_load()");
        Assert.Equal("hello from main|t4main|mine", GameFixture.LuaGlobal<string>("__r_got"));

        // The first unload only drops the second reference, so the item and its TextAsset must
        // stay alive.
        Lua("CS.ResourceLoad.AsyncLoadInterface.Instance:UnLoadResource('t4ab/', 't4main')");
        Frames(2);
        Assert.Same(main, Item("t4ab/t4main"));
        // Assert.True on a UnityEngine.Object uses its bool conversion, which turns false once the
        // object is destroyed.
        Assert.True(text);

        // The second unload drops the last reference. Two frames later both the main bundle and
        // its dependency are gone and the asset is destroyed.
        Lua("CS.ResourceLoad.AsyncLoadInterface.Instance:UnLoadResource('t4ab/', 't4main')");
        Frames(2);
        Assert.Null(Item("t4ab/t4main"));
        Assert.Null(Item("t4ab/t4dep"));
        Assert.False(text);
        // Both bundles are free again: they load once more.
        Lua("__r_got = nil __r_load()");
        Assert.True(GameFixture.RunUntil(() => GameFixture.LuaGlobal<string>("__r_got") != null, 100) >= 0);
        Lua("CS.ResourceLoad.AsyncLoadInterface.Instance:UnLoadResource('t4ab/', 't4main')");
        Frames(2);
        // Unloading main again frees its dependency too, so the reload left no extra reference
        // behind.
        Assert.Null(Item("t4ab/t4dep"));
        ResourceLoadGlobal.UnRegisterAssetBundleManifest("t4ab/");
    }

    [Fact]
    public void AMissingBundleOrAnUnknownRootReachesTheErrorCallback()
    {
        // The first call uses a root that was never registered; the second uses the empty root
        // with a bundle that has no file. Each error callback appends the bundle name and a
        // semicolon.
        Lua(@"
            __r_errs = ''
            local function err(bundle, attach, e) __r_errs = __r_errs .. bundle .. ';' end
            local function ok() __r_errs = __r_errs .. 'loaded;' return true end
            CS.ResourceLoad.AsyncLoadInterface.Instance:LoadResource('t4nowhere/', 'x', '', typeof(CS.UnityEngine.TextAsset), 0, ok, nil, err, nil)
            CS.ResourceLoad.AsyncLoadInterface.Instance:LoadResource('', 't4absent/none', '', typeof(CS.UnityEngine.TextAsset), 0, ok, nil, err, nil)");
        // The unknown root fails at once, the missing file once its load has run.
        Assert.Equal("x;", GameFixture.LuaGlobal<string>("__r_errs"));
        // Length > 2 waits for anything beyond the first "x;".
        Assert.True(GameFixture.RunUntil(() => GameFixture.LuaGlobal<string>("__r_errs").Length > 2, 100) >= 0);
        Assert.Equal("x;t4absent/none;", GameFixture.LuaGlobal<string>("__r_errs"));
    }

    [Fact]
    public void AnItemOfAClearedBatchThatFailsLaterLeavesTheNextBatchSuccessful()
    {
        Ui.Bundle("t4batch/t4fine", ("fine.txt", "fine"));
        // The first batch holds only a missing bundle and is cleared right after Start. Its
        // failure therefore arrives after it belongs to no batch.
        Lua(@"
            __r_batch = nil
            CS.ResLoadBatch.Instance:Clear():AddResloadName('', 't4absent/gone', '', typeof(CS.UnityEngine.TextAsset), 0):Start()
            CS.ResLoadBatch.Instance:Clear()");
        // Five frames let that late failure come in before the next batch starts.
        Frames(5);
        Lua(@"CS.ResLoadBatch.Instance:AddResloadName('', 't4batch/t4fine', 'fine', typeof(CS.UnityEngine.TextAsset), 0)
              :OnSuccess(function() __r_batch = 'ok' end):OnError(function(e) __r_batch = 'error' end):Start()");
        // The new batch must report 'ok', not 'error', so the old item's failure must not reach
        // it.
        Assert.True(GameFixture.RunUntil(() => GameFixture.LuaGlobal<string>("__r_batch") != null, 100) >= 0);
        Assert.Equal("ok", GameFixture.LuaGlobal<string>("__r_batch"));
    }
}
