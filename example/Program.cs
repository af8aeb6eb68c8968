/*
 * Registers three scene builders with the stub Player and loads scene 0, then reads commands from
 * standard input until it ends. Each builder creates the game objects and components of one scene
 * and assigns the script fields by hand. Each input line is split into words and dispatched by
 * Run. Any exception is caught per line and printed, so one bad command does not stop the loop.
 */
using System;
using System.Linq;
using System.Reflection;
using Heyzap;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

/// <summary>
/// Builds the game's three scenes as the editor wires them, then plays them from typed commands.
/// </summary>
public static class Program
{
    public static void Register()
    {
        // Clearing first keeps the list at three entries when Register runs again, as the test
        // constructor does for every test. A scene's list position is the index that LoadLevel
        // takes and that Application.loadedLevel reports.
        Player.scenes.Clear();
        Player.scenes.Add(("Loading_Scene", LoadingScene));
        Player.scenes.Add(("Menu_&_Mission_Scene", MenuScene));
        Player.scenes.Add(("Game_Scene", GameScene));
    }

    /// <summary>
    /// The GameObject constructor itself adds the object to Player.objects, so nothing here has to
    /// register it.
    /// </summary>
    static GameObject Obj(string name, bool active = true)
    {
        var obj = new GameObject(name);
        obj.SetActive(active);
        return obj;
    }

    /// <summary>
    /// Gives every component its own new object named after it, so the command line and the tests
    /// can find it with GameObject.Find.
    /// </summary>
    static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    public static void LoadingScene()
    {
        var bar = Add<Image>("LoadingBar");
        // Image defaults to a fill of 1, so the bar is set to start empty.
        bar.fillAmount = 0;
        Add<Ads>("Ads").loadingBar = bar;
    }

    public static void MenuScene()
    {
        var canvas = Add<Canvas_btn_ctrl_script>("Canvas");
        canvas.helpCanvas = Obj("HelpCanvas", false);
        var particles = Add<particleEffectScript>("Particles");
        particles.menuCanvas = Obj("MenuCanvas");
        particles.missionCanvas = Obj("MissionCanvas", false);
        particles.menuParticle = Obj("MenuParticle");
        particles.missionParticle = Obj("MissionParticle");
        var menu = Obj("Menu");
        menu.AddComponent<Animator>();
        var back = menu.AddComponent<playBackAnim>();
        back.quitCanvas = Obj("QuitCanvas", false);
        back.settingCanvas = Obj("SettingCanvas");
        // The field name is used as it stands. It is handed the same HelpCanvas object that the
        // Canvas script shows and hides.
        back.helpCancas = canvas.helpCanvas;
        back.canvas_btn = canvas;
        back.settingBtn = Add<Button>("SettingBtn");
        back.helpBtn = Add<Button>("HelpBtn");
        back.playBtn = Add<Button>("PlayBtn");
        back.moreBtn = Add<Button>("MoreBtn");
        back.shareBtn = Add<Button>("ShareBtn");
        var panel = Obj("SettingPanel");
        panel.AddComponent<Animator>();
        // The panel carries a third sound_manage_Script with isAnimator set, beside the two button
        // toggles built below.
        panel.AddComponent<sound_manage_Script>().isAnimator = true;
        var musicBtn = Obj("MusicBtn");
        var soundBtn = Obj("SoundBtn");
        // Each button gets an Image and its own toggle, and each toggle holds both buttons. Index
        // 0 of soundImg is the "on" sprite and index 1 the "off" one; for example, "music_off"
        // shows when background is 0.
        foreach (var (btn, kind) in new[] { (musicBtn, "music"), (soundBtn, "sound") })
        {
            btn.AddComponent<Image>();
            var toggle = btn.AddComponent<sound_manage_Script>();
            toggle.soundImg = new[] { new Sprite(kind + "_on"), new Sprite(kind + "_off") };
            toggle.musicBtn = musicBtn;
            toggle.soundBtn = soundBtn;
            // isSound is non-public, so it is set through reflection: true only on the sound
            // button. If the field were renamed, GetField would return null and SetValue would
            // throw.
            typeof(sound_manage_Script).GetField("isSound", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(toggle, btn == soundBtn);
        }
        var music = Obj("Music");
        music.AddComponent<AudioSource>();
        music.AddComponent<PlaySound>();
        var banner = Obj("Banner");
        banner.AddComponent<Image>();
        banner.AddComponent<Banner>().adimg = new[] { new Sprite("house_1"), new Sprite("house_2"), new Sprite("house_3") };
        Add<Ads>("Ads");
    }

    public static void GameScene()
    {
        var pause = Add<gamePauseManageScript>("PauseManager");
        pause.canvas = Add<Canvas_btn_ctrl_script>("Canvas");
        pause.missionFailedDialog = Obj("MissionFailedDialog", false);
        var reload = Obj("ReloadBtn");
        reload.AddComponent<Animator>();
        reload.AddComponent<reload_btn_anim_Script>().weaponBehaviour = Add<WeaponBehavior>("Weapon");
        var hurt = Add<switch_Hurt_img>("Hurt");
        hurt.pic1 = Obj("HurtPic1");
        hurt.pic2 = Obj("HurtPic2");
        var icon = Obj("WeaponIcon");
        var image = icon.AddComponent<Image>();
        var weaponImg = icon.AddComponent<weapon_Img_chang>();
        weaponImg.img = image;
        // gun and gunImg pair up by index. Only the pistol starts active.
        weaponImg.gun = new[] { Obj("Pistol"), Obj("Rifle", false) };
        weaponImg.gunImg = new[] { new Sprite("pistol"), new Sprite("rifle") };
        Add<Ads>("Ads");
    }

    public static void Main()
    {
        Register();
        Player.LoadLevel(0);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // RemoveEmptyEntries makes extra spaces harmless, and a blank line yields no words and
            // is skipped.
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            try
            {
                if (words.Length > 0)
                    Run(words);
            }
            catch (Exception e)
            {
                // Methods invoked through reflection wrap their exception in a
                // TargetInvocationException, so the inner message is the useful one. A missing
                // argument surfaces here as an index error.
                Console.WriteLine($"{line}: {(e.InnerException ?? e).Message}");
            }
        }
    }

