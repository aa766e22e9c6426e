/*
 * Builds the dragon-choice scene from a ChooseDragon controller, one dragon object per name, next
 * and back buttons, and a spawn effect that goes to Driver.Prefab before the controller stores it.
 */
using UnityEngine;
using static Scenes;

public static class ChooseDragonScene
{
    public static void Build()
    {
        GameObject choose = Make("ChooseDragon");
        Sounds(choose, "sound-click", "sound-spawn");
        ChooseDragon controller = choose.AddComponent<ChooseDragon>();
        controller.dragon = new GameObject[DragonNames.Length];
        for (int i = 0; i < DragonNames.Length; i++)
        {
            // Only index 0 starts active, so the scene opens on the first dragon name.
            controller.dragon[i] = Make("Dragon" + DragonNames[i], null, 0, 0, i == 0);
            Renderer(controller.dragon[i], "dragon-" + DragonNames[i]);
        }
        controller.btnNext = Btn("BtnNext", null, 5, 0).gameObject;
        // Back starts hidden and mirrors Next across the centre, at x -5 against 5.
        controller.btnBack = Btn("BtnBack", null, -5, 0, false).gameObject;

        GameObject effect = Make("SpawnEffect");
        effect.AddComponent<ParticleSystem>();
        effect.AddComponent<CFX_ShurikenThreadFix>();
        effect.AddComponent<CFX_AutoDestructShuriken>();
        Driver.Prefab(effect);
        controller.effectSpawn = effect;
    }
}
