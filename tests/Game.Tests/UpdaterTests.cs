/*
 * Checks that update and late-update callbacks registered through CoreGlobal run once per frame,
 * that a callback registered from inside an update pass first runs on the following frame, and
 * that after unregistering and RemoveUnenables none of them runs again.
 */
using Updater;
using Xunit;

[Collection("Game")]
public class UpdaterTests
{
    public UpdaterTests(GameFixture game) { }

    [Fact]
    public void RegisteredCallbacksRunEachFrameUntilUnregistered()
    {
        int updates = 0, lates = 0, latecomers = 0;
        System.Action latecomer = () => latecomers++;
        // The post-increment makes the registration happen on the first call only, so the
        // latecomer is added once, while the update list is being run.
        System.Action update = () => { if (updates++ == 0) CoreGlobal.RegisterUpdate(latecomer, "test"); };
        System.Action late = () => lates++;
        CoreGlobal.RegisterUpdate(update, "test");
        CoreGlobal.RegisterLateUpdate(late, "test");

        Frames(3);
        Assert.Equal(3, updates);
        Assert.Equal(3, lates);
        // Registered during the first pass, it starts on the next frame.
        Assert.Equal(2, latecomers);

        UpdaterManager.Instance.UnregisetrUpdater(update);
        UpdaterManager.Instance.UnregisetrUpdater(latecomer);
        UpdaterManager.Instance.UnregisterLateUpdater(late);
        UpdaterManager.Instance.RemoveUnenables();
        Frames(2);
        Assert.Equal(3, updates);
        Assert.Equal(3, lates);
    }
}