    static void Run(string[] words)
    {
        switch (words[0])
        {
            case "run":
                // A count of zero or less runs no frames but still prints the state.
                for (int i = int.Parse(words[1]); i > 0; i--)
                    Player.Frame();
                // loadedLevel is read after the frames, so it names the new scene if a load
                // finished during the run.
                Console.WriteLine($"{Player.scenes[Application.loadedLevel].name}  time {Time.time:0.00}  timeScale {Time.timeScale}");
                foreach (var obj in Player.objects)
                    Console.WriteLine("  " + obj);
                Console.WriteLine($"  Unity Ads: {Advertisement.gameId}, {Advertisement.shown} shown; Heyzap: {HeyzapAds.publisherId}, banner {HZBannerAd.position ?? "none"}");
                break;
            case "key":
                Player.Press(Enum.Parse<KeyCode>(words[1]));
                break;
            case "click":
                // The first component with a public method of that name is used, and the method is
                // called with no arguments. An unknown object name gives a NullReferenceException,
                // and no matching method makes First throw.
                var script = GameObject.Find(words[1]).components.First(c => c.GetType().GetMethod(words[2]) != null);
                script.GetType().GetMethod(words[2]).Invoke(script, null);
                break;
            case "show":
            case "hide":
                GameObject.Find(words[1]).SetActive(words[0] == "show");
                break;
            case "set":
                var name = words[1].Split('.');
                // Type.GetType with a bare name finds types of this assembly in the global
                // namespace. For example, "set WeaponBehavior.noAmmo true" converts "true" to a
                // bool and assigns it. The field must be public and static, because SetValue gets
                // a null target.
                var field = Type.GetType(name[0]).GetField(name[1]);
                field.SetValue(null, Convert.ChangeType(words[2], field.FieldType));
                break;
            case "pref":
                PlayerPrefs.SetInt(words[1], int.Parse(words[2]));
                break;
            case "load":
                Player.LoadLevel(int.Parse(words[1]));
                break;
            default:
                Console.WriteLine($"unknown command: {words[0]} (run, key, click, show, hide, set, pref, load)");
                break;
        }
    }
}
