using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;
using ChartboostSDK;
public class MenuManager : MonoBehaviour {
    private InterstitialAd interstitial;
    private BannerView banner;
    public GameObject _Loading;
    /// <summary>
    /// While this is true, Update shows the AdMob interstitial once it reports loaded.
    /// </summary>
    public bool adBool = true;
    void Start()
    {
        adBool = true;
        this.interstitial = new InterstitialAd("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
        AdRequest request = new AdRequest.Builder().Build();
        this.interstitial.LoadAd(request);

        // Caches a Chartboost interstitial for the default location ahead of any show call.
        Chartboost.cacheInterstitial(CBLocation.Default);

        // Create a 320x50 banner at the top of the screen.
        banner = new BannerView("YOUR_ADMOB_BANNER_UNIT_ID", AdSize.Banner, AdPosition.TopLeft);
        // Create an empty ad request.
        AdRequest request1 = new AdRequest.Builder().Build();
        // Load the banner with the request.
        banner.LoadAd(request1);
    }
    // The banner is native and outlives the scene, so it goes with the menu.
    void OnDestroy()
    {
        banner.Destroy();
    }
    /// <summary>
    /// Polls every frame because LoadAd completes asynchronously.
    /// </summary>
    void Update()
    {
        if (adBool)
        {
            if (this.interstitial.IsLoaded())
            {
                this.interstitial.Show();
            }
        }
    }
    public void Play_Button()
    {
        _Loading.SetActive(true);
        // The overlay is enabled first so it stays visible during the asynchronous load.
        StartCoroutine("Load_Garage");
    }
    IEnumerator Load_Garage()
    {
        yield return SceneManager.LoadSceneAsync("Garage");
    }
    public void More_Games_Button()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
    }
    public void Privacy()
    {
        Application.OpenURL("http://privacy.example/");
    }
    public void Game_Quit()
    {
        Application.Quit();
    }
}
