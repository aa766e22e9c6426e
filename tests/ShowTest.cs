/*
 * Plays the show scene's four modes (sing, fire, water and jump) through scripted calls, taps and
 * waits, and checks each mode's effects, its count and its return to the mode menu. Further tests
 * follow a full visit back to Home, taps during a jump, stopping a jump in mid-air, a show with no
 * dress-up, and handlers that must not pile up on a second visit. Every test starts from cleared
 * statics, so no handler or jump flag carries over from another test.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShowTest : EngineTest
{
    public ShowTest()
    {
        // The game's statics live as long as the app: each test is a new run.
        CircleFire.canJump = false;
        // These delegates are static, so handlers added by an earlier test's objects would
        // otherwise still be called.
        ManagerDelegate.fire = null;
        ManagerDelegate.jump = null;
        ManagerDelegate.stopJump = null;
        ManagerDelegate.blowingWater = null;
        ManagerDelegate.startSing = null;
        ManagerDelegate.stopSing = null;
    }

    // From the menu (which starts the background music) to the show, after a dress-up.
    private static void OpenShow()
    {
        foreach (Body body in System.Enum.GetValues(typeof(Body)))
        {
            ManagerData.Instance.SetDressUp(body, 0);
        }
        Program.Start("Menu");
        Do("call Menu Play", "wait 0.6", "call Home Show", "wait 2.1");
    }

    [Fact]
    public void SingStartsStopsAndSwitchesSongs()
    {
        OpenShow();
        AudioSource music = Find<AudioSource>("SoundBg");
        Do("call Show Sing", "call Sing ChooseSong2");
        Assert.Equal("song-play", Find<Image>("Song2").sprite.name);
        Assert.Equal("hat", Find<Animator>("DragonYellowRig").trigger);
        Assert.True(Find("SongEffect1").activeSelf && Find("SongEffect2").activeSelf);
        Assert.Equal("song-2", Find<AudioSource>("Sing").clip.name);
        Assert.False(music.isPlaying);

        // Choosing the playing song again stops it and brings the background music back.
        Do("call Sing ChooseSong2");
        Assert.Equal("dungim", Find<Animator>("DragonYellowRig").trigger);
        Assert.False(Find<AudioSource>("Sing").isPlaying);
        Assert.True(music.isPlaying);

        Do("call Sing ChooseSong0", "call Sing ChooseSong1", "wait 100.1");
        // Choosing another song switches the clip and resets the first song's button to its pause
        // sprite.
        Assert.Equal("song-pause", Find<Image>("Song0").sprite.name);
        Assert.Equal("song-1", Find<AudioSource>("Sing").clip.name);
        Assert.False(Find("SongEffect1").activeSelf);

        Do("call Show Next");
        Assert.False(Find("Sing").activeSelf);
        Assert.Equal("In", Find<Animator>("ChooseMode").state);
    }

    [Fact]
    public void FireBurnsTheItemsOneByOneThenThanks()
    {
        OpenShow();
        Do("call Show Fire", "wait 0.1");
        Assert.True(Find("FireHand").activeSelf);
        // Each tap burns one item and shows the count out of five; a second later the next item
        // animates in and the hand hint is gone.
        Do("tap Item1", "wait 0.6");
        Assert.True(Find("DragonYellowFlame").activeSelf);
        Assert.True(Find("Item1Fire").activeSelf);
        Assert.Equal("1/5", Find<Text>("Number").text);
        Do("wait 1");
        Assert.Equal("In", Find<Animator>("Item2").state);
        Assert.False(Find("FireHand").activeSelf);

        for (int i = 2; i <= 5; i++)
        {
            Do("tap Item" + i, "wait 1.6");
        }
        Assert.Equal("5/5", Find<Text>("Number").text);
        // After five items, ChangeItem shows the thanks and a firework, which is gone with the
        // fire panel four seconds later.
        Do("call Fire ChangeItem");
        Assert.True(Find("Thanks").activeSelf);
        Assert.NotNull(Find("Firework(Clone)"));
        Do("wait 4");
        Assert.False(Find("Fire").activeSelf);
        Assert.Null(Find("Firework(Clone)"));
        Assert.Equal("In", Find<Animator>("ChooseMode").state);
    }

    [Fact]
    public void WaterFillsTheBarByTapsThenThanks()
    {
        OpenShow();
        Do("call Show Water", "tap Fountain", "wait 0.9");
        Assert.Equal(TypeActDragon.Water, Find<DragonShow>("DragonYellow").typeActDragon);
        Assert.True(Find<ParticleSystem>("Rain2").isPlaying);
        Assert.False(Find("WaterHand").activeSelf);
        // Each tap adds one fifteenth to the bar, so fifteen taps in all fill it.
        Assert.Equal(1 / 15f, Find<Image>("WaterTimeline").fillAmount, 3);

        for (int i = 0; i < 14; i++)
        {
            Do("tap Fountain");
        }
        Do("wait 1");
        Assert.True(Find("Thanks").activeSelf);
        Do("wait 5");
        Assert.False(Find("Water").activeSelf);
        Assert.Equal("In", Find<Animator>("ChooseMode").state);
    }

    [Fact]
    public void JumpGoesFromBoundToBoundFiveTimes()
    {
        OpenShow();
        Do("call Show Jump", "wait 3.1");
        Transform dragon = Find("DragonYellow").transform;
        // After the opening wait the dragon stands at the left bound, x below -4, flipped by a
        // negative x scale.
        Assert.True(dragon.position.x < -4);
        Assert.True(dragon.localScale.x < 0);

        Do("tap Circle", "wait 2.2");
        // One tap carries it to the far bound and turns it, with the landing effect shown.
        Assert.True(dragon.position.x > 4);
        Assert.True(dragon.localScale.x > 0);
        Assert.True(Find("DragonYellowHitGround1").activeSelf);
        Assert.False(Find("JumpHand").activeSelf);

        for (int i = 2; i <= 5; i++)
        {
            Do("tap Circle", "wait 2.2");
        }
        Assert.Equal("5/5", Find<Text>("Number").text);
        Assert.True(dragon.position.x > 4);
        Do("wait 5");
        // Five seconds after the fifth jump the dragon is back at its stay point (0, -1.9, 0).
        Assert.Equal(new Vector3(0, -1.9f, 0), dragon.position);
        Assert.Equal("In", Find<Animator>("ChooseMode").state);
    }

    [Fact]
    public void AfterTheDressUpAndFourModesHomeLoadsAndANewVisitCountsAfresh()
    {
        ManagerData.Instance.SetDragonSelected(TypeDragonSelected.Violet);
        Program.Start("Menu");
        Do("call Menu Play", "wait 0.6", "call Home DressUp", "wait 1.3");
        for (int part = 0; part < 7; part++)
        {
            Do("call DressUp ChooseItem3", "call DressUp NextDown");
        }
        // Choosing item 3 for all seven parts saves index 2, which the show draws as anklet-2 and
        // as the swing pair swing-4 and swing-5.
        Do("wait 4.2", "call Home Show", "wait 2.2");
        Assert.True(Find("DragonViolet").activeSelf);
        Assert.Equal("anklet-2", Find<SpriteRenderer>("DragonVioletAnklet").sprite.name);
        Assert.Equal(new[] { "swing-4", "swing-5" }, new[] { 1, 2 }.Select(i => Find<SpriteRenderer>("DragonVioletSwing" + i).sprite.name));

        Do("call Show Sing", "call Show Next", "call Show Fire");
        for (int i = 1; i <= 5; i++)
        {
            Do("tap Item" + i, "wait 1.6");
        }
        Do("wait 4", "call Show Water");
        for (int i = 0; i < 15; i++)
        {
            Do("tap Fountain");
        }
        Do("wait 6", "call Show Jump", "wait 3.1");
        for (int i = 0; i < 5; i++)
        {
            Do("tap Circle", "wait 2.2");
        }
        // After all four modes no scene has loaded since Show; about 6.2 seconds later Home is
        // saved as the next play and loaded.
        Assert.Equal("scene Show", lines.Last());
        Do("wait 6.2");
        Assert.Equal((int)TypePlay.Home, Driver.Prefs["TypePlay"]);
        Assert.Equal("scene Home", lines.Last());

        // A new visit counts its modes afresh.
        Do("call Home Show", "wait 2.2", "call Show Water");
        for (int i = 0; i < 15; i++)
        {
            Do("tap Fountain");
        }
        Do("wait 6");
        // On the new visit one finished mode returns to the mode menu instead of ending the show.
        Assert.Equal("In", Find<Animator>("ChooseMode").state);
    }

    [Fact]
    public void TapInMidJumpDoesNotCount()
    {
        OpenShow();
        // A tap 0.3 seconds into a jump is ignored; two seconds later the dragon has landed and
        // the next tap counts.
        Do("call Show Jump", "wait 3.1", "tap Circle", "wait 0.3", "tap Circle");
        Assert.Equal("1/5", Find<Text>("Number").text);
        Do("wait 2", "tap Circle");
        Assert.Equal("2/5", Find<Text>("Number").text);
    }

    [Fact]
    public void StopJumpInMidAirPutsTheDragonBackToStay()
    {
        OpenShow();
        // Turning the mode off 0.3 seconds into a jump brings the dragon back to (0, -1.9, 0)
        // within a second.
        Do("call Show Jump", "wait 3.1", "tap Circle", "wait 0.3", "call Show DiableModePlay", "wait 1");
        Assert.Equal(new Vector3(0, -1.9f, 0), Find("DragonYellow").transform.position);
    }

    [Fact]
    public void ShowWorksBeforeAnyDressUpAndOnASecondVisit()
    {
        Program.Start("Home");
        Do("call Home Show", "wait 2.1");
        Assert.False(Find("DragonYellowAnklet").activeSelf);

        Do("call Show Back", "wait 0.6", "call Home Show", "wait 2.2");
        // Leaving and coming back must leave one fire handler, not one per visit.
        Assert.Single(ManagerDelegate.fire.GetInvocationList());
        Do("call Show Fire", "tap Item1", "wait 0.6");
        Assert.True(Find("DragonYellowFlame").activeSelf);
    }

    [Fact]
    public void WaterNeverShowsTheFlame()
    {
        OpenShow();
        Do("call Show Water");
        for (int i = 0; i < 3; i++)
        {
            Do("tap Fountain", "wait 0.5");
            Assert.False(Find("DragonYellowFlame").activeSelf);
        }
    }
}
