/*
 * Keeps a lazily created singleton whose first access reads the stored ad-removal flag and loads
 * the saved win count. A purchase with id "no_ads" sets and saves that flag.
 */
using UnityEngine;

public class StartLoad
{
    static StartLoad instance = null;
    public static StartLoad Instance
    {
        // The flag and the level are loaded only here, once, so Init can stay empty.
        get { if (instance == null) { instance = new StartLoad(); if (PlayerPrefs.GetString("removeAds") == "Yes") { Have_Remove_Ads = true; } UserData.UserDataHelper.Instatce.loadLevel(); }
            return instance; }
    }

    static bool Have_Remove_Ads = false;

    public void Init()
    {
 
    }

    public bool getBool_isAdsRemoved()
    {
        return Have_Remove_Ads;
    }

    public void purchased(string id)
    {
        if (id == "no_ads")
        {
            purchase_remove_Ads();
        }
    }

    void purchase_remove_Ads()
    {
        if (!Have_Remove_Ads)
        {
            PlayerPrefs.SetString("removeAds", "Yes");
            Have_Remove_Ads = true;
        }
    }
}
