/*
 * Click handlers that only set static flags, pause or resume through Time.timeScale, and show or
 * hide helpCanvas. Nothing in this class clears isMusicBtnClicked or isSoundBtnClicked.
 */
using UnityEngine;

/// <summary>
/// Click handlers of the canvas buttons. The other scripts read the static flags they set.
/// </summary>
public class Canvas_btn_ctrl_script : MonoBehaviour {

    public GameObject helpCanvas;

    public static bool isPaused;
    public static bool isSettingBtnClicked;
    public static bool isSoundExitBtnClicked;
    public static bool isHelpBtnClicked;
    public static bool isMusicBtnClicked;
    public static bool isSoundBtnClicked;
    public static bool isQuitCanvasShow;

    public void Pause_Btn_Clicked()
    {
        isPaused = true;
        // With timeScale at 0, the stub Player skips FixedUpdate and deltaTime becomes 0, while
        // Update keeps running.
        Time.timeScale = 0;
    }

    public void Resume_Btn_Clicked()
    {
        isPaused = false;
        Time.timeScale = 1;
    }

    public void setting_Btn_Clicked()
    {
        isSettingBtnClicked = true;
        // The settings flag and the sound-exit flag are always set to opposite values.
        isSoundExitBtnClicked = false;
    }

    public void sound_Exit_Btn_Clicked()
    {
        isSettingBtnClicked = false;
        isSoundExitBtnClicked = true;
    }

    public void help_Btn_Clicked()
    {
        isHelpBtnClicked = true;
        // helpCanvas must be assigned, or this throws a NullReferenceException.
        helpCanvas.SetActive(true);
    }

    public void help_Exit_Btn_Clicked()
    {
        isHelpBtnClicked = false;
        helpCanvas.SetActive(false);
    }

    public void music_Btn_Clicked()
    {
        isMusicBtnClicked = true;
    }

    public void sound_Btn_Clicked()
    {
        isSoundBtnClicked = true;
    }
}
