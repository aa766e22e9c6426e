/*
 * Builds the home screen with one button per entry, each holding a hidden mark, and a Hand that
 * slides from a point beside each button onto the button itself. btnChooseTypePlay, tranStart and
 * tranEnd are all indexed alike.
 */
using UnityEngine;
using static Scenes;

public static class HomeScene
{
    // In TypePlay order: Home marks the dragon choice, the first thing to play.
    private static readonly string[] buttons = { "ChooseDragon", "Spa", "Dentist", "DressUp", "Show" };

    public static void Build()
    {
        GameObject canvas = Make("Canvas");
        GameObject home = Make("Home", canvas);
        Sounds(home, "sound-home", "sound-click");
        HomeController controller = home.AddComponent<HomeController>();
        controller.btnChooseTypePlay = new GameObject[buttons.Length];

        GameObject hand = Make("Hand", null, 0, 0, false);
        Renderer(hand, "hand");
        Hand slide = hand.AddComponent<Hand>();
        slide.speed = 1;
        slide.tranStart = new Transform[buttons.Length];
        slide.tranEnd = new Transform[buttons.Length];

        for (int i = 0; i < buttons.Length; i++)
        {
            // The buttons run from x -6 to 6 in steps of 3, and y alternates 0, 1, 0, 1, 0.
            GameObject button = Btn("Btn" + buttons[i], canvas, 3 * i - 6, i % 2).gameObject;
            Make("Mark" + buttons[i], button, 0, 0.8f, false);
            // As a child of the button, the hand's start point sits 1.5 to the right of it and 1
            // below.
            slide.tranStart[i] = Make("HandFrom" + buttons[i], button, 1.5f, -1).transform;
            slide.tranEnd[i] = button.transform;
            controller.btnChooseTypePlay[i] = button;
        }
        controller.pnFade = Make("Fade", canvas);
        controller.btnExit = Btn("BtnExit", canvas, -7, 4).gameObject;
        controller.animloud = Make("Loud", canvas, 0, -4).AddComponent<Animator>();
        controller.hand = hand;
    }
}
