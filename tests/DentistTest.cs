/*
 * Drives the dentist scene through scripted presses, drags, holds and waits, and checks each
 * tool's effect in turn: water, cloth, clevis, cotton and brush, then the progress bar and the
 * hand-off back to Home. The later tests jump straight to one tool by calling ChangeItem several
 * times and check edge cases of that tool, plus a silent crying sound when sound is off.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DentistTest : EngineTest
{
    [Fact]
    public void DentistTreatsTheTeethToolByTool()
    {
        Program.Start("Home");
        Do("call Home Dentist", "wait 1.2", "call Dentist Skip", "wait 0.9");
        Assert.False(Find("Intro").activeSelf);
        Assert.True(Find("Bg2").activeSelf);
        Do("wait 3.3");
        Assert.Equal("jump", Find<Animator>("BottleWater").trigger);

        Do("press BottleWater", "move DropletPoint2 0.5", "hold 3");
        Assert.True(Find<ParticleSystem>("Rain").IsAlive(true));
        Assert.NotNull(Find("Droplet(Clone)"));
        // Ten seconds of holding the water over the droplet point in all (3 + 7) finish the step
        // and show the guide cloth.
        Do("hold 7", "release", "wait 2");
        Assert.True(Find("GuideCloth").activeSelf);

        Do("press SweatCloth", "move DropletPoint1 0.5", "move DropletPoint4 1", "hold 9", "release", "wait 2");
        Assert.Null(Find("Droplet(Clone)"));

        Do("press Clevis");
        // Each of the seven yellow spots takes a 1.1-second hold of the clevis to clear.
        for (int i = 1; i <= 7; i++)
        {
            Do("move Yellow" + i + " 0.3", "hold 1.1");
        }
        Do("release", "wait 2");
        Assert.DoesNotContain(Enumerable.Range(1, 7), i => Find("Yellow" + i).activeSelf);

        Do("press BottleWater", "hold 10.2", "release", "wait 2");
        for (int i = 1; i <= 4; i++)
        {
            Do("press BasketsCotton", "move Decay" + i + " 0.3", "release");
        }
        Do("wait 2", "press Brush", "move Leaf1 0.3", "hold 1.2");
        for (int i = 1; i <= 4; i++)
        {
            Do("move Tooth" + i + " 0.3", "hold 3.1");
        }
        Do("release", "wait 2");
        Assert.Null(Find("Decay1"));
        Assert.Equal("tooth-white", Find<SpriteRenderer>("Tooth4").sprite.name);
        // Brushing the leaf leaves it falling slowly, at a tenth of normal gravity.
        Assert.Equal(0.1f, Find<Rigidbody2D>("Leaf1").gravityScale);

        // The last water and cloth steps end the treatment: WellDone shows and the next play is
        // saved as DressUp.
        Do("press BottleWater", "hold 10.2", "release", "wait 2", "press SweatCloth", "hold 10.2", "release", "wait 6");
        Assert.True(Find("WellDone").activeSelf);
        Assert.Equal((int)TypePlay.DressUp, Driver.Prefs["TypePlay"]);
        Do("call CanvasTop TurnOffGuild 1", "wait 4");
        Assert.Equal("scene Home", lines.Last());
    }

    [Fact]
    public void NoCryWithTheSoundOff()
    {
        ManagerMusic.Instance.SetSound(false);
        Program.Start("Dentist");
        Do("call Dentist Skip", "wait 6");
        // With sound off, the second audio source on the Dentist object stays silent through the
        // intro skip and the next six seconds.
        Assert.False(Find("Dentist").GetComponents<AudioSource>()[1].isPlaying);
    }

    [Fact]
    public void CottonOffADecayToothCountsNothing()
    {
        Program.Start("Dentist");
        // Five ChangeItem calls skip the earlier tools and leave the cotton step current.
        Do("call Dentist ChangeItem", "call Dentist ChangeItem", "call Dentist ChangeItem", "call Dentist ChangeItem", "call Dentist ChangeItem");
        Image bar = Find<Image>("Timeline");

        Do("press BasketsCotton", "move Brush 0.3", "release", "wait 3");
        // Cotton dropped on the brush instead of a decay is hidden and leaves the bar empty; on
        // Decay1 it adds a quarter, one of four decays.
        Assert.Equal(0f, bar.fillAmount);
        Assert.False(Find("Cotton(Clone)").activeSelf);
        Assert.NotNull(Find("Decay1"));

        Do("press BasketsCotton", "move Decay1 0.3", "release");
        Assert.Equal(0.25f, bar.fillAmount);
    }

    [Fact]
    public void ToothTurnsWhiteOnlyAfterThreeSecondsOfBrushingInAll()
    {
        Program.Start("Dentist");
        for (int i = 0; i < 6; i++)
        {
            Do("call Dentist ChangeItem");
        }
        SpriteRenderer tooth = Find<SpriteRenderer>("Tooth1");

        Do("press Brush", "move Tooth1 0.3", "hold 1.6");
        Assert.Equal("tooth-half", tooth.sprite.name);
        // The second spent on Tooth4 in between does not reset Tooth1's brushing time.
        Do("move Tooth4 0.3", "hold 1", "move Tooth1 0.3", "hold 0.8");
        Assert.Equal("tooth-half", tooth.sprite.name);
        // Time on Tooth1 adds up across visits: 1.6 then 0.8 is 2.4 seconds, still half; the last
        // 0.8 takes it to 3.2, past three, and the bar gets its quarter.
        Do("hold 0.8");
        Assert.Equal("tooth-white", tooth.sprite.name);
        Assert.Equal(0.25f, Find<Image>("Timeline").fillAmount);
    }
}
