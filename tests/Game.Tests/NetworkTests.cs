using System;
using NetFrameWork;
using Xunit;

/// <summary>J6: the client's NetSystem against the GameServer stand-in, driven from Lua through NetInterface.</summary>
[Collection("Game")]
public class NetworkTests
{
    public NetworkTests(GameFixture game) { }

    static void Lua(string chunk) { LuaManager.Instance.DoString(chunk); }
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
    public void PacketsSentFromLuaComeBackThroughTheServerToTheGroupHandler()
    {
        int port = GameFixture.FreePort();
        using (var server = new GameServer.Server(port))
        {
            Listen();
            try
            {
                Lua("CS.NetSystem.Instance:Connect('127.0.0.1', " + port + ")");
                Assert.True(GameFixture.RunUntil(() => States().Contains("CryptOK"), 200) >= 0, "no handshake: " + States());
                Assert.Equal("ConnectOK,CryptOK,", States());

                // Two packets in one frame, a third for a group nobody handles: each is framed, echoed and dispatched by group.
                Lua(@"CS.NetInterface.SendNetMessage(7, 1, 123456, 2.5, CS.NetUTF8String('first'))
                      CS.NetInterface.SendNetMessage(9, 1, 5)
                      CS.NetInterface.SendNetMessage(7, 2, -8, 0.25, CS.NetUTF8String('second'))");
                Assert.True(GameFixture.RunUntil(() => Got().Length == 2, 200) >= 0, "echo not dispatched: " + string.Join(";", Got()));
                Assert.Equal(new[] { "7/1/123456/2.50/first", "7/2/-8/0.25/second" }, Got());
                Assert.Equal(3, server.Packets);

                Lua("CS.NetSystem.Instance:Close()");
                GameFixture.RunUntil(() => States().EndsWith("Close,"), 20);
                Assert.Equal("ConnectOK,CryptOK,Close,", States());
            }
            finally { StopListening(); }
        }
    }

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
            server.Dispose();
            Assert.True(GameFixture.RunUntil(() => States().Contains("OffseLine"), 200) >= 0, "drop not seen: " + States());
            // The earlier failed attempt is closed first; then the handshake and the drop.
            Assert.Equal("Close,ConnectOK,CryptOK,OffseLine,", States());
            Lua("CS.NetSystem.Instance:Close()");
            GameFixture.RunUntil(() => false, 3);
        }
        finally { StopListening(); }
    }

    [Fact]
    public void TheDefaultCipherDecodesWhatItsPeerEncodedPacketAfterPacket()
    {
        // Loopback servers get the null coders (NetConnect.SetAddress), so the cipher a remote server
        // gets is checked here as a pair: the encoder keyed with the decoder's public key.
        var decoder = new CDefNetCryptDecoder();
        var encoder = new CDefNetCryptEncoder();
        byte[] key = new byte[4];
        Assert.Equal(4, decoder.GetPublicKey(key));
        Assert.True(encoder.SetPublicKey(key, 4));

        byte[] plain = System.Text.Encoding.UTF8.GetBytes("the same packet, sent again and again");
        var seen = new System.Collections.Generic.HashSet<string>();
        for (int i = 0; i < 8; i++)
        {
            byte[] wire = (byte[])plain.Clone();
            Assert.Equal(wire.Length, encoder.Encode(wire, wire.Length));
            seen.Add(Convert.ToBase64String(wire));
            Assert.Equal(wire.Length, decoder.Decode(wire, wire.Length));
            Assert.Equal(plain, wire);
        }
        // The key rolls on with every packet, so the same payload does not look the same each time.
        Assert.True(seen.Count > 1);

        // A decoder that missed a packet is out of step from then on.
        byte[] lost = (byte[])plain.Clone();
        encoder.Encode(lost, lost.Length);
        int wrong = 0;
        for (int i = 0; i < 8; i++)
        {
            byte[] wire = (byte[])plain.Clone();
            encoder.Encode(wire, wire.Length);
            decoder.Decode(wire, wire.Length);
            if (!System.Linq.Enumerable.SequenceEqual(plain, wire)) wrong++;
        }
        Assert.True(wrong > 0);
    }
}
