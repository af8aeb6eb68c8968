/*
 * Keeps each particle object's active state matched to its canvas, so menu particles show only
 * while the menu canvas is active and mission particles only while the mission canvas is.
 */
using UnityEngine;

public class particleEffectScript : MonoBehaviour {

	public GameObject menuCanvas;
	public GameObject missionCanvas;
	public GameObject missionParticle;
	public GameObject menuParticle;

	public AudioClip zoozooo;
	public AudioClip stamp;

    static bool isDoneZooZooo = false;
    static bool isDoneBackZooZooo;
	// Use this for initialization
	void Start () {
        // Applied in Start so the particles are already in step before FixedUpdate first runs.
        if (menuCanvas.activeSelf)
        {
            menuParticle.SetActive(true);
        }
        else
        {
            menuParticle.SetActive(false);
        }


        if (missionCanvas.activeSelf)
        {
            missionParticle.SetActive(true);
        }
        else
        {
            missionParticle.SetActive(false);
        }
	}

	void FixedUpdate () {
        // Checked every physics step, so a canvas switch made elsewhere is followed within one
        // step.
        if (menuCanvas.activeSelf)
        {
            menuParticle.SetActive(true);
        }
        else
        {
            menuParticle.SetActive(false);
        }


        if (missionCanvas.activeSelf)
        {
            missionParticle.SetActive(true);
        }
        else
        {
            missionParticle.SetActive(false);
        }

    }

}
