/*
 * Shows the icon of the currently active gun in img. gun and gunImg are paired by index, and the
 * first active gun wins. Start resets the static index and weapon_Change.
 */
using UnityEngine;
using UnityEngine.UI;

public class weapon_Img_chang : MonoBehaviour {

    public GameObject[] gun;
    public Sprite[] gunImg;
    public static int index = 0;
    public static bool weapon_Change;

	public Image img;

	// Use this for initialization
	void Start () {
        index = 0;
        weapon_Change = false;
	}
	
	void FixedUpdate () {

        for (int i = 0; i < gunImg.Length; i++)
        {
            if (gun[i].activeSelf)
            {
                img.sprite = gunImg[i];
                break;
            }
        }

	}
}
