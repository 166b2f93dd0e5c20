/*
 * Holds the ad objects and audio clips in statics. Awake creates a top smart banner and an
 * interstitial with the Android IDs, but only once, because adsRequested is static. Start stores
 * the AudioSource and clip arrays, hides the banner and keeps this object across scene loads.
 * Other scripts call the static show and hide methods, which only log when run in the editor.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class GameManager : MonoBehaviour {

    private static string BANNERID_ANDROID = "ca-app-pub-0000000000000000/0000000000";
    private static string INTERSTITIALID_ANDROID = "ca-app-pub-0000000000000000/1111111111";
    private static string BANNERID_IOS = "ca-app-pub-0000000000000000/0000000000";
    private static string INTERSTITIALID_IOS = "ca-app-pub-0000000000000000/1111111111";
    private static string BANNERID = string.Empty;
    private static string INTERSTITIALID = string.Empty;
    private static BannerView bannerView;
    private static AdRequest request;
    private static InterstitialAd interstitial;
    public static string myURL = string.Empty;
    private static AudioSource myAu;
    public AudioClip[] backMusic;
    public AudioClip[] Au_good;
    public AudioClip[] Au_bad;
    private static AudioClip[] Au_good_temp;
    private static AudioClip[] Au_bad_temp;

    public static int numAdsShow = 0;
    // Use this for initialization
    void Awake()
    {
        BANNERID = BANNERID_ANDROID;
        INTERSTITIALID = INTERSTITIALID_ANDROID;

        // adsRequested outlives scene loads, so a GameManager in a later scene reuses the banner
        // and interstitial already made.
        if (!adsRequested)
        {

            bannerView = new BannerView(BANNERID, AdSize.SmartBanner, AdPosition.Top);
            request = new AdRequest.Builder().Build();
            bannerView.LoadAd(request);

            interstitial = new InterstitialAd(INTERSTITIALID);
            interstitial.LoadAd(new AdRequest.Builder().Build());
            adsRequested = true;
        }

    }
    void Start()
    {
        myAu = GetComponent<AudioSource>();
        Au_bad_temp = Au_bad;
        Au_good_temp = Au_good;
        HideBanner();
        DontDestroyOnLoad(this);
    }

    void Update()
    {
    }

    public static void ShowBanner()
    {
        if (Application.isEditor)
        {
            Debug.Log("ShowBanner");
            return;
        }
        // The banner stays hidden while the scene named Loading is active.
        if (Application.loadedLevelName != "Loading")
        {
            bannerView.Show();
        }
    }

    public static void HideBanner()
    {
        if (Application.isEditor)
        {
            Debug.Log("HideBanner");
            return;
        }
        bannerView.Hide();
    }
    
    public static void ShowInterStitial()
    {
        if (Application.isEditor)
        {
            Debug.Log("ShowInterStital");
            return;
        }
        // Does nothing if no ad has loaded yet. After showing one, it creates and loads a fresh
        // interstitial so that the next call has one ready.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            interstitial = new InterstitialAd(INTERSTITIALID);
            interstitial.LoadAd(new AdRequest.Builder().Build());
        }
    }

    static GameObject _HomeDialog;
    static GameObject _QuitDialog;

    public static string nextLevelname;
    public GameObject WinnerEffect;
    public GameObject QuitDialog;

    static float soundLength;

    static bool adsRequested;
}
