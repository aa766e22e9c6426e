/*
 * Builds the dress-up scene and shares outfit sprites and dragon rigs with ShowScene. Each Body
 * name is built three times over: as an item panel (only the first active), as a bank entry
 * holding that part's Outfit sprites, and as a part object inside every dragon. Index i therefore
 * means the same body part in items, itemDragons and each ManagerDragon.items. Three list boxes
 * share the bank and take ids 0 to 2.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using static Scenes;

public static class DressUpScene
{
    /// <summary>
    /// Parts follows Body's declared order, and that order fixes the index of every per-part array
    /// built here.
    /// </summary>
    public static readonly string[] Parts = Enum.GetNames(typeof(Body));

    public static void Build()
    {
        GameObject dressUp = Make("DressUp");
        Sounds(dressUp, "sound-click", "sound-wrong", "sound-swipe", "sound-choose");
        DressUpController controller = dressUp.AddComponent<DressUpController>();
        controller.btnBack = Btn("BtnBack", null, -6, -3);
        controller.btnNext = Btn("BtnNext", null, 6, -3);
        controller.items = new GameObject[Parts.Length];
        for (int i = 0; i < Parts.Length; i++)
        {
            controller.items[i] = Make("Items" + Parts[i], null, 5, 0, i == 0);
        }

        GameObject bank = Make("ListBank", null, 5, 0);
        controller.animListBank = bank.AddComponent<Animator>();
        controller.listBank = bank.AddComponent<ListBank>();
        controller.listBank.itemDragons = new ItemDragon[Parts.Length];
        for (int i = 0; i < Parts.Length; i++)
        {
            ItemDragon part = Make("Bank" + Parts[i], bank).AddComponent<ItemDragon>();
            part.item = Outfit(Parts[i]);
            controller.listBank.itemDragons[i] = part;
        }
        controller.listBox = new ListBox[3];
        for (int i = 0; i < 3; i++)
        {
            // The boxes stack two units apart at y 2, 0 and -2 under the bank.
            GameObject box = Make("Box" + (i + 1), bank, 0, 2 - 2 * i);
            box.AddComponent<Image>();
            controller.listBox[i] = box.AddComponent<ListBox>();
            controller.listBox[i].contentID = i;
            controller.listBox[i].listBank = controller.listBank;
        }

        controller.dragonGroup = Make("DragonGroup").transform;
        Dragons(controller.dragonGroup.gameObject);
        controller.iLetShow = Picture(Make("LetShow", null, 0, 3, false), "lets-show");

        GameObject bar = Make("Timeline", null, 0, 4.5f);
        // The bar starts empty, with a fill of 0.
        Picture(bar, "timeline").fillAmount = 0;
        Timeline timeline = bar.AddComponent<Timeline>();
        timeline.effectFullTimeline = Effect("TimelineEffect", bar, true).GetComponent<ParticleSystem>();
        controller.timeLine = timeline;
    }

    // Three items a part, two sprites an item for Hair and Swing.
    public static Sprite[] Outfit(string part)
    {
        // Hair and Swing get six sprites, two for each of three items; every other part gets
        // three. For example, "Shirt" yields shirt-0, shirt-1 and shirt-2.
        int count = part == "Hair" || part == "Swing" ? 6 : 3;
        Sprite[] sprites = new Sprite[count];
        for (int i = 0; i < count; i++)
        {
            sprites[i] = Art(part.ToLower() + "-" + i);
        }
        return sprites;
    }

    // The nine dragons, hidden, each with ManagerDragon and its hidden parts; rig adds what comes before the parts.
    public static GameObject[] Dragons(GameObject parent, Action<GameObject> rig = null)
    {
        GameObject[] dragon = new GameObject[DragonNames.Length];
        for (int d = 0; d < dragon.Length; d++)
        {
            string name = "Dragon" + DragonNames[d];
            dragon[d] = Make(name, parent, 0, 0, false);
            // rig runs before ManagerDragon and the parts are added, so whatever it creates comes
            // first among the dragon's children. ShowScene.Rig relies on this for child 0.
            rig?.Invoke(dragon[d]);
            ManagerDragon manager = dragon[d].AddComponent<ManagerDragon>();
            manager.items = new GameObject[Parts.Length];
            for (int i = 0; i < Parts.Length; i++)
            {
                GameObject part = Make(name + Parts[i], dragon[d], 0, 0, false);
                // Hair and Swing get two renderer children, to match Outfit's two sprites an item.
                // Every other part carries a single renderer on itself.
                if (Parts[i] == "Hair" || Parts[i] == "Swing")
                {
                    Make(name + Parts[i] + "1", part).AddComponent<SpriteRenderer>();
                    Make(name + Parts[i] + "2", part).AddComponent<SpriteRenderer>();
                }
                else
                {
                    part.AddComponent<SpriteRenderer>();
                }
                manager.items[i] = part;
            }
        }
        return dragon;
    }
}
