/*
 * Checks the sound scripts through the single AudioManager that Scene builds, reading its effect
 * and music sources after frames and timed runs. Clip lengths are chosen so that each run either
 * outlasts a clip or stops inside it, which is how the tests tell a playing clip from a finished
 * or repeating one.
 */
using UnityEngine;
using Xunit;

public class SoundTests : Scene
{
    AudioSource effect => audio.effectSource;

    [Fact]
    public void OneAudioManagerIsKeptAndStartsTheMusic()
    {
        GameObject second = Make("AudioManager2");
        second.AddComponent<AudioManager>();
        AudioClip music = Clip("music", 3), start = Clip("start", 3);
        Make("Music").AddComponent<PlayMusic>().audioClip = music;
        Host.Frame();
        // The extra AudioManager is destroyed within the first frame, while the one Scene built
        // stays.
        Assert.True(second == null);
        Assert.Same(music, audio.musicSource.clip);
        Assert.True(audio.musicSource.isPlaying);

        Make("Start").AddComponent<StartEffectMusic>().audioClip = start;
        Host.Frame();
        Assert.Same(start, audio.musicSource.clip);
        // The manager and its static reference both survive loading Home.
        Application.LoadLevel("Home");
        Host.Frame();
        Assert.True(audio != null && AudioManager.audioManager == audio);
    }

    [Fact]
    public void PlaySingleReplacesOrWaitsAndTheLoopPlaysUntilStopped()
    {
        AudioClip first = Clip("first"), second = Clip("second");
        audio.PlaySingle(first, false);
        // Passing true does not interrupt a clip already playing; passing false replaces it.
        audio.PlaySingle(second, true);
        Assert.Same(first, effect.clip);
        audio.PlaySingle(second, false);
        Assert.Same(second, effect.clip);
        Host.Run(1.1f);
        Assert.False(effect.isPlaying);
        // After 1.1 seconds the 1-second clip has ended, so this call plays, and it does not loop.
        audio.PlaySingle(first, true);
        Assert.True(effect.isPlaying && effect.clip == first && !effect.loop);

        audio.PlaySingleLoop(second);
        // Three seconds outlasts the 1-second clip, so it is still playing only because the loop
        // repeats it.
        Host.Run(3);
        Assert.True(effect.isPlaying && effect.clip == second);
        audio.StopSingle(second);
        Assert.False(effect.isPlaying);
    }

    [Fact]
    public void IdleReminderPlaysAfterTenSecondsBackToBackUntilAPress()
    {
        AudioClip reminder = Clip("reminder", 2);
        Make("Idle").AddComponent<CheckNotTouch>().audioClip = reminder;
        Host.Run(9.9f);
        Assert.False(effect.isPlaying);
        Host.Run(0.2f);
        Assert.True(effect.isPlaying && effect.clip == reminder);
        // At 12.6 seconds the 2-second reminder that began near 10 would have ended, so it is
        // still playing because it repeats.
        Host.Run(2.5f);
        Assert.True(effect.isPlaying);

        // The tap hits nothing, so any press resets the idle count: the reminder is silent 9.5
        // seconds later and plays at 10.
        TapAt(5, 5);
        Host.Run(9.5f);
        Assert.False(effect.isPlaying);
        Host.Run(0.5f);
        Assert.True(effect.isPlaying);
    }

    [Fact]
    public void SpeakingPopupGrowsSpeaksShrinksThenShowsTheNextStep()
    {
        GameObject popUp = Make("PopUpNv"), next = Make("Next", active: false);
        AudioClip line = Clip("line", 2);
        ManagerNvNoi talk = Make("Talk", 0, 0, popUp).AddComponent<ManagerNvNoi>();
        talk.actionNext = next;
        talk.popUpNv = popUp;
        talk.timeSound = 2;
        talk.audioClip = line;
        // At 0.26 seconds the popup is about half grown and silent; by 0.56 it is full size and
        // speaking.
        Host.Run(0.26f);
        Assert.InRange(talk.transform.localScale.x, 0.4f, 0.6f);
        Assert.False(effect.isPlaying);
        Host.Run(0.3f);
        Assert.Equal(1, talk.transform.localScale.x);
        Assert.True(effect.isPlaying && effect.clip == line);

        // After the 2-second timeSound the popup shrinks; once it is gone, the next step shows and
        // the popup object is hidden.
        Host.Run(2.2f);
        Assert.InRange(talk.transform.localScale.x, 0.1f, 0.9f);
        Assert.False(next.activeSelf);
        Host.Run(0.3f);
        Assert.True(next.activeSelf);
        Assert.False(popUp.activeSelf);
    }

    [Fact]
    public void SkipSilencesTheEffectShowsTheNextStepAndDestroysThePopup()
    {
        GameObject popUp = Make("PopUpNv"), next = Make("Next", active: false);
        GameObject button = Make("Skip", 3, 3);
        button.AddComponent<CircleCollider2D>();
        SkipPopup skip = button.AddComponent<SkipPopup>();
        skip.popUpNvNoi = popUp;
        skip.actionNext = next;
        audio.PlaySingle(Clip("line", 5), false);
        TapAt(3, 3);
        Assert.False(effect.isPlaying);
        Assert.True(next.activeSelf);
        Assert.True(popUp == null);
    }

    [Fact]
    public void EffectTakesItsOrderAndSpeaksOneOfItsLines()
    {
        GameObject silent = Make("Silent");
        silent.AddComponent<SpriteRenderer>();
        // An empty line list must make no sound and must not fail.
        silent.AddComponent<EffectOrder>().listHanhDong = new AudioClip[0];
        Host.Frame();
        Assert.False(effect.isPlaying);

        AudioClip[] lines = { Clip("a"), Clip("b") };
        GameObject spoken = Make("Effect");
        spoken.AddComponent<SpriteRenderer>();
        EffectOrder order = spoken.AddComponent<EffectOrder>();
        order.sortingOrder = 7;
        order.listHanhDong = lines;
        // Each of twelve copies takes sorting order 7 and speaks one of the two lines.
        for (int i = 0; i < 12; i++)
        {
            GameObject copy = Object.Instantiate(spoken, Vector3.zero, Quaternion.identity);
            Host.Frame();
            Assert.Equal(7, copy.GetComponent<Renderer>().sortingOrder);
            Assert.Contains(effect.clip, lines);
        }
    }
}
