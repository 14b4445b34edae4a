using System;
using Xunit;

/// <summary>The client's NetSystem against the GameServer stand-in, driven from Lua through NetInterface.</summary>
[Collection("Game")]
public class NetworkTests
{
    public NetworkTests(GameFixture game) { }

    static string States() { return GameFixture.LuaGlobal<string>("__n_states"); }

    /// <summary>Lua's state listener and a handler for packet group 7 that reads the echoed values back.</summary>
    static void Listen()
    {
        Lua(@"
            __n_states, __n_got = '', ''
            local E = CS.NetFrameWork.ENetConnectState
            local names = { [E.ConnectOK] = 'ConnectOK', [E.CryptOK] = 'CryptOK', [E.ConnectError] = 'ConnectError',
                            [E.OffseLine] = 'OffseLine', [E.Close] = 'Close', [E.NotReachable] = 'NotReachable' }
            function __n_state(s) __n_states = __n_states .. (names[s] or '?') .. ',' end
            function __n_group7(group)
                local N = CS.NetInterface
                __n_got = __n_got .. string.format('%d/%d/%d/%.2f/%s;', group, N.ReadUByte(), N.ReadInt(), N.ReadDouble(), N.ReadString())
            end
            CS.NetInterface.Instance:Init()
            CS.NetInterface.Instance:RegisterStateEvent(__n_state)
            CS.NetInterface.Instance:RegisterNetMessage(7, __n_group7)");
    }

    static void StopListening()
    {
        Lua(@"CS.NetInterface.Instance:UnregisterStateEvent(__n_state)
              CS.NetInterface.Instance:UnregisterNetMessage(7)");
    }

    [Fact]
    public void PacketsSentFromLuaOverIPv6ComeBackThroughTheCipherToTheGroupHandler()
    {
        int port = GameFixture.FreePort();
        using (var server = new GameServer.Server(port))
        {
            Listen();
            try
            {
                // ::1 is no inner address (NetConnect.IsInnerIP), so both sides code with the default cipher.
                Lua("CS.NetSystem.Instance:Connect('::1', " + port + ")");
                Assert.True(GameFixture.RunUntil(() => States().Contains("CryptOK"), 200) >= 0, "no handshake: " + States());
                Assert.Equal("ConnectOK,CryptOK,", States());

                // Two packets in one frame, a third for a group nobody handles: each is framed, coded, echoed and dispatched by group.
                // A plain Lua string goes out as UTF-8 text, as NetUTF8String does and ReadString reads.
                Lua(@"CS.NetInterface.SendNetMessage(7, 1, 123456, 2.5, CS.NetUTF8String('first'))
                      CS.NetInterface.SendNetMessage(9, 1, 5)
                      CS.NetInterface.SendNetMessage(7, 2, -8, 0.25, 'second')");
                Assert.True(GameFixture.RunUntil(() => Got().Length == 2, 200) >= 0, "echo not dispatched: " + string.Join(";", Got()));
                Assert.Equal(new[] { "7/1/123456/2.50/first", "7/2/-8/0.25/second" }, Got());
                Assert.Equal(3, server.Packets);
                // The server read the text, which did not show on the wire (no key step maps "second" onto itself).
                Assert.Contains("second", Text(server.LastPayload));
                Assert.DoesNotContain("second", Text(server.LastWire));

                Lua("CS.NetSystem.Instance:Close()");
                GameFixture.RunUntil(() => States().EndsWith("Close,"), 20);
                Assert.Equal("ConnectOK,CryptOK,Close,", States());

                // A close is no drop: connecting and closing twenty times in a row reports no OffseLine.
                Lua("__n_states = ''");
                for (int i = 0; i < 20; i++)
                {
                    Lua("CS.NetSystem.Instance:Connect('::1', " + port + ")");
                    Assert.True(GameFixture.RunUntil(() => States().EndsWith("CryptOK,"), 200) >= 0, "no handshake: " + States());
                    Lua("CS.NetSystem.Instance:Close()");
                    Frames(3);
                }
                Assert.DoesNotContain("OffseLine", States());
            }
            finally { StopListening(); }
        }
    }

    static string Text(byte[] bytes) { return System.Text.Encoding.Latin1.GetString(bytes); }

    static string[] Got() { return GameFixture.LuaGlobal<string>("__n_got").Split(';', StringSplitOptions.RemoveEmptyEntries); }

    [Fact]
    public void ARefusedConnectionAndAServerThatGoesAwayReachLuaAsStates()
    {
        Listen();
        try
        {
            // Nobody listens on this port.
            Lua("CS.NetSystem.Instance:Connect('127.0.0.1', " + GameFixture.FreePort() + ")");
            Assert.True(GameFixture.RunUntil(() => States().Contains("ConnectError"), 200) >= 0, "no error state: " + States());
            Assert.Equal("ConnectError,", States());

            int port = GameFixture.FreePort();
            var server = new GameServer.Server(port);
            Lua("__n_states = '' CS.NetSystem.Instance:Connect('127.0.0.1', " + port + ")");
            Assert.True(GameFixture.RunUntil(() => States().Contains("CryptOK"), 200) >= 0, "no handshake: " + States());
            // 127.0.0.1 is an inner address: the packet goes over the wire plain and still comes back.
            Lua("CS.NetInterface.SendNetMessage(7, 3, 1, 0.5, CS.NetUTF8String('plain'))");
            Assert.True(GameFixture.RunUntil(() => Got().Length == 1, 200) >= 0, "echo not dispatched: " + States());
            Assert.Contains("plain", Text(server.LastWire));
            // A login account read by a handler comes from the received packet.
            Lua(@"CS.NetInterface.Instance:RegisterNetMessage(8, function(group) CS.NetInterface.ReadUByte() __n_account = string.format('%d', CS.NetInterface.ReadLoginAccount()) end)
                  CS.NetInterface.BeginSend() CS.NetInterface.WriteUByte(8) CS.NetInterface.WriteUByte(1) CS.NetInterface.WriteLoginAccount('4000000001') CS.NetInterface.EndSend()");
            Assert.True(GameFixture.RunUntil(() => G<string>("__n_account") != null, 200) >= 0, "echo not dispatched: " + States());
            Assert.Equal("4000000001", G<string>("__n_account"));
            Lua("CS.NetInterface.Instance:UnregisterNetMessage(8)");
            server.Dispose();
            Assert.True(GameFixture.RunUntil(() => States().Contains("OffseLine"), 200) >= 0, "drop not seen: " + States());
            // The earlier failed attempt is closed first; then the handshake and the drop.
            Assert.Equal("Close,ConnectOK,CryptOK,OffseLine,", States());
            Lua("CS.NetSystem.Instance:Close()");
            Frames(3);
        }
        finally { StopListening(); }
    }
}
