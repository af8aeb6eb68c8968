/*
 * Serves two roles, chosen by isAnimator. As an animator, it plays the settings panel in or out
 * from static button flags on Canvas_btn_ctrl_script. Otherwise it is the music toggle (isSound
 * false) or the sound-effects toggle (isSound true). A toggle clears the click flags, saves the
 * flipped setting through MyAudioSettings and swaps the button sprite. soundImg[1] marks a value
 * of 0, and soundImg[0] any other value.
 */
using UnityEngine;
using UnityEngine.UI;

public class sound_manage_Script : MonoBehaviour {
    
    public Sprite[] soundImg;

    public GameObject soundBtn;
    public GameObject musicBtn;


    public bool isAnimator;

    [SerializeField]
    bool isSound;

    void Start()
    {
        // Only toggles set a sprite at start, each showing the one for its current saved setting.
        if (!isAnimator)
        {
            if (MyAudioSettings.background == 0 && !isSound)
            {
                GetComponent<Image>().sprite = soundImg[1];
            }
            else if (!isSound)
            {
                GetComponent<Image>().sprite = soundImg[0];
            }


            if (MyAudioSettings.soundEffects == 0 && isSound)
            {
                GetComponent<Image>().sprite = soundImg[1];
            }
            else if (isSound)
            {
                GetComponent<Image>().sprite = soundImg[0];
            }
        }
    }


    void FixedUpdate()
    {
        if (isAnimator)
        {
            
            // If both flags are set, the settings-open flag wins over sound-exit.
            if (Canvas_btn_ctrl_script.isSettingBtnClicked)
            {
                GetComponent<Animator>().SetFloat("back", 0.0f, 0.0f, Time.deltaTime);
            }

            else if (Canvas_btn_ctrl_script.isSoundExitBtnClicked)
            {
                GetComponent<Animator>().SetFloat("back", 0.2f, 0.2f, Time.deltaTime);
            }
        }
        else
        {
            if (Canvas_btn_ctrl_script.isMusicBtnClicked && !isSound)
            {
                // Both click flags are cleared first, so one click flips the setting once rather
                // than on every physics step.
                Canvas_btn_ctrl_script.isSoundBtnClicked = false;
                Canvas_btn_ctrl_script.isMusicBtnClicked = false;



                 MyAudioSettings.background = MyAudioSettings.ToggleSaveBackgroundSoundSettings();
                // Rechecks background music once the new value is stored.
                PlaySound.BgMusicCheck();
                if (MyAudioSettings.background == 0)
                {
                    musicBtn.GetComponent<Image>().sprite = soundImg[1];
                }
                else
                {
                    musicBtn.GetComponent<Image>().sprite = soundImg[0];
                }
            }
            else if (Canvas_btn_ctrl_script.isSoundBtnClicked && isSound)
            {
                Canvas_btn_ctrl_script.isSoundBtnClicked = false;
                Canvas_btn_ctrl_script.isMusicBtnClicked = false;

                MyAudioSettings.soundEffects = MyAudioSettings.ToggleSaveSoundEffectsSettings();
                if (MyAudioSettings.soundEffects == 0)
                {
                    soundBtn.GetComponent<Image>().sprite = soundImg[1];
                }
                else
                {
                    soundBtn.GetComponent<Image>().sprite = soundImg[0];
                }
            }

            
        } 
            
    }
}
