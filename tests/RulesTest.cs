/*
 * Checks single rules apart from scene play: how dress-up parts are counted, the music and sound
 * settings, the timed scene load, and the bar of Timeline2.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RulesTest : EngineTest
{
    [Fact]
    public void DressUpCountsEachPartOnce()
    {
        ManagerData data = ManagerData.Instance;
        data.SetDressUp(Body.Hair, 2);
        data.ResetDressUp();
        Assert.Equal(0, data.GetNumberSetUpDressUp());

        data.SetDressUp(Body.Hair, 1);
        data.SetDressUp(Body.Shirt, 0);
        // Setting Hair a second time counts it once, so two parts are set.
        data.SetDressUp(Body.Hair, 2);
        Assert.Equal(2, data.GetNumberSetUpDressUp());
    }

    [Fact]
    public void MusicTogglesAndSoundIsKept()
    {
        Assert.True(ManagerMusic.Instance.GetMusic());
        Assert.True(ManagerMusic.Instance.GetSound());

        // SetMusic takes no value and flips the setting on each call.
        ManagerMusic.Instance.SetMusic();
        ManagerMusic.Instance.SetSound(false);
        Assert.False(ManagerMusic.Instance.GetMusic());
        Assert.False(ManagerMusic.Instance.GetSound());
        Assert.Equal(0, Driver.Prefs["Music"]);

        ManagerMusic.Instance.SetMusic();
        Assert.True(ManagerMusic.Instance.GetMusic());
    }

    [Fact]
    public void LoadWaitsForItsTime()
    {
        Driver.Register("Next", () => new GameObject("built"));
        SoundBg host = new GameObject("host").AddComponent<SoundBg>();
        Driver.Frame();

        host.StartCoroutine(LoadSence.GetInstance().LoadSynSence("Next", 1f));
        // A 1.0-second load is asked for: 0.9 seconds is too early, while 0.9 + 0.3 = 1.2 is past
        // it.
        Driver.Run(0.9f);
        Assert.DoesNotContain("scene Next", lines);
        Assert.NotNull(Driver.Find("host"));

        Driver.Run(0.3f);
        Assert.Contains("scene Next", lines);
        Assert.NotNull(Driver.Find("built"));
        // SoundBg keeps its own object across the load.
        Assert.NotNull(Driver.Find("host"));
    }

    [Fact]
    public void Timeline2StopsAtAFullBar()
    {
        GameObject bar = new GameObject("bar");
        Image image = bar.AddComponent<Image>();
        AudioSource complete = bar.AddComponent<AudioSource>();
        Timeline2 timeline = bar.AddComponent<Timeline2>();
        Driver.Frame();

        timeline.ResetTimeLine();
        timeline.MinusTime(5, 10);
        Assert.Equal(0.5f, image.fillAmount);
        Assert.False(complete.isPlaying);

        // 12 of 10 would be past full, so the bar stops at 1 and the complete sound plays; the
        // later call on a full bar neither moves it nor plays the sound again.
        timeline.MinusTime(12, 10);
        Assert.Equal(1f, image.fillAmount);
        Assert.True(complete.isPlaying);

        complete.Stop();
        timeline.MinusTime(3, 10);
        Assert.Equal(1f, image.fillAmount);
        Assert.False(complete.isPlaying);
    }
}
