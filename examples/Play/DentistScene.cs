/*
 * Builds the dentist scene as the inspector would wire it. A DentistController is given the fade
 * panel, both backgrounds, the well-done banner, the spanner, the guide canvas, the timeline and
 * the tray. A mouth object holds the teeth and leaves, and decay marks and yellow stains sit
 * beside it. Each tray tool comes from Tool and then receives the same controller and Timeline, so
 * every tool reports to one controller and one bar. The cotton and droplet objects are each built
 * once, passed to Driver.Prefab, and stored on the basket and the bottle.
 */
using UnityEngine;
using static Scenes;

public static class DentistScene
{
    public static void Build()
    {
        GameObject dentist = Make("Dentist");
        Sounds(dentist, "sound-skip", "sound-cry", "sound-jump", "sound-well-done");
        Make("Intro", dentist);
        DentistController controller = dentist.AddComponent<DentistController>();
        // Fade, Bg2 and WellDone start inactive, so Bg1 is the only background shown at first.
        controller.pnFade = Make("Fade", null, 0, 0, false);
        controller.bg1 = Make("Bg1");
        Make("Bg1Content", controller.bg1);
        controller.bg2 = Make("Bg2", null, 0, 0, false);
        controller.bg2.AddComponent<Bg2>();
        controller.wellDone = Make("WellDone", null, 0, 3, false);
        GameObject spanner = Make("Spanner", null, 6, 3);
        Sounds(spanner, "sound-robot", "sound-snail");
        spanner.AddComponent<Spanner>();
        controller.animSpanner = spanner.AddComponent<Animator>();

        GameObject guides = Make("CanvasTop");
        guides.AddComponent<Guide>();
        foreach (string guide in new[] { "GuideClevis", "GuideCloth", "GuideBrush", "GuideCotton" })
        {
            // All four guides share the position (0, 4) under CanvasTop and start hidden.
            Make(guide, guides, 0, 4, false);
        }
        controller.canvastop = guides.transform;

        GameObject bar = Make("Timeline", null, 0, 4.5f);
        Picture(bar, "timeline");
        controller.animTimeLine = bar.AddComponent<Animator>();
        Timeline timeline = bar.AddComponent<Timeline>();
        timeline.effectFullTimeline = Effect("TimelineEffect", bar, true).GetComponent<ParticleSystem>();
        controller.scriptTimeLine = timeline;

        GameObject mouth = Make("Mouth", null, 0, 1);
        mouth.tag = "Mouse";
        // Box defaults to a trigger, so the mouth and every tooth, leaf and stain collider below
        // are triggers.
        Box<BoxCollider2D>(mouth, 8, 4);
        GameObject teeth = Make("Teeth", mouth);
        GameObject leaves = Make("Leaves", mouth);
        for (int i = 0; i < 4; i++)
        {
            // The teeth sit one unit apart and are centred on the mouth: i - 1.5 gives x of -1.5,
            // -0.5, 0.5 and 1.5, one unit above the mouth.
            GameObject tooth = Make("Tooth" + (i + 1), teeth, i - 1.5f, 1);
            Renderer(tooth, "tooth-dirty");
            Box<BoxCollider2D>(tooth, 0.5f, 0.5f);
            // Each tooth starts on the dirty sprite and receives the half-clean and white sprites
            // in that order.
            tooth.AddComponent<Teeth>().teeths = new[] { Art("tooth-half"), Art("tooth-white") };

            // A decay mark has no parent, so its position is in world space, under the same x
            // values as the teeth. It goes on the DecayTooth layer.
            GameObject decay = Make("Decay" + (i + 1), null, i - 1.5f, -0.4f);
            decay.layer = LayerMask.NameToLayer("DecayTooth");
            Renderer(decay, "tooth-decay");
            Box<BoxCollider2D>(decay, 0.5f, 0.5f);
        }
        for (int i = 0; i < 2; i++)
        {
            // Two leaves sit at x 2 * i - 1, that is -1 and 1. Gravity scale 0 keeps the
            // Rigidbody2D from dropping them.
            GameObject leaf = Make("Leaf" + (i + 1), leaves, 2 * i - 1, 0.2f);
            Renderer(leaf, "leaf");
            Box<BoxCollider2D>(leaf, 0.5f, 0.5f);
            leaf.AddComponent<Rigidbody2D>().gravityScale = 0;
            leaf.AddComponent<Leave>();
        }
        for (int i = 0; i < 7; i++)
        {
            // Seven yellow stains run from x -3 to 3 in world space, outside the mouth.
            GameObject yellow = Make("Yellow" + (i + 1), null, i - 3, 0.4f);
            Renderer(yellow, "tooth-yellow");
            Box<BoxCollider2D>(yellow, 0.5f, 0.5f);
            yellow.AddComponent<TeethYellow>();
        }

        GameObject tray = Make("Tray", null, 0, -4);
        tray.AddComponent<Animator>();
        controller.tranTray = tray.transform;

        // The five tools sit two units apart along the tray, at x -4, -2, 0, 2 and 4.
        Clevis clevis = Tool<Clevis>(tray, "Clevis", -4);
        // The clevis tip, 0.3 above the tool, carries the "Clevis" tag, the sprite and its own
        // collider.
        GameObject tip = Make("ClevisTip", clevis.gameObject, 0, 0.3f);
        tip.tag = "Clevis";
        Renderer(tip, "clevis");
        tip.AddComponent<Animator>();
        Box<BoxCollider2D>(tip, 0.3f, 0.3f);
        clevis.particleExplosion = Effect("Explosion", clevis.gameObject, true).GetComponent<ParticleSystem>();
        clevis.dentistController = controller;
        clevis.timeLine = timeline;

        Brush brush = Tool<Brush>(tray, "Brush", -2);
        // The foam effect hangs under the mouth, not under the brush, and the brush head gets that
        // same object.
        brush.effectFoam = Effect("Foam", mouth);
        GameObject head = Make("BrushHead", brush.gameObject, 0, 0.3f);
        Box<BoxCollider2D>(head, 0.3f, 0.3f);
        head.AddComponent<BrushWithTeeth>().effectFoam = brush.effectFoam;
        brush.tranMouse = teeth.transform;
        brush.dentistController = controller;
        brush.timeLine = timeline;

        BasketsCotton basket = Tool<BasketsCotton>(tray, "BasketsCotton", 0);
        GameObject cotton = Make("Cotton");
        Renderer(cotton, "cotton");
        Driver.Prefab(cotton);
        basket.preCotton = cotton;
        basket.dentistController = controller;
        basket.timeLine = timeline;

        SweatCloth cloth = Tool<SweatCloth>(tray, "SweatCloth", 2);
        // Setting tag through the component tags the whole SweatCloth game object.
        cloth.tag = "SweatCloth";
        cloth.dentistController = controller;
        cloth.timeLine = timeline;

        BottleWater bottle = Tool<BottleWater>(tray, "BottleWater", 4);
        bottle.effectRain = Effect("Rain", bottle.gameObject, true);
        bottle.posDroplets = Make("DropletPoints", null, 0, 2.5f);
        for (int i = 0; i < 5; i++)
        {
            Make("DropletPoint" + i, bottle.posDroplets, i - 2, 0);
        }
        GameObject droplet = Make("Droplet");
        // The droplet's alpha of 0 makes it start fully transparent.
        Renderer(droplet, "droplet").color = new Color(1, 1, 1, 0);
        Box<BoxCollider2D>(droplet, 0.3f, 0.3f);
        droplet.AddComponent<Rigidbody2D>().gravityScale = 0;
        droplet.AddComponent<Water>();
        Driver.Prefab(droplet);
        bottle.effectDroplets = droplet;
        bottle.spriteBottleNormal = Art("bottlewater");
        bottle.spriteBottleConfined = Art("bottlewater-squeezed");
        bottle.dentistController = controller;
        bottle.timeLine = timeline;
    }

    // A tool on the tray: its sprite, Animator, pick-up and working sounds, and a collider.
    private static T Tool<T>(GameObject tray, string name, float x) where T : MonoBehaviour, new()
    {
        GameObject tool = Make(name, tray, x, 0);
        Renderer(tool, name.ToLower());
        tool.AddComponent<Animator>();
        Sounds(tool, "sound-pick", "sound-" + name.ToLower());
        Box<BoxCollider2D>(tool, 0.6f, 0.6f);
        // The script is added last, after the sprite, Animator, sounds and collider already exist
        // on the object.
        return tool.AddComponent<T>();
    }
}
