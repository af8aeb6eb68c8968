/*
 * Drives the menu's "back" animator parameter from the MenuAnim preference and handles Escape on
 * the menu. Escape closes an open settings or help panel, and otherwise toggles the quit dialog.
 * Opening that dialog disables the five menu buttons and pauses background music, and closing it
 * restores both. Its open state is a static flag on Canvas_btn_ctrl_script that other scripts
 * share.
 */
using UnityEngine;
using UnityEngine.UI;

public class playBackAnim : MonoBehaviour {

	public GameObject quitCanvas;
	public GameObject settingCanvas;
	public GameObject helpCancas;
	bool quitCanvasShow;

    public Canvas_btn_ctrl_script canvas_btn;

    public Button settingBtn, helpBtn, playBtn, moreBtn, shareBtn;

    void FixedUpdate()
    {
        // A MenuAnim of 2 damps "back" toward 0.2 over 0.2 seconds, 1 snaps it to 0, and any other
        // value leaves it unchanged.
        if (PlayerPrefs.GetInt("MenuAnim") == 2)
        {
            GetComponent<Animator>().SetFloat("back", 0.2f, 0.2f, Time.deltaTime);
        }
        else if (PlayerPrefs.GetInt("MenuAnim") == 1)
        {
            GetComponent<Animator>().SetFloat("back", 0.0f, 0.0f, Time.deltaTime);
        }
    }


	void Update()
	{
        if (Input.GetKeyDown(KeyCode.Escape))
		{

            // With no quit canvas assigned, Escape does nothing here.
            if (quitCanvas != null)
            {
                // Open panels are closed before the quit dialog is considered, with settings
                // checked before help.
                if (Canvas_btn_ctrl_script.isSettingBtnClicked)
                {
                    canvas_btn.sound_Exit_Btn_Clicked();
                }
                else if (Canvas_btn_ctrl_script.isHelpBtnClicked)
                {
                    canvas_btn.help_Exit_Btn_Clicked();
                }
                else if (!Canvas_btn_ctrl_script.isQuitCanvasShow)
                {


                    quitCanvas.SetActive(true);
                    Canvas_btn_ctrl_script.isQuitCanvasShow = true;
                    settingBtn.enabled = false;
                    helpBtn.enabled = false;
                    playBtn.enabled = false;
                    moreBtn.enabled = false;
                    shareBtn.enabled = false;
                    PlaySound.PauseBgMusic();

                }
                else
                {
                    quitCanvas.SetActive(false);
                    Canvas_btn_ctrl_script.isQuitCanvasShow = false;
                    settingBtn.enabled = true;
                    helpBtn.enabled = true;
                    playBtn.enabled = true;
                    moreBtn.enabled = true;
                    shareBtn.enabled = true;
                    PlaySound.BgMusicCheck();
                }
            }

			}
	}

}
