using UnityEngine;

/// <summary>
/// Sits on the music object and plays its AudioSource while the music setting is on.
/// </summary>
public class PlaySound : MonoBehaviour {

    static AudioSource bgMusic;

    void Start()
    {
        bgMusic = GetComponent<AudioSource>();
        BgMusicCheck();
    }

    public static void PauseBgMusic()
    {
        bgMusic.Pause();
    }

    public static void BgMusicCheck()
    {
        if (MyAudioSettings.background == 1)
        {
            bgMusic.Play();
        }
        else
        {
            bgMusic.Pause();
        }
    }
}
