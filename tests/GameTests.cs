/*
 * xUnit tests that build the scenes through Program.Register and drive the stub Player frame by
 * frame. They assert on what the scripts change: objects shown, sprites, animator floats, flags,
 * ad counts and saved prefs. The constructor runs before every test and resets the static state
 * that earlier tests may have changed. Load switches scenes and runs one frame so every script's
 * Start has run before the asserts.
 */
using System;
using Heyzap;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

// One class, so xunit runs the tests one at a time: the scripts share static state.
public class GameTests
{
    public GameTests()
    {
        Program.Register();
        Time.timeScale = 1;
        // PlayerPrefs is not cleared here, so keys saved by one test stay for later ones.
        // Time.time also keeps counting, which is why timings are taken relative to a start value.
        Canvas_btn_ctrl_script.isPaused = Canvas_btn_ctrl_script.isQuitCanvasShow = false;
        MyAudioSettings.background = MyAudioSettings.soundEffects = 1;
        Advertisement.shown = 0;
    }

    static GameObject Find(string name) => GameObject.Find(name);

    /// <summary>
    /// The ?. makes a missing object give null here instead of a NullReferenceException.
    /// </summary>
    static T Get<T>(string name) where T : Component => Find(name)?.GetComponent<T>();

    static void Run(int frames = 1)
    {
        while (frames-- > 0)
            Player.Frame();
    }

    static void Until(Func<bool> done)
    {
        // Stops after 1000 frames, which is 20 s at timeScale 1, without failing. The asserts
        // after it catch a condition that never came true.
        for (int i = 0; i < 1000 && !done(); i++)
            Player.Frame();
    }

    static Canvas_btn_ctrl_script Load(int scene)
    {
        Player.LoadLevel(scene);
        Run();
        return Get<Canvas_btn_ctrl_script>("Canvas");
    }

    [Fact]
    public void LoadingShowsAnAdAndOpensTheMenu()
    {
        float start = Time.time;
        Load(0);
        var bar = Get<Image>("LoadingBar");
        // Only the last characters of the two ids are compared.
        Assert.Equal(HeyzapAds.publisherId[^1], Advertisement.gameId[^1]);
        Assert.Equal(1, Advertisement.shown);
        Until(() => bar.fillAmount > 0);
        // At 0.02 s per frame, the bar first fills after about 200 to 205 frames.
        Assert.InRange(Time.time - start, 4f, 4.1f);
        Run(4);
        // The third argument allows a tolerance of 0.01 around 0.5.
        Assert.Equal(0.5f, bar.fillAmount, 0.01f);
        Until(() => Application.loadedLevel == 1);
        Assert.Equal(0.97f, bar.fillAmount);
    }

    [Fact]
    public void OtherScenesShowTheBannerAndAnAdWhenReady()
    {
        Load(2);
        Assert.Equal(HZBannerShowOptions.POSITION_TOP, HZBannerAd.position);
        Assert.Equal(0, Advertisement.shown);
        var ads = Get<Ads>("Ads");
        ads.AdShow();
        Assert.Equal(1, Advertisement.shown);
        // With a null gameId the stub's IsReady is false, so AdShow must not count another ad.
        Advertisement.gameId = null;
        ads.AdShow();
        Assert.Equal(1, Advertisement.shown);
    }

    [Fact]
    public void HouseBannerShowsAHouseAndAnAdOnClick()
    {
        Load(1);
        Assert.Matches("^house_[123]$", Get<Image>("Banner").sprite.name);
        Get<Banner>("Banner").OnClickBanner();
        Assert.Equal(1, Advertisement.shown);
    }

    [Fact]
    public void GameBackKeyPausesAndResumesUnlessMissionFailed()
    {
        Load(2);
        Player.Press(KeyCode.Escape);
        Run();
        Assert.True(Canvas_btn_ctrl_script.isPaused);
        Assert.Equal(0, Time.timeScale);
        // Pausing with the back key also shows one ad.
        Assert.Equal(1, Advertisement.shown);
        Player.Press(KeyCode.Escape);
        Run();
        Assert.False(Canvas_btn_ctrl_script.isPaused);
        Assert.Equal(1, Time.timeScale);
        // With the failed dialog up, the back key must not pause.
        Find("MissionFailedDialog").SetActive(true);
        Player.Press(KeyCode.Escape);
        Run();
        Assert.False(Canvas_btn_ctrl_script.isPaused);
    }

    [Fact]
    public void ParticlesFollowTheirCanvases()
    {
        Load(1);
        Assert.True(Find("MenuParticle").activeSelf);
        Assert.False(Find("MissionParticle").activeSelf);
        Find("MenuCanvas").SetActive(false);
        Find("MissionCanvas").SetActive(true);
        Run();
        Assert.False(Find("MenuParticle").activeSelf);
        Assert.True(Find("MissionParticle").activeSelf);
    }

