using UnityEngine;
using GoogleMobileAds.Api;

public class AdmobReq : MonoBehaviour
{
    InterstitialAd interstitial;

    void Start()
    {
        interstitial = new InterstitialAd("ca-app-pub-0000000000000000/0000000000");
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    // Shows the ad only while it is loaded, so one ad shows.
    public void ShowInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }
}
