/*
 * Builds the menu. A tagged background-music object owns the one AudioSource that both the Setting
 * panel and MenuController receive. A single fade image is shared by the Setting panel, the exit
 * panel and the controller, and both panels start hidden. The controller's panel fields are set by
 * Wire through reflection, so their names must match the fields exactly.
 */
using UnityEngine;
using static Scenes;

public static class MenuScene
{
    public static void Build()
    {
        GameObject soundBg = Make("SoundBg");
        soundBg.tag = "soundBg";
        soundBg.AddComponent<SoundBg>();
        // Sounds returns one source per clip name, and [0] is the only one here.
        AudioSource music = Sounds(soundBg, "music-background")[0];

        GameObject canvas = Make("Canvas");
        GameObject fade = Make("Fade", canvas, active: false);
        Picture(fade, "fade");
        fade.AddComponent<Animator>();

        GameObject setting = Make("Setting", canvas, active: false);
        setting.AddComponent<Animator>();
        Sounds(setting, "sound-popup", "sound-click");
        Setting panel = setting.AddComponent<Setting>();
        panel.fade = fade;
        panel.btnSound = Btn("Sound", setting, -1);
        panel.btnMusic = Btn("Music", setting, 1);
        panel.soundOn = Art("sound-on");
        panel.soundOff = Art("sound-off");
        panel.musicOn = Art("music-on");
        panel.musicOff = Art("music-off");
        panel.audioBg = music;

        GameObject exit = Make("PnExit", canvas, active: false);
        exit.AddComponent<Animator>();
        Sounds(exit, "sound-click");
        exit.AddComponent<PnExit>().fade = fade;

        GameObject menu = Make("Menu", canvas);
        Sounds(menu, "sound-play", "sound-click", "sound-popup");
        MenuController controller = menu.AddComponent<MenuController>();
        controller.audioBg = music;
        Wire(controller, "pnFade", fade);
        Wire(controller, "pnSetting", setting);
        Wire(controller, "pnExit", exit);
    }
}
