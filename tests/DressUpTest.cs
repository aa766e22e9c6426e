/*
 * Checks the dress-up scene: entering it clears the saved outfit, each pick puts a sprite on the
 * chosen dragon and fills the bar, Next waits for a pick, and a finished outfit is saved and leads
 * to the show and then Home.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DressUpTest : EngineTest
{
    [Fact]
    public void DressUpPutsAPickOfEachPartOnTheSavedDragon()
    {
        ManagerData.Instance.SetDragonSelected(TypeDragonSelected.Pink);
        ManagerData.Instance.SetDressUp(Body.Hair, 2);
        Program.Start("Home");
        Do("call Home DressUp", "wait 1.3");
        Assert.True(Find("DragonPink").activeSelf);
        // Entering dress-up clears the hair saved before, so its pref reads -1.
        Assert.Equal(-1, Driver.Prefs["Hair"]);
        Assert.Equal("anklet-0", Find<Image>("Box1").sprite.name);

        for (int part = 0; part < 7; part++)
        {
            Do("call DressUp ChooseItem2");
            Assert.True(Find("DragonPink" + DressUpScene.Parts[part]).activeSelf);
            // One seventh of the bar per part; after the third pick it reads 3/7, about 0.429.
            Assert.Equal((part + 1) / 7f, Find<Image>("Timeline").fillAmount, 3);
            Do("call DressUp NextDown", "call DressUp NextUp");
        }
        Assert.Equal("anklet-1", Find<SpriteRenderer>("DragonPinkAnklet").sprite.name);
        Assert.Equal(1, Driver.Prefs["Swing"]);
        Assert.True(Find("LetShow").activeSelf);
        Assert.Equal((int)TypePlay.Show, Driver.Prefs["TypePlay"]);
        Do("wait 4");
        Assert.Equal("scene Home", lines.Last());
    }

    [Fact]
    public void NextWaitsForAPickAndTwoSpritePartsTakeThePair()
    {
        Program.Start("DressUp");
        Do("call DressUp NextDown");
        Assert.True(Find("ItemsAnklet").activeSelf);
        Assert.False(Find("ItemsHair").activeSelf);

        Do("call DressUp ChooseItem1", "call DressUp NextDown");
        Assert.True(Find("ItemsHair").activeSelf);
        // Parts drawn with two sprites show every second sprite in the boxes, so box i holds
        // sprite 2(i-1); choosing box 3 puts hair-4 and hair-5 on the dragon and saves index 2.
        Assert.Equal(new[] { "hair-0", "hair-2", "hair-4" }, new[] { 1, 2, 3 }.Select(i => Find<Image>("Box" + i).sprite.name));

        Do("call DressUp ChooseItem3");
        Assert.Equal(new[] { "hair-4", "hair-5" }, new[] { 1, 2 }.Select(i => Find<SpriteRenderer>("DragonYellowHair" + i).sprite.name));
        Assert.Equal(2, Driver.Prefs["Hair"]);

        Do("call DressUp BackDown");
        Assert.True(Find("ItemsAnklet").activeSelf);
        Assert.Equal("anklet-0", Find<Image>("Box1").sprite.name);
    }
}
