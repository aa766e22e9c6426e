/*
 * Drives the Spa scene with scripted input steps passed to Do, then inspects objects found by
 * name. The tests check which dragon is shown, that one item flickers at a time in a fixed order,
 * how the Timeline bar fills while an item is held on the dragon, and that finishing saves the
 * next play and returns to Home. The first test reaches Spa from Home with a saved dragon; the
 * others start Spa directly and step items with ChangeItem.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SpaTest : EngineTest
{
    [Fact]
    public void SpaGivesTheSavedDragonEachItemInTurn()
    {
        // The selection is saved before Program.Start, so Spa opens with DragonGreen shown and
        // DragonYellow hidden.
        ManagerData.Instance.SetDragonSelected(TypeDragonSelected.Green);
        Program.Start("Home");
        Do("call Home Spa", "wait 1.3");
        Assert.True(Find("DragonGreen").activeSelf);
        Assert.False(Find("DragonYellow").activeSelf);

        // The comb path only passes over Trash1 and Trash6, yet all six Trash bodies are expected
        // to end with gravity 0.1.
        Do("press Comb", "move Trash1 0.5", "move Trash6 1", "move Trash1 1", "wait 1", "move Trash6 1", "release");
        Assert.All(Enumerable.Range(1, 6), i => Assert.Equal(0.1f, Find<Rigidbody2D>("Trash" + i).gravityScale));

        // One shower run is expected to fade Dirt1 below alpha 0.85.
        Do("tap Shower", "wait 16");
        Assert.True(Find<SpriteRenderer>("Dirt1").color.a < 0.85f);

        // Soap is held about half as long as ShowerGel, Emergency and Perfume; a Shower run
        // follows Soap and ShowerGel but not Emergency or Perfume, the same order
        // SpaControllerGivesTheItemsInOrder checks.
        Do("press Soap", "move DragonGreen 0.5", "hold 10.2", "release", "wait 1", "tap Shower", "wait 16");
        Do("press ShowerGel", "move DragonGreen 0.5", "hold 20.2", "release", "wait 1", "tap Shower", "wait 16");
        Do("press Emergency", "move DragonGreen 0.5", "hold 20.2", "release", "wait 1");
        Do("press Perfume", "move DragonGreen 0.5", "hold 20.2", "release", "wait 1");
        // A 0.1 s hold over Dirt2 is enough to read the dryer's air direction before the rest of
        // the hold.
        Do("press Dryer", "move Dirt2 0.5", "hold 0.1");
        Assert.True(Find("AirRightToLeft").activeSelf);
        Assert.False(Find("AirLeftToRight").activeSelf);
        Do("hold 5.1", "release", "wait 1");

        Assert.True(Find("SoBeautiful").activeSelf);
        // Finishing the spa saves Dentist as the next play type.
        Assert.Equal((int)TypePlay.Dentist, Driver.Prefs["TypePlay"]);
        Do("wait 4");
        Assert.Equal("scene Home", lines.Last());
    }

    [Fact]
    public void HeldTimeAddsUpAcrossBreaksButNotWhileReleasedOrOffTheDragon()
    {
        Program.Start("Spa");
        // Two ChangeItem calls step past Comb and Shower, so Soap is the active item.
        Do("call Spa ChangeItem", "call Spa ChangeItem");
        Image bar = Find<Image>("Timeline");

        Do("press Soap", "move DragonYellow 0.3", "hold 4", "release", "wait 2");
        float held = bar.fillAmount;
        // Four seconds on the dragon fill 0.4 to 0.45, so a full bar takes roughly ten seconds;
        // the two seconds after release add nothing.
        Assert.InRange(held, 0.4f, 0.45f);

        // Holding over ShowerPoint instead of the dragon may raise the bar by at most 0.03.
        Do("press Soap", "move ShowerPoint 0.3", "hold 2");
        Assert.InRange(bar.fillAmount, held, held + 0.03f);

        // Another 4.5 s on the dragon brings the total near 8.5 s, still short of full; 1.5 s more
        // fills it.
        Do("move DragonYellow 0.3", "hold 4.5");
        Assert.True(bar.fillAmount < 1);
        Do("hold 1.5", "release", "wait 1");
        Assert.Equal(1f, bar.fillAmount);
        // Once full, the soap is back at (6, 2, 0) and the Shower flickers as the next item.
        Assert.Equal(new Vector3(6, 2, 0), Find("Soap").transform.position);
        Assert.Equal("Flicker", Find<Animator>("Shower").state);
    }

    [Fact]
    public void SpaControllerGivesTheItemsInOrder()
    {
        string[] items = { "Comb", "Soap", "ShowerGel", "Emergency", "Perfume", "Dryer", "Shower" };
        string[] order = { "Comb", "Shower", "Soap", "Shower", "ShowerGel", "Shower", "Emergency", "Perfume", "Dryer", "Shower" };
        Program.Start("Spa");
        for (int step = 0; step < order.Length; step++)
        {
            if (step > 0)
            {
                Do("call Spa ChangeItem");
            }
            // Exactly one item flickers at each step, the one order names.
            Assert.Equal(new[] { order[step] }, items.Where(i => Find<Animator>(i).state == "Flicker"));
            // SoBeautiful appears only with the final Shower.
            Assert.Equal(step == order.Length - 1, Find("SoBeautiful").activeSelf);
            foreach (string item in items)
            {
                // Every item is reset to Idle so the next step sees only a fresh Flicker.
                Find<Animator>(item).Play("Idle");
            }
        }
    }
}
