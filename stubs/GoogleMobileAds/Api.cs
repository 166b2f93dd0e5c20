// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api). There is no network: a loaded ad
// is a blank placeholder, ready from the frame after it was asked for. It prints what it is asked
// and keeps every banner and interstitial in a public list for the tests to read.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition
    {
        Top
    }

    public class BannerView
    {
        public static readonly List<BannerView> created = new List<BannerView>();

        public int loadRequests;

        /// <summary>A loaded banner shows until it is hidden.</summary>
        public bool isShowing;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            created.Add(this);
            Console.WriteLine($"[ads] banner {adUnitId} at {position}");
        }

        public void LoadAd(AdRequest request)
        {
            loadRequests++;
            isShowing = true;
            Console.WriteLine("[ads] banner loads a blank placeholder");
        }

        public void Show()
        {
            isShowing = true;
            Console.WriteLine("[ads] banner shown");
        }

        public void Hide()
        {
            isShowing = false;
            Console.WriteLine("[ads] banner hidden");
        }
    }

    public class InterstitialAd
    {
        public static readonly List<InterstitialAd> created = new List<InterstitialAd>();

        public int timesShown;
        int loadFrame = -1;

        public InterstitialAd(string adUnitId)
        {
            created.Add(this);
            Console.WriteLine($"[ads] interstitial {adUnitId}");
        }

        public void LoadAd(AdRequest request)
        {
            loadFrame = Time.frameCount;
            Console.WriteLine("[ads] interstitial loads a blank placeholder");
        }

        public bool IsLoaded() => loadFrame >= 0 && Time.frameCount > loadFrame;

        public void Show()
        {
            if (IsLoaded())
            {
                timesShown++;
                Console.WriteLine("[ads] interstitial shown");
            }
        }
    }
}
