/*
 * Wraps the Google Mobile Ads banner, interstitial and rewarded video behind the string-keyed Show
 * and Hide of AdsSystem, and registers itself as AdsSystem.Instance at Start. Start loads all
 * three formats up front, attaching the rewarded events before the first rewarded request, then
 * shows or hides the banner. Interstitial and rewarded shows wait frame by frame in coroutines
 * until the ad has loaded, and a new request is made after each show. Rewarded events are passed
 * on by method name to RewardedBehavior.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GoogleMobileAds;
using GoogleMobileAds.Api;
public class AdmobAdsSystem : AdsSystem
{
    /// <summary>
    /// Ad unit ids set in the Inspector; each is passed to the SDK as it stands whenever that
    /// format is loaded.
    /// </summary>
    public string BannerUnitId = "none";
    public string InterstitialUnitId = "none";
    public string RewardedUnitId = "none";
    public bool ShowBannerOnStart = true;
    /// <summary>
    /// Receiver of the rewarded-video events: the string fields below name its methods, and each
    /// one is called through MonoBehaviour.Invoke with no delay when its event fires; while this is
    /// null the events do nothing.
    /// </summary>
    public MonoBehaviour RewardedBehavior;
    public string RewardedLoaded;
    public string RewardedLoadFail;
    public string RewardedOpening;
    public string RewardedStarted;
    public string RewardedEvent;
    public string RewardedClosed;
    public string RewardedLeaving;

    private BannerView bannerView;
    private bool bannerLoaded = false;
    private InterstitialAd interstitial;
    private RewardBasedVideoAd rewarded;

    void Start()
    {
        // Set before any load, so callers going through AdsSystem.Instance reach this component.
        AdsSystem.Instance = this;
        LoadBanner();
        LoadInterstitial();
        // InitializeRewarded must run before LoadRewarded, since it is what assigns the rewarded
        // field and attaches the handlers.
        InitializeRewarded();
        LoadRewarded();
            if (ShowBannerOnStart)
                Show("banner");
            else
                Hide("banner");
        
    }
    AdRequest GetRequest()
    {
        // Each load gets a fresh request with no targeting options.
        return new AdRequest.Builder().Build();
    }
    void LoadBanner()
    {
        bannerView = new BannerView(BannerUnitId, AdSize.SmartBanner, AdPosition.Bottom);
        bannerLoaded = false;
        bannerView.LoadAd(GetRequest());
        // A failed banner load asks again at once on the same view, so loading keeps retrying for
        // as long as it fails.
        bannerView.OnAdFailedToLoad += (object sender, AdFailedToLoadEventArgs e) =>
        {
            bannerView.LoadAd(GetRequest());
        };
        bannerView.OnAdLoaded += (object sender, System.EventArgs e) =>
        {
            bannerLoaded = true;
        };
    }
    void LoadInterstitial()
    {
        interstitial = new InterstitialAd(InterstitialUnitId);
        interstitial.LoadAd(GetRequest());
    }
    void LoadRewarded()
    {
        rewarded.LoadAd(GetRequest(), RewardedUnitId);
    }
    void InitializeRewarded()
    {
        // The SDK exposes rewarded video as one shared instance, not one object per load.
        rewarded = RewardBasedVideoAd.Instance;

        rewarded.OnAdLoaded += (object sender, System.EventArgs args) => {
            if (RewardedBehavior != null)
                RewardedBehavior.Invoke(RewardedLoaded, 0f);
        };
        rewarded.OnAdFailedToLoad += (object sender, AdFailedToLoadEventArgs args) => {
            if (RewardedBehavior != null)
                RewardedBehavior.Invoke(RewardedLoadFail, 0f);
        };
        rewarded.OnAdOpening += (object sender, System.EventArgs args) => {
            if (RewardedBehavior != null)
                RewardedBehavior.Invoke(RewardedOpening, 0f);
        };
        rewarded.OnAdStarted += (object sender, System.EventArgs args) => {
            if (RewardedBehavior != null)
                RewardedBehavior.Invoke(RewardedStarted, 0f);
        };
        rewarded.OnAdRewarded += (object sender, Reward args) => {
            if (RewardedBehavior != null)
                RewardedBehavior.Invoke(RewardedEvent, 0f);
        };
        rewarded.OnAdClosed += (object sender, System.EventArgs args) => {
            if (RewardedBehavior != null)
                RewardedBehavior.Invoke(RewardedClosed, 0f);
        };
        rewarded.OnAdLeavingApplication += (object sender, System.EventArgs args) => {
            if (RewardedBehavior != null)
                RewardedBehavior.Invoke(RewardedLeaving, 0f);
        };
    }
    public override void Show(string type)
    {
        switch (type)
        {
            case "banner":
                bannerView.Show();
                break;
            case "interstitial":
                StartCoroutine(showinterstitial());
                break;
            case "rewarded":
            
                // StartCoroutine runs showrewarded up to its first yield, so an ad that is already
                // loaded is shown before the next LoadRewarded request goes out.
                StartCoroutine(showrewarded());
                LoadRewarded();
                break;
            // Unknown type names are only logged, never thrown.
            default:
            Debug.Log("#ADMOB : Show type not found: " + type);
                break;
        }
    }
    /// <summary>
    /// Polls once per frame until the interstitial has loaded, then shows it and loads the next
    /// one, since showing uses it up.
    /// </summary>
    IEnumerator showinterstitial()
    {
        while (!interstitial.IsLoaded())
            yield return null;
        interstitial.Show();
        LoadInterstitial();
    }
    IEnumerator showrewarded()
    {
        // Checks once per frame; if the ad never loads, the coroutine keeps waiting.
        while (!rewarded.IsLoaded())
            yield return null;

        rewarded.Show();
   
    }
    public override void Hide(string type)
    {
        switch (type)
        {
            case "banner":
                // Hide the banner.
                bannerView.Hide();
                break;
            // This case does nothing except keep "interstitial" from reaching the default log.
            case "interstitial":
                break;
            case "all":
                // The null check lets OnDisable hide ads even when Start never ran and no banner
                // exists.
                if (bannerView != null)
                    bannerView.Hide();
                break;
            default:
            Debug.Log("#ADMOB : Hide type not found: " + type);
                break;
        }
    }
    void OnDisable()
    {
            Hide("all");
    }
  
}
