using UnityEngine;

/// <summary>
/// The music and sound effects settings: 1 on, 0 off, saved in PlayerPrefs and on by default.
/// </summary>
public class MyAudioSettings {

    public static int background = PlayerPrefs.GetInt("background", 1);
    public static int soundEffects = PlayerPrefs.GetInt("soundEffects", 1);

    public static int ToggleSaveBackgroundSoundSettings()
    {
        PlayerPrefs.SetInt("background", background == 0 ? 1 : 0);
        return PlayerPrefs.GetInt("background");
    }

    public static int ToggleSaveSoundEffectsSettings()
    {
        PlayerPrefs.SetInt("soundEffects", soundEffects == 0 ? 1 : 0);
        return PlayerPrefs.GetInt("soundEffects");
    }
}
