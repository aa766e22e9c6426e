/*
 * Builds the show scene. A ShowController receives the backgrounds, every outfit set, a mode
 * chooser, rigged dragons, ground and side bounds, a hidden Micro object, and one object per
 * ModePlay name that holds that mode's script. TxtNumber and the water Timeline both get the
 * Thanks banner and the chooser's Animator. The firework is built once and passed to
 * Driver.Prefab. The dragons come from DressUpScene.Dragons with Rig, so each dragon's rig, body
 * and effects come before its parts.
 */
using UnityEngine;
using UnityEngine.UI;
using static Scenes;

public static class ShowScene
{
    private static readonly string[] modes = System.Enum.GetNames(typeof(ModePlay));

    public static void Build()
    {
        GameObject show = Make("Show");
        Sounds(show, "sound-click");
        ShowController controller = show.AddComponent<ShowController>();
        controller.iBackground = Picture(Make("Background"), "bg-show");
        controller.bgShow = new[] { Art("bg-sing"), Art("bg-fire"), Art("bg-water"), Art("bg-jump") };
        controller.ankletDragon = DressUpScene.Outfit("Anklet");
        controller.hairDragon = DressUpScene.Outfit("Hair");
        controller.jewelryDragon = DressUpScene.Outfit("Jewelry");
        controller.necklaceDragon = DressUpScene.Outfit("Necklace");
        controller.shirtDragon = DressUpScene.Outfit("Shirt");
        controller.skirtDragon = DressUpScene.Outfit("Skirt");
        controller.swingDragon = DressUpScene.Outfit("Swing");

        GameObject chooser = Make("ChooseMode", null, 0, 1);
        controller.animChooseMode = chooser.AddComponent<Animator>();
        Sounds(chooser, "sound-appear");
        chooser.AddComponent<RotateChoose>();
        controller.iItemChoose = new Image[modes.Length];
        for (int i = 0; i < modes.Length; i++)
        {
            // Mode buttons sit two units apart from x -3, so four modes land at -3, -1, 1 and 3.
            controller.iItemChoose[i] = Picture(Make("Mode" + modes[i], chooser, 2 * i - 3, 0), "mode-" + modes[i].ToLower());
        }

        controller.groupDragon = DressUpScene.Dragons(Make("Dragons", null, 0, -1.9f), Rig);
        GameObject ground = Make("Ground", null, 0, -3.5f);
        ground.tag = "Ground";
        // The ground collider is solid (trigger false) and spans 20 units.
        Box<BoxCollider2D>(ground, 20, 1, false);
        foreach (string bound in new[] { "BoundShowLeft", "BoundShowRight" })
        {
            // The left bound sits at x -6 and the right at 6, and each is tagged with its own
            // name.
            Box<BoxCollider2D>(Make(bound, null, bound.EndsWith("Left") ? -6 : 6, -2), 1, 4).tag = bound;
        }
        controller.mirco = Make("Micro", null, -5, 0, false);

        GameObject thanks = Make("Thanks", null, 0, 2, false);
        thanks.AddComponent<Animator>();
        Thanks thank = thanks.AddComponent<Thanks>();
        thank.showController = controller;
        thank.firework = Make("Firework");
        thank.firework.AddComponent<CFX_AutodestructWhenNoChildren>();
        GameObject sparks = Effect("FireworkSparks", thank.firework, true);
        // The sparks object has AutoDestroy with a timeDestroy of 1.
        sparks.AddComponent<AutoDestroy>().timeDestroy = 1;
        Driver.Prefab(thank.firework);

        GameObject number = Make("Number", null, 5, 4, false);
        number.AddComponent<Text>();
        number.AddComponent<Animator>();
        // The same TxtNumber goes to the controller here and later to Fire and CircleFire.
        TxtNumber txtNumber = controller.txtNumber = number.AddComponent<TxtNumber>();
        txtNumber.thanks = thanks;
        txtNumber.animChooseMode = controller.animChooseMode;

        GameObject bar = Make("WaterTimeline", null, 0, 4.5f);
        Picture(bar, "timeline").fillAmount = 0;
        Timeline timeline = bar.AddComponent<Timeline>();
        timeline.thanks = thanks;
        timeline.animChooseMode = controller.animChooseMode;

        controller.modePlay = new GameObject[modes.Length];
        for (int i = 0; i < modes.Length; i++)
        {
            controller.modePlay[i] = Make(modes[i], null, 0, 0, false);
        }

        // Indexes 0 to 3 take Sing, Fire, the fountain and the circle, so ModePlay needs at least
        // four names or these lines throw.
        Sing sing = controller.modePlay[0].AddComponent<Sing>();
        Sounds(sing.gameObject, "sound-choose");
        sing.spritePlay = Art("song-play");
        sing.spritePause = Art("song-pause");
        sing.iSongs = new Image[7];
        sing.song = new AudioClip[7];
        for (int i = 0; i < 7; i++)
        {
            // Seven song slots run from x -3 to 3. Slot i pairs an image, which starts on the
            // pause sprite, with a clip named song-i.
            sing.iSongs[i] = Picture(Make("Song" + i, sing.gameObject, i - 3, 3), "song-pause");
            sing.song[i] = new AudioClip { name = "song-" + i };
        }
        sing.effectSong1 = Effect("SongEffect1", sing.gameObject);
        sing.effectSong2 = Effect("SongEffect2", sing.gameObject);

        Fire fire = controller.modePlay[1].AddComponent<Fire>();
        fire.txtNumber = txtNumber;
        fire.itemToFire = new Animator[5];
        for (int i = 0; i < 5; i++)
        {
            // All five items share the spot x 3 inside the fire mode.
            GameObject item = Make("Item" + (i + 1), fire.gameObject, 3, 0);
            Renderer(item, "item-" + (i + 1));
            Box<BoxCollider2D>(item, 1, 1);
            fire.itemToFire[i] = item.AddComponent<Animator>();
            item.AddComponent<Item>().fires = new[] { Effect("Item" + (i + 1) + "Fire", item) };
        }
        // The hint hand points at the first item.
        fire.hand = Hand("FireHand", fire.gameObject, fire.itemToFire[0].transform);

        GameObject fountain = Make("Fountain", controller.modePlay[2], 3, 0);
        Box<BoxCollider2D>(fountain, 1, 1);
        Fountain tap = fountain.AddComponent<Fountain>();
        tap.rain1 = Effect("Rain1", fountain, true).GetComponent<ParticleSystem>();
        tap.rain2 = Effect("Rain2", fountain, true).GetComponent<ParticleSystem>();
        tap.timeLine = timeline;
        tap.hand = Hand("WaterHand", fountain, fountain.transform);

        GameObject circle = Make("Circle", controller.modePlay[3], 0, 2);
        Box<BoxCollider2D>(circle, 1, 1);
        Sounds(circle, "sound-circle", "sound-jump");
        CircleFire jump = circle.AddComponent<CircleFire>();
        jump.txtNumber = txtNumber;
        jump.hand = Hand("JumpHand", circle, circle.transform);
    }

