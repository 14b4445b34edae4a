/*
 * Checks the shared fixture's boot record: message texts were captured after the server-down and
 * bad-MD5 retries, the Lua entry ran exactly once, and no message box is left open.
 */
using Xunit;

[Collection("Game")]
public class StartupTests
{
    readonly GameFixture m_Game;
    public StartupTests(GameFixture game) { m_Game = game; }

    [Fact]
    public void BootFetchesTheLuaEntryAfterServerDownAndBadMd5Retries()
    {
        Assert.False(string.IsNullOrEmpty(m_Game.BoxAfterServerDown));
        Assert.False(string.IsNullOrEmpty(m_Game.BoxAfterBadMd5));
        Assert.True(m_Game.FramesToBoot >= 0, "the Lua entry never ran");
        Assert.Equal(1, GameFixture.LuaGlobal<int>("__BootCount"));
        Assert.Null(UI.SimpleMesBox.Current);
    }
}
