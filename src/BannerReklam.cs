/*
 * Creates a smart-size banner at the top of the screen on start and loads it with a request that
 * registers the simulator and one device as test devices.
 */
using UnityEngine;
using GoogleMobileAds.Api;
public class BannerReklam : MonoBehaviour {

	// Use this for initialization
	void Start () {
        BannerView bannerView = new BannerView("ca-app-pub-0000000000000000/0000000000", AdSize.SmartBanner, AdPosition.Top);
        AdRequest request = new AdRequest.Builder()
            .AddTestDevice(AdRequest.TestDeviceSimulator)
            .AddTestDevice("TEST_DEVICE_ID")                       // My test device.
            .Build();
        bannerView.LoadAd(request);
    }

}
