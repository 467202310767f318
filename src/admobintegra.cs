/*
 * Loads one interstitial ad at Start and, once despertar sets awake, calls Show from Update on any
 * frame where that ad reports loaded.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class admobintegra : MonoBehaviour
{
    private InterstitialAd interstitial;
    public bool awake;

    // Use this for initialization
    void Start()
    {
        RequestInterstitial();
    }

    // Update is called once per frame
    void Update()
    {
        if(awake == true)
        {
            if (interstitial.IsLoaded())
            {
                interstitial.Show();
            }
        }
    }
    private void RequestInterstitial()
    {
        string idpublicidad = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";

        // Only Start calls RequestInterstitial, so this is the one ad this component loads.
        interstitial = new InterstitialAd(idpublicidad);

        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }

    public void despertar()
    {
        awake = true;
    }
}
