/*
 * Builds the spa scene. It makes nine tagged dragons, a DirtyController over three dirt sprites, a
 * Timeline2 bar, six trash pieces and a SpaController holding seven items. Every item comes from
 * Item and stands in a column at the right edge. Most items share the same Timeline2 and
 * DirtyController, so they fill one bar and clean one set of dirt. Perfume builds both the shower
 * gel and the perfume, which differ only by typeItem and name.
 */
using UnityEngine;
using UnityEngine.UI;
using static Scenes;

public static class SpaScene
{
    public static void Build()
    {
        GameObject dragons = Make("Dragons");
        GameObject[] dragon = Dragons(dragons);
        foreach (GameObject one in dragon)
        {
            // A 3-by-3 polygon collider goes on top of the 4-by-4 box collider that Dragons
            // already added.
            Box<PolygonCollider2D>(one, 3, 3);
        }

        GameObject dirty = Make("Dirty");
        DirtyController dirtyController = dirty.AddComponent<DirtyController>();
        Renderer(Make("Dirt1", dirty, -1, 0.5f), "dirt");
        Renderer(Make("Dirt2", dirty, 1, 0.5f), "dirt");
        Renderer(Make("Dirt3", dirty, 0, -1), "dirt");

        GameObject bar = Make("Timeline", null, 0, 4.5f);
        Picture(bar, "timeline").fillAmount = 0;
        Sounds(bar, "sound-complete");
        Timeline2 timeline = bar.AddComponent<Timeline2>();

        GameObject trash = Make("Trash");
        for (int i = 0; i < 6; i++)
        {
            // The six trash pieces sit half a unit apart, centred on 0: x is -1.25, -0.75, -0.25,
            // 0.25, 0.75 and 1.25.
            GameObject piece = Make("Trash" + (i + 1), trash, -1.25f + 0.5f * i, 1);
            Renderer(piece, "trash");
            Box<BoxCollider2D>(piece, 0.3f, 0.3f);
            piece.AddComponent<Rigidbody2D>().gravityScale = 0;
            piece.AddComponent<Trash>().countToFall = 2;
        }

        GameObject spa = Make("Spa");
        SpaController controller = spa.AddComponent<SpaController>();
        controller.dragon = dragon;
        controller.soBeautiful = Make("SoBeautiful", null, 0, 3, false);

        Comb comb = Item<Comb>(spa, "Comb", 3);
        comb.tag = "Comb";
        // The comb's numberTrash of 6 matches the six trash pieces built above.
        comb.numberTrash = 6;
        comb.timeline = timeline;

        Soap soap = Item<Soap>(spa, "Soap", 2);
        soap.effectBubble = Effect("Bubbles", soap.gameObject);
        soap.dirtyController = dirtyController;
        soap.timeline = timeline;

        Perfume gel = Perfume(spa, "ShowerGel", 1, Items.ShowerGel, dirtyController, timeline);

        Blanket blanket = Item<Blanket>(spa, "Emergency", 0);
        blanket.timeline = timeline;

        Perfume perfume = Perfume(spa, "Perfume", -1, Items.Perfume, dirtyController, timeline);

        Dryer dryer = Item<Dryer>(spa, "Dryer", -2);
        dryer.tranDragon = dragons.transform;
        dryer.effectR_To_L = Effect("AirRightToLeft", dryer.gameObject);
        dryer.effectL_To_R = Effect("AirLeftToRight", dryer.gameObject);
        dryer.timeline = timeline;

        Shower shower = Item<Shower>(spa, "Shower", -3);
        Make("ShowerWater", shower.gameObject, 0, -0.5f, false);
        // ShowerPoint has no parent, so it sits at world position (-1, 2.5).
        shower.tranShow = Make("ShowerPoint", null, -1, 2.5f).transform;
        shower.speed = 2;
        shower.dirtyController = dirtyController;
        shower.timeline = timeline;

        // The items are ordered from the top of the column down, y 3 to -3: comb, soap, gel,
        // blanket, perfume, dryer, shower.
        controller.items = new[] { comb.gameObject, soap.gameObject, gel.gameObject, blanket.gameObject, perfume.gameObject, dryer.gameObject, shower.gameObject };
    }

    // The nine dragons, tagged and each with a box collider; the scripts show the saved one.
    private static GameObject[] Dragons(GameObject parent)
    {
        GameObject[] dragon = new GameObject[DragonNames.Length];
        for (int i = 0; i < dragon.Length; i++)
        {
            dragon[i] = Make("Dragon" + DragonNames[i], parent, 0, 0, false);
            dragon[i].tag = "Dragon";
            Renderer(dragon[i], "dragon-" + DragonNames[i]);
            Box<BoxCollider2D>(dragon[i], 4, 4);
        }
        return dragon;
    }

    // A spa item at the right edge: its Animator, its pick-up and working sounds, and a collider.
    private static T Item<T>(GameObject spa, string name, float y) where T : MonoBehaviour, new()
    {
        // Every item shares x 6, and only y, passed by the caller, separates them.
        GameObject item = Make(name, spa, 6, y);
        Renderer(item, name.ToLower());
        item.AddComponent<Animator>();
        Sounds(item, "sound-pick", "sound-" + name.ToLower());
        Box<BoxCollider2D>(item, 0.3f, 0.3f);
        return item.AddComponent<T>();
    }

    private static Perfume Perfume(GameObject spa, string name, float y, Items type, DirtyController dirty, Timeline2 timeline)
    {
        // In a type position such as this generic argument, Perfume names the component class, not
        // this method.
        Perfume perfume = Item<Perfume>(spa, name, y);
        perfume.typeItem = type;
        perfume.effectRain = Effect(name + "Rain", perfume.gameObject);
        perfume.effectBloom = Effect(name + "Bloom", perfume.gameObject);
        perfume.dirtyController = dirty;
        perfume.timeline = timeline;
        return perfume;
    }
}
