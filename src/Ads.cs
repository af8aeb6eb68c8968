using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using System;
using UnityEngine.UI;
public class Ads : MonoBehaviour
{
    public Image loadingBar;//--Loading bar for the menu scene

    private AsyncOperation async;
    bool loadingbar = false;
    // Use this for initialization
    void Start()
    {

        //It shows ads randomly from the Unity and Heyzap Ad Network
        if (UnityEngine.Random.Range(1, 10) > 5)
        {
            // Range(1, 10) returns 1 to 9, so this first account set is picked for 6 to 9, four
            // times in nine.
            Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID_1", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID_1");
        }
        else
        {
            Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID_2", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID_2");
        }


        // Shows a Unity Ad on the loading scene, the Banner Ad on the other scenes
        if (Application.loadedLevel == 0)
        {
            // The menu starts loading four seconds in, while the coroutine below waits for an ad.
            Invoke("LoadMenu", 4);
            StartCoroutine(ShowAdWhenReady());
        }
        else
        {
            Heyzap.HZBannerAd.ShowWithOptions(new Heyzap.HZBannerShowOptions { Position = Heyzap.HZBannerShowOptions.POSITION_TOP });
        }

    }
    // Waits until a Unity Ad is ready, then shows it.
    IEnumerator ShowAdWhenReady()
    {
        while (!Advertisement.IsReady())
            yield return null;

       Advertisement.Show();

    }
    public void AdShow()
    {

        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
    }

    void LoadMenu()//--To increase the loading bar in the menu
    {
        async = Application.LoadLevelAsync("Menu_&_Mission_Scene");
        loadingbar = true;
    }
    void Update()
    {
        if (Application.loadedLevel == 0)
        {
            // async stays null until LoadMenu has run, so the bar only moves after the four-second
            // delay.
            if (async != null)//--Will Happen Only In Loading Scene
            {
                loadingBar.fillAmount = async.progress;
                // Load progress holds at 0.9 until the scene activates, so from there the bar
                // shows nearly full at 0.97.
                if (async.progress >= 0.89f)
                {
                    loadingBar.fillAmount = 0.97f;
                }
            }
            if (loadingbar)
            {
                LoadALevel("Menu_&_Mission_Scene");

            }
        }

    }
    IEnumerator LoadALevel(string levelName)
    {
        async = Application.LoadLevelAsync(levelName);
        yield return async;
    }
}
