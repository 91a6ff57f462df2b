/*
 * Drives SoundManager through scene clicks and checks what is playing through the scene's text
 * dump. The tests cover three things: the effect pools, the second music track that silences the
 * main one, and the unlock cues that either toggle off or refuse to start while another cue plays.
 */
using Xunit;

public class SoundTests : SceneTest
{
    [Fact]
    public void EffectPoolsReuseOrDropWhenFull()
    {
        Scene scene = Fresh();
        SoundManager sound = scene.Get<SoundManager>();
        // After six plays, the seventh reuses slot 0, while slot 5 keeps Effect_5.
        for (int i = 0; i < 6; i++) Do(scene, "click SoundManager.PlayGo " + i);
        Do(scene, "click SoundManager.PlayGo 7");
        Assert.Equal("Effect_7", sound.GoSource[0].clip.name);
        Assert.Equal("Effect_5", sound.GoSource[5].clip.name);

        // The pass pool behaves differently from the go pool: it drops the sixth cue, so Effect_15
        // never plays while Effect_14 does.
        for (int i = 0; i < 6; i++) Do(scene, "click SoundManager.PlayPass " + (10 + i));
        Assert.False(Playing(scene, "Effect_15"));
        Assert.True(Playing(scene, "Effect_14"));

        for (int i = 0; i < 3; i++) Do(scene, "click SoundManager.PlayEndGameAudio " + i);
        // Effect_30 is swapped into the end-game list after three plays, which shows that this
        // pool drops a further cue as well.
        sound.EndGameEffectSound[0] = sound.AllEffectSound[30];
        Do(scene, "click SoundManager.PlayEndGameAudio 0");
        Assert.False(Playing(scene, "Effect_30"));
    }

    [Fact]
    public void SecondTrackMutesTheMainOneUntilStopped()
    {
        Scene scene = Fresh();
        SoundManager sound = scene.Get<SoundManager>();
        // Main track 2 is started, then second track 3. The main source goes to volume 0 while
        // Music_3 plays, and stopping the second track brings the main one back at volume 1.
        Do(scene, "click SoundManager.SetBgAudio 2", "click SoundManager.SetBgAudio2 3");
        Assert.Equal(0f, sound.BgAudioSource.volume);
        Assert.True(Playing(scene, "Music_3"));
        Do(scene, "click SoundManager.SetBg2Stop");
        Assert.False(Playing(scene, "Music_3"));
        Assert.True(Playing(scene, "Music_2"));
        Assert.Equal(1f, sound.BgAudioSource.volume);
        Do(scene, "click SoundManager.OpenUnlockUI");
        Assert.Equal(0f, sound.BgAudioSource.volume);
        Do(scene, "click SoundManager.CloseUnlockUI");
        // Closing the unlock screen brings the main track back at 0.3, not at 1.
        Assert.Equal(0.3f, sound.BgAudioSource.volume);
        // A level start plays its art's music, loaded by name.
        Do(scene, "click MainControl.OpenLevelSelectUI", "click LevelSetting.SelectLevel 1", "click LevelSetting.PlayLevelMovie", "wait 3.1");
        Assert.True(Playing(scene, "NUTS"));
    }

    [Fact]
    public void UnlockCuesToggleOrWaitTheirTurn()
    {
        Scene scene = Fresh();
        Do(scene, "click SoundManager.UnlockMan", "click SoundManager.UIClickAudio 4", "click SoundManager.PlayNewUnlock0 5", "click SoundManager.PlayNewUnlock1 6");
        Assert.True(Playing(scene, "Effect_23"));
        Assert.True(Playing(scene, "Effect_4"));
        Assert.True(Playing(scene, "Effect_5"));
        // A second unlock-1 cue is refused while Effect_6 still plays, and repeating unlock-0 with
        // the same clip stops it.
        Do(scene, "click SoundManager.PlayNewUnlock1 7", "click SoundManager.PlayNewUnlock0 5");
        Assert.False(Playing(scene, "Effect_7"));
        Assert.False(Playing(scene, "Effect_5"));
        Do(scene, "click SoundManager.StopNewUnlockManAudio");
        Assert.False(Playing(scene, "Effect_6"));
    }
}
