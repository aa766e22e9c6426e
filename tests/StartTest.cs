/*
 * Starts the Menu, Home and Choose Dragon scenes and calls their handlers by name, as "call Object
 * Method" steps, then checks audio, saved prefs, panel visibility and the lines log for scene
 * loads and quits. Timing is checked by waiting in small slices: a load must be absent just before
 * its delay ends and present just after. The Home and Choose Dragon tests also check that the
 * saved play type and dragon are read on start and written on exit.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The menu, home and dragon choice, as a user plays them in Play.
public class StartTest : EngineTest
{
    [Fact]
    public void MenuPlaysMusicAndPlayLoadsHome()
    {
        Program.Start("Menu");
        Assert.True(Find<AudioSource>("SoundBg").isPlaying);

        // Home must not load within 0.4 s of Play but must by 0.6 s; the menu music keeps playing
        // across the switch.
        Do("call Menu Play", "wait 0.4");
        Assert.DoesNotContain("scene Home", lines);
        Do("wait 0.2");
        Assert.Contains("scene Home", lines);
        Assert.True(Find<AudioSource>("SoundBg").isPlaying);
    }

    [Fact]
    public void SettingsToggleSoundAndMusic()
    {
        Program.Start("Menu");
        AudioSource music = Find<AudioSource>("SoundBg");
        // Turning both off writes 0 to the Sound and Music prefs, swaps both sprites and stops the
        // music.
        Do("call Menu Settting", "call Setting Sound", "call Setting Music");
        Assert.Equal("sound-off", Find<Image>("Sound").sprite.name);
        Assert.Equal("music-off", Find<Image>("Music").sprite.name);
        Assert.Equal(0, Driver.Prefs["Sound"]);
        Assert.Equal(0, Driver.Prefs["Music"]);
        Assert.False(music.isPlaying);

        // A second Music call turns it back on and restarts playback.
        Do("call Setting Music");
        Assert.Equal("music-on", Find<Image>("Music").sprite.name);
        Assert.True(music.isPlaying);

        // Close alone does not hide the panel; the later TriggerAnimSetting call is expected to
        // leave Setting and Fade inactive.
        Do("call Setting Close", "call Setting TriggerAnimSetting");
        Assert.False(Find("Setting").activeSelf);
        Assert.False(Find("Fade").activeSelf);
    }

    [Fact]
    public void ExitPanelClosesOnNoAndQuitsOnYes()
    {
        Program.Start("Menu");
        // No then the exit animation hides PnExit without logging quit; Yes then the same
        // animation logs it.
        Do("call Menu Exit", "call PnExit No", "call PnExit TriggerAnimExit");
        Assert.False(Find("PnExit").activeSelf);
        Assert.DoesNotContain("quit", lines);

        Do("call Menu Exit", "call PnExit Yes", "call PnExit TriggerAnimExit");
        Assert.Contains("quit", lines);
    }

    [Fact]
    public void HomeMarksTheSavedPlayShowsTheHandAndLoadsOnce()
    {
        // The saved Dentist play marks MarkDentist rather than MarkChooseDragon.
        ManagerData.Instance.SetTypePlay(TypePlay.Dentist);
        Program.Start("Home");
        Assert.True(Find("MarkDentist").activeSelf);
        Assert.False(Find("MarkChooseDragon").activeSelf);
        Transform canvas = Find("Canvas").transform;
        // Fade, BtnDentist and BtnExit are expected as the last three Canvas children, in that
        // order.
        Assert.Equal(new[] { "Fade", "BtnDentist", "BtnExit" }, Enumerable.Range(canvas.childCount - 3, 3).Select(i => canvas.GetChild(i).name));

        Do("wait 0.6");
        // Hand is inactive at 0.6 s, yet its transform is still expected to move.
        Assert.False(Find("Hand").activeSelf);
        Transform hand = Find("Hand").transform;
        Vector3 from = Find("HandFromDentist").transform.position, to = Find("BtnDentist").transform.position;
        bool reachedEnd = false, backAtStart = false;
        // 250 steps of 0.02 s give a 5 s window in which the hand must come within 0.05 of
        // BtnDentist and then return to HandFromDentist.
        for (int i = 0; i < 250; i++)
        {
            Do("wait 0.02");
            reachedEnd |= Vector3.Distance(hand.position, to) < 0.05f;
            backAtStart |= reachedEnd && Vector3.Distance(hand.position, from) < 0.05f;
        }
        Assert.True(backAtStart);

        // Calling Exit right after ChooseDragon must not start a second load: Choose Dragon
        // arrives between 1 and 1.2 s and Menu never loads.
        Do("call Home ChooseDragon", "call Home Exit", "wait 1");
        Assert.DoesNotContain("scene Choose Dragon", lines);
        Do("wait 0.2");
        Assert.Contains("scene Choose Dragon", lines);
        Assert.DoesNotContain("scene Menu", lines);
    }

    [Fact]
    public void ChooseDragonStepsToTheNinthAndSavesIt()
    {
        // The first dragon has no Back button.
        Program.Start("Choose Dragon");
        Assert.False(Find("BtnBack").activeSelf);
        // Next spawns a SpawnEffect clone and shows DragonPink; the clone is gone within 2 s.
        Do("call ChooseDragon Next", "wait 0.2");
        Assert.True(Find<ParticleSystem>("SpawnEffect(Clone)").isPlaying);
        Assert.True(Find("DragonPink").activeSelf);
        Do("wait 2");
        Assert.Null(Find("SpawnEffect(Clone)"));

        Do("call ChooseDragon Back", "wait 0.2");
        Assert.True(Find("DragonYellow").activeSelf);
        Assert.False(Find("BtnBack").activeSelf);
        // Eight Next steps from DragonYellow reach the ninth dragon, Blue2, where Next is hidden.
        for (int i = 0; i < 8; i++)
        {
            Assert.True(Find("BtnNext").activeSelf);
            Do("call ChooseDragon Next", "wait 0.2");
        }
        Assert.True(Find("DragonBlue2").activeSelf);
        Assert.False(Find("BtnNext").activeSelf);

        // Exit saves Blue2 and the Spa play type, and Home loads within 0.8 s.
        Do("call ChooseDragon Exit", "wait 0.8");
        Assert.Equal((int)TypeDragonSelected.Blue2, Driver.Prefs["TypeDragonSelected"]);
        Assert.Equal((int)TypePlay.Spa, Driver.Prefs["TypePlay"]);
        Assert.Contains("scene Home", lines);
    }
}
