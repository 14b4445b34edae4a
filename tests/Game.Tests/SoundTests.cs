using UnityEngine;
using Xunit;

/// <summary>
/// Sounds as the game's Lua plays them through SoundController: by name from a bundle (the stand-in's
/// zip form with an AudioSource on the prefab), at a position, for a time or looping.
/// </summary>
[Collection("Game")]
public class SoundTests
{
    public SoundTests(GameFixture game)
    {
        GameFixture.Login();
        World.Bundle("snd_loop", ("snd_loop.prefab", "audio: 2"));
        World.Bundle("snd_shot", ("snd_shot.prefab", "audio: 0.1"));
    }

    [Fact]
    public void LuaSoundsPlayLoopMuteStopAndEndWithTheirCallbacks()
    {
        Lua(@"
            local sc = CS.Sound.SoundController.Instance
            local V3 = CS.UnityEngine.Vector3
            __snd_ends = {}
            __snd_loop = sc:PlaySound('snd_loop', V3(1, 2, 3), -1, function(p) __snd_ends[#__snd_ends + 1] = p end, 'loop', true)
            __snd_shot = sc:PlaySound('snd_shot', V3(4, 0, 0), 0.1, function(p) __snd_ends[#__snd_ends + 1] = p end, 'shot', true)");
        var loop = G<Sound.SoundObject>("__snd_loop");
        var shot = G<Sound.SoundObject>("__snd_shot");
        Assert.True(GameFixture.RunUntil(() => loop.Data.AudioObject != null && shot.Data.AudioObject != null, 50) >= 0);

        // The looping sound plays where it was asked; the timed one loaded a frame late, so it stays silent, and ends on time.
        AudioSource loopSource = loop.Data.AudioObject;
        Assert.True(loopSource.isPlaying);
        Assert.True(loopSource.loop);
        Assert.Equal(new Vector3(1, 2, 3), loopSource.transform.position);
        Assert.False(shot.Enable);
        Assert.True(GameFixture.RunUntil(() => { Lua("__snd_n = #__snd_ends"); return G<int>("__snd_n") > 0; }, 20) >= 0);
        Lua("__snd_first = __snd_ends[1]");
        Assert.Equal("shot", G<string>("__snd_first"));
        Assert.True(GameFixture.RunUntil(() => shot.State == Logic.Mono.ModelObjectState.None, 3) >= 0);

        // Muting all sounds mutes the running one; a stop releases it without its end callback and silences it.
        Lua("CS.Sound.SoundController.Instance.MuteAllSound = true");
        Assert.True(loopSource.mute);
        Lua("CS.Sound.SoundController.Instance.MuteAllSound = false CS.Sound.SoundController.Instance:ReleaseSound(__snd_loop)");
        Assert.False(loopSource.mute);
        Frames(3);
        Assert.False(loopSource.isPlaying);
        Assert.Equal(Logic.Mono.ModelObjectState.None, loop.State);
        Lua("__snd_n = #__snd_ends");
        Assert.Equal(1, G<int>("__snd_n"));

        // Its asset now waits in the pool, so a new timed sound of that name is at hand at once and is heard.
        Lua("__snd_again = CS.Sound.SoundController.Instance:PlaySound('snd_loop', CS.UnityEngine.Vector3.zero, 0.1, nil, nil, true)");
        var again = G<Sound.SoundObject>("__snd_again");
        Assert.True(again.Enable);
        Assert.True(again.Data.AudioObject.isPlaying);
        Assert.False(again.Data.AudioObject.loop);
        Assert.True(GameFixture.RunUntil(() => again.State == Logic.Mono.ModelObjectState.None, 20) >= 0);
    }
}
