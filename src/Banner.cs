using UnityEngine;
using UnityEngine.UI;
using Heyzap;
using UnityEngine.Advertisements;

public class Banner : MonoBehaviour
{

    public Sprite[] adimg; // Sprites to display on banner


    // Use this for initialization
    void Start()
    {
        // Range(0, 3) returns 0 to 2, so adimg needs at least three sprites.
        GetComponent<Image>().sprite = adimg[Random.Range(0, 3)];
    }


    public void OnClickBanner()
    {
        //--After clicking on the banner, a Unity Ad is shown if one is ready.
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }

    }
}
