using UnityEngine;
using Xunit;

public class AdsTests : SceneTest
{
    readonly AdmobAdsSystem ads;

    public AdsTests()
    {
        ads = ExampleScene.Ads();
    }

    [Theory]
    [InlineData(true, "[ads] banner shown")]
    [InlineData(false, "[ads] banner hidden")]
    public void StartRegistersTheInstanceAndShowsOrHidesTheBanner(bool showBannerOnStart, string line)
    {
        ads.ShowBannerOnStart = showBannerOnStart;
        Assert.Contains(line, Log(Engine.Frame));
        Assert.Same(ads, AdsSystem.Instance);
    }

    [Fact]
    public void ShowsInterstitialAndRewardedVideo()
    {
        Engine.Frame();
        string log = Log(() =>
        {
            AdsSystem.Instance.Show("interstitial");
            Engine.Frame();
            AdsSystem.Instance.Show("interstitial");
            AdsSystem.Instance.Show("rewarded");
            AdsSystem.Instance.Show("popup");
            Engine.Frame();
        });

        Assert.Equal(2, log.Split("[ads] interstitial shown").Length - 1);
        Assert.Contains("[ads] rewarded video shown", log);
        Assert.Contains("opening\n[example] rewarded ad event: started\n[example] rewarded ad event: rewarded\n[example] rewarded ad event: closed", log.Replace("\r", ""));
        Assert.Contains("#ADMOB : Show type not found: popup", log);
    }

    [Fact]
    public void RewardedEventsAreSilentWithoutABehaviour()
    {
        ads.RewardedBehavior = null;
        Engine.Frame();
        string log = Log(() =>
        {
            AdsSystem.Instance.Show("rewarded");
            Engine.Frame();
        });

        Assert.Contains("[ads] rewarded video shown", log);
        Assert.DoesNotContain("rewarded ad event", log);
    }

    [Fact]
    public void HideAllAndDisablingHideTheBanner()
    {
        Engine.Frame();
        Assert.Contains("[ads] banner hidden", Log(() => AdsSystem.Instance.Hide("all")));
        Assert.Contains("[ads] banner hidden", Log(() => ads.gameObject.SetActive(false)));
    }
}
