/*
 * Shows the result screen after a level. The "GameOver" pref picks the completed or failed panel.
 * Either outcome tries Chartboost, then AdMob, then Unity Ads, and shows at most one interstitial.
 * A completion can raise "UnlockedEpisodes". The `Next` button turns on whenever an episode beyond
 * the current one is unlocked. The buttons load the menu or the level scene, and `_Next_Episode`
 * first moves "CurrentEpisode" and "EP" on together.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;
using ChartboostSDK;
public class GameOver : MonoBehaviour {
	private InterstitialAd interstitial;
	public bool adBool;
	public GameObject Loading;
	public Button Next;
	public Text _Total_Earning;
	public Text Earning;
	public GameObject _Episode_Completed;
	public GameObject _Episode_Failed;
	void Awake () {
	
	}
	void Start () {
		this.interstitial = new InterstitialAd ("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
		AdRequest request = new AdRequest.Builder ().Build ();
		this.interstitial.LoadAd (request);

		Chartboost.cacheInterstitial (CBLocation.Default);
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
		if (PlayerPrefs.GetString ("GameOver") == "MissionCompleted") {
			adBool = true;
			if (adBool) {
				if (Chartboost.hasInterstitial (CBLocation.Default)) {
					Chartboost.showInterstitial (CBLocation.Default);
					adBool = false;
				} else if (this.interstitial.IsLoaded ()) {
					this.interstitial.Show ();
					adBool = false;
				} else if (Advertisement.IsReady ()) {
					Advertisement.Show ();
					adBool = false;
				}
			}
			_Episode_Completed.SetActive (true);
			// The count is raised only when the highest unlocked episode was just finished, and it
			// stops at 20. With unlocked 3 and current 3 it becomes 4, while with unlocked 5 and
			// current 3 it stays 5.
			if(PlayerPrefs.GetInt ("UnlockedEpisodes") == PlayerPrefs.GetInt ("CurrentEpisode") && PlayerPrefs.GetInt ("UnlockedEpisodes") < 20)
			{
				PlayerPrefs.SetInt ("UnlockedEpisodes",PlayerPrefs.GetInt ("UnlockedEpisodes") + 1);
				Next.interactable = true;
			}
		} else if (PlayerPrefs.GetString ("GameOver") == "Crashed") {
			adBool = true;
			if (adBool) {
				if (Chartboost.hasInterstitial (CBLocation.Default)) {
					Chartboost.showInterstitial (CBLocation.Default);
					adBool = false;
				} else if (this.interstitial.IsLoaded ()) {
					this.interstitial.Show ();
					adBool = false;
				} else if (Advertisement.IsReady ()) {
					Advertisement.Show ();
					adBool = false;
				}
			}
			_Episode_Failed.SetActive (true);
			Earning.text = "0";
		}
		// This also holds after a crash, so a replayed earlier episode still lets the player go
		// forward.
		if(PlayerPrefs.GetInt ("UnlockedEpisodes") > PlayerPrefs.GetInt ("CurrentEpisode"))
		{
			Next.interactable = true;
		}
		
		_Total_Earning.text = PlayerPrefs.GetInt ("TotalEarning").ToString ();
		Earning.text = PlayerPrefs.GetInt ("Earning").ToString ();
	}
	public void Menu()
	{
		Loading.SetActive (true);
		StartCoroutine ("Load_Menu");
	}
	public void Restart()
	{
		Loading.SetActive (true);
        StartCoroutine ("Load_Episode1");
	}
	public void _Next_Episode()
	{
		Loading.SetActive (true);
		// Both prefs rise by one, so the 1-based episode number and the zero-based track index
		// stay in step.
		PlayerPrefs.SetInt ("CurrentEpisode", PlayerPrefs.GetInt ("CurrentEpisode") + 1);
		PlayerPrefs.SetInt ("EP", PlayerPrefs.GetInt ("EP") + 1);
        StartCoroutine ("Load_Episode1");
	}
	IEnumerator Load_Episode1()
	{
		// The coroutine starts the load and yields once, without waiting for the load to finish.
		Application.LoadLevelAsync ("Episode1");
        yield return true;
	}
	IEnumerator Load_Menu()
	{
			Application.LoadLevelAsync ("Menu");
        yield return true;
	}
}