    [Fact]
    public void MenuSlidesBackByMenuAnim()
    {
        // The pref is set before Load so the menu reads it at Start. After one damped frame,
        // "back" sits between 0.01 and 0.19.
        PlayerPrefs.SetInt("MenuAnim", 2);
        Load(1);
        var menu = Get<Animator>("Menu");
        Assert.InRange(menu.GetFloat("back"), 0.01f, 0.19f);
        Until(() => menu.GetFloat("back") > 0.199f);
        PlayerPrefs.SetInt("MenuAnim", 1);
        Run();
        // Changing MenuAnim to 1 resets "back" to 0 in a single frame, with no easing.
        Assert.Equal(0, menu.GetFloat("back"));
    }

    [Fact]
    public void MenuBackKeyClosesSettingsThenHelpThenTogglesQuitDialog()
    {
        var canvas = Load(1);
        canvas.setting_Btn_Clicked();
        canvas.help_Btn_Clicked();
        var quit = Find("QuitCanvas");
        var music = Get<AudioSource>("Music");
        Player.Press(KeyCode.Escape);
        Run();
        Assert.False(Canvas_btn_ctrl_script.isSettingBtnClicked);
        Assert.True(Find("HelpCanvas").activeSelf);
        Player.Press(KeyCode.Escape);
        Run();
        Assert.False(Find("HelpCanvas").activeSelf);
        Assert.False(quit.activeSelf);
        Player.Press(KeyCode.Escape);
        Run();
        Assert.True(quit.activeSelf);
        // Showing the quit dialog disables the play button and pauses the music. The next back
        // press undoes both.
        Assert.False(Get<Button>("PlayBtn").enabled);
        Assert.False(music.isPlaying);
        Player.Press(KeyCode.Escape);
        Run();
        Assert.False(quit.activeSelf);
        Assert.True(Get<Button>("PlayBtn").enabled);
        Assert.True(music.isPlaying);
    }

    [Fact]
    public void ReloadButtonEasesInWhileOutOfAmmo()
    {
        WeaponBehavior.noAmmo = true;
        Load(2);
        var reload = Get<Animator>("ReloadBtn");
        Assert.InRange(reload.GetFloat("reload"), 0.01f, 0.19f);
        WeaponBehavior.noAmmo = false;
        Run();
        Assert.Equal(0, reload.GetFloat("reload"));
    }

    [Fact]
    public void SettingsPanelOpensAtOnceAndEasesOut()
    {
        var canvas = Load(1);
        var panel = Get<Animator>("SettingPanel");
        canvas.sound_Exit_Btn_Clicked();
        Run();
        Assert.InRange(panel.GetFloat("back"), 0.01f, 0.19f);
        canvas.setting_Btn_Clicked();
        Run();
        Assert.Equal(0, panel.GetFloat("back"));
    }

    [Fact]
    public void MusicToggleFlipsSavesShowsAndPlays()
    {
        // Music is turned off before Load so Start shows the off sprite and keeps the music
        // paused. The click then takes two frames to be saved and shown.
        MyAudioSettings.background = 0;
        var canvas = Load(1);
        var button = Get<Image>("MusicBtn");
        var music = Get<AudioSource>("Music");
        Assert.Equal("music_off", button.sprite.name);
        Assert.False(music.isPlaying);
        canvas.music_Btn_Clicked();
        Run(2);
        Assert.Equal(1, PlayerPrefs.GetInt("background"));
        Assert.Equal("music_on", button.sprite.name);
        Assert.True(music.isPlaying);
    }

    [Fact]
    public void SoundToggleFlipsSavesAndShows()
    {
        var canvas = Load(1);
        var button = Get<Image>("SoundBtn");
        Assert.Equal("sound_on", button.sprite.name);
        canvas.sound_Btn_Clicked();
        Run(2);
        Assert.Equal(0, PlayerPrefs.GetInt("soundEffects"));
        Assert.Equal("sound_off", button.sprite.name);
        // Toggling sound must leave the music button's sprite alone.
        Assert.Equal("music_on", Get<Image>("MusicBtn").sprite.name);
    }

    [Fact]
    public void HurtPictureFollowsItsNumber()
    {
        // Number 0 shows HurtPic1 and number 1 shows HurtPic2, only one at a time.
        switch_Hurt_img.noOfPicDisplay = 1;
        Load(2);
        Assert.False(Find("HurtPic1").activeSelf);
        Assert.True(Find("HurtPic2").activeSelf);
        switch_Hurt_img.noOfPicDisplay = 0;
        Run();
        Assert.True(Find("HurtPic1").activeSelf);
        Assert.False(Find("HurtPic2").activeSelf);
    }

    [Fact]
    public void WeaponIconFollowsTheFirstActiveGun()
    {
        Load(2);
        var icon = Get<Image>("WeaponIcon");
        Find("Rifle").SetActive(true);
        Run();
        // With both guns active the icon stays on the first, and with none active it keeps the
        // last sprite shown.
        Assert.Equal("pistol", icon.sprite.name);
        Find("Pistol").SetActive(false);
        Run();
        Assert.Equal("rifle", icon.sprite.name);
        Find("Rifle").SetActive(false);
        Run();
        Assert.Equal("rifle", icon.sprite.name);
    }
}
