// A plain stand-in for Google Mobile Ads that lets the scripts run; it is not the library.
// It shows no ad: it keeps and logs (Debug.logs) what was loaded and shown.
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum AdSize { SmartBanner }

    public enum AdPosition { Top }

    public class AdRequest
    {
        public const string TestDeviceSimulator = "SIMULATOR";
        readonly List<string> testDevices = new();

        public override string ToString() => "test devices " + string.Join(", ", testDevices);

        public class Builder
        {
            readonly AdRequest request = new();

            public Builder AddTestDevice(string deviceId)
            {
                request.testDevices.Add(deviceId);
                return this;
            }

            public AdRequest Build() => request;
        }
    }

    public class BannerView
    {
        readonly string ad;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) => ad = $"{adUnitId} {adSize} {position}";

        public void LoadAd(AdRequest request) => Debug.Log($"Banner loaded: {ad}, {request}");
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Debug.Log($"Interstitial loaded: {adUnitId}, {request}");
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            loaded = false;
            Debug.Log("Interstitial shown: " + adUnitId);
        }
    }
}
