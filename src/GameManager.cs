/*
 * Runs a level scene. On start it turns on the child of `tracks` chosen by the "EP" pref, and the
 * child of both tagged body objects chosen by "Auto". `G_Start` clears the "GameOver" pref and
 * turns on the controls three seconds later. Pause and continue switch `Time.timeScale` and the
 * "pausemenu" pref. Restart and menu first set the time scale back to 1, then load a scene
 * asynchronously behind the `Loading` panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;
using ChartboostSDK;
public class GameManager : MonoBehaviour {
	private InterstitialAd interstitial;
	public bool adBool;
	public GameObject tracks;
	private int track_no;
	public GameObject _Pause_Screen;
	public GameObject Loading;
	
	public TimeScript StopTime;
	public GameObject control;
	private GameObject car1;
	private GameObject car2;
	private GameObject body1;
	private GameObject body2;
	void Awake () {
		// Resetting "pausemenu" on every wake keeps a 1, left by pausing or restarting in an
		// earlier run, from carrying into this one.
		PlayerPrefs.SetInt ("pausemenu",0);
	}
	void Start () {

		this.interstitial = new InterstitialAd ("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
		AdRequest request = new AdRequest.Builder ().Build ();
		this.interstitial.LoadAd (request);

		Chartboost.cacheInterstitial (CBLocation.Default);

		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
		// "EP" is a zero-based child index, and `GetChild` throws if it is past the last track.
		tracks.transform.GetChild (PlayerPrefs.GetInt ("EP")).gameObject.SetActive (true);
		
		car1 = GameObject.FindGameObjectWithTag ("car1");
		car2 = GameObject.FindGameObjectWithTag ("car2");
		body1 = GameObject.FindGameObjectWithTag ("body1");
		body2 = GameObject.FindGameObjectWithTag ("body2");
		
		// The same "Auto" index, saved by the garage, picks the body on both cars. With it at 2,
		// the third child of each turns on.
		body1.transform.GetChild (PlayerPrefs.GetInt ("Auto")).gameObject.SetActive (true);
		body2.transform.GetChild (PlayerPrefs.GetInt ("Auto")).gameObject.SetActive (true);
		
	}
	public void G_Start () {
		StopTime = Object.FindObjectOfType<TimeScript> ();
		PlayerPrefs.SetString ("GameOver",string.Empty);
		// `Invoke` runs on scaled time, so a pause started within these three seconds delays the
		// controls until play resumes.
		Invoke ("cntr", 3f);
	}
	void cntr () {
		control.SetActive (true);
	}
	public void _Pause () {

		adBool = true;
		if (adBool) {
			if (Chartboost.hasInterstitial (CBLocation.Default)) {
				Chartboost.showInterstitial (CBLocation.Default);
				adBool = false;
			} else if (Advertisement.IsReady ()) {
				Advertisement.Show ();
				adBool = false;
			}
		}
		Time.timeScale = 0;
		PlayerPrefs.SetInt ("pausemenu",1);
		_Pause_Screen.SetActive (true);
	}
	public void _Continue () {
		adBool = false;
		Time.timeScale = 1;
		PlayerPrefs.SetInt ("pausemenu",0);
		_Pause_Screen.SetActive (false);
	}
	public void _Restart () {
		// `timeScale` keeps its value across scene loads, so it must be 1 before loading, or the
		// next scene would start frozen.
		Time.timeScale = 1;
		PlayerPrefs.SetInt ("pausemenu",1);
		Loading.SetActive (true);
		StartCoroutine ("Load_Restart");
	}
	public void _Menu () {
		Time.timeScale = 1;
		Loading.SetActive (true);
		StartCoroutine ("Load_Menu");
	}
	IEnumerator Load_Menu()
	{
		yield return SceneManager.LoadSceneAsync ("Menu");
	}
	IEnumerator Load_Restart()
	{
		// Restart always reloads this one scene, and the track shown comes from "EP" rather than
		// the scene.
		yield return SceneManager.LoadSceneAsync ("Episode1");
	}
}
