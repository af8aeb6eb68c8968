/*
 * Toggles pause on Escape by calling the shared canvas controller, using its static isPaused flag
 * to choose pause or resume; when pausing, it also shows an ad if one is ready.
 */
using UnityEngine;

public class gamePauseManageScript : MonoBehaviour {

    public Canvas_btn_ctrl_script canvas;
    public GameObject missionFailedDialog;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyDown (KeyCode.Escape))
		{
            // Escape is ignored while the mission-failed dialog is showing.
            if (!missionFailedDialog.activeSelf)
            {
                if (!Canvas_btn_ctrl_script.isPaused)
                {

                    canvas.Pause_Btn_Clicked();
                    if (UnityEngine.Advertisements.Advertisement.IsReady())
                    {
                        UnityEngine.Advertisements.Advertisement.Show();

                    }



                }
                else
                {
                    canvas.Resume_Btn_Clicked();
                }
            }
		}
	}
}