    // Before a dragon's parts: child 0 with the Animator and the bones DragonShow.Start walks to the jaw.
    private static void Rig(GameObject dragon)
    {
        Make(dragon.name + "Rig", dragon).AddComponent<Animator>();
        GameObject at = dragon;
        // From the dragon, the path steps to child 0, 0, 2, 5, 1, 0, 0 in turn. Wherever a node
        // has too few children, Bone objects are added until the index exists. The first step
        // lands on the Rig object, which is the dragon's only child at this point. At the third
        // step, an empty node gets three Bones so that index 2 exists.
        foreach (int index in new[] { 0, 0, 2, 5, 1, 0, 0 })
        {
            while (at.transform.childCount <= index)
            {
                Make(dragon.name + "Bone", at);
            }
            at = at.transform.GetChild(index).gameObject;
        }
        // The last node reached is placed at (-1, 0.5) relative to its parent.
        at.transform.localPosition = new Vector3(-1, 0.5f);

        dragon.AddComponent<Rigidbody2D>().gravityScale = 0;
        // The dragon's collider is solid rather than a trigger, like the ground's.
        Box<BoxCollider2D>(dragon, 2, 2, false);
        DragonShow show = dragon.AddComponent<DragonShow>();
        show.flamethrowerFire = Burst(dragon.name + "Flame", dragon);
        show.effectHitGround1 = Burst(dragon.name + "HitGround1", dragon);
        show.effectHitGround2 = Burst(dragon.name + "HitGround2", dragon);
    }

    // A particle effect that plays when shown and hides itself once it has played.
    private static GameObject Burst(string name, GameObject parent)
    {
        GameObject burst = Effect(name, parent);
        burst.AddComponent<CFX_ShurikenThreadFix>();
        burst.AddComponent<CFX_AutoDestructShuriken>().OnlyDeactivate = true;
        return burst;
    }

    // A hint hand sliding onto target, for either of the two hint slots.
    private static Hand2 Hand(string name, GameObject parent, Transform target)
    {
        GameObject hand = Make(name, parent, 0, 0, false);
        Renderer(hand, "hand");
        Hand2 slide = hand.AddComponent<Hand2>();
        Transform from = Make(name + "From", parent, 1.5f, -1.5f).transform;
        // Both hint slots start at the same point and end on the target.
        slide.tranStart = new[] { from, from };
        slide.tranEnd = new[] { target, target };
        slide.speed = 1;
        return slide;
    }
}
