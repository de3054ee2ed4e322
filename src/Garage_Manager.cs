/*
 * Picks and buys a vehicle. `index` marks the shown child of `_Container`, and `N` and `P` move it
 * within bounds, swapping which child is active. Each move calls `Bought_Or_Not_Check`, which
 * shows the price from "Cost"+name and toggles Buy and Next by an owned flag keyed by child name
 * plus index. `_Buy_Auto` takes the cost from "TotalEarning" and sets that flag. `Next` saves
 * `index` to "Auto" for the level scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Garage_Manager : MonoBehaviour {
	public GameObject cameraclose;
	public GameObject _Loading;
	private int index;
	public GameObject _Buy;
	public GameObject _Next;
	public Text _TotalEarning;
	public Text _Curent_Auto_Price;
	public GameObject _Container;
	public GameObject _Specs;
	public Material _BusBodyMat;
	public Material _Mat1;
	public Material _Mat2;
	public Material _Mat3;
	void Start () {
        // This key is the owned flag of child 0 only if that child is named "AutoMobile0", since
        // the key is name plus index.
        PlayerPrefs.SetInt("AutoMobile00",1);
		// `index` starts at 0, so each garage visit resets "Auto" to the first vehicle until
		// `Next` saves another.
		PlayerPrefs.SetInt ("Auto",index);
		_TotalEarning.text = PlayerPrefs.GetInt ("TotalEarning").ToString ();
		// On first launch only, each child except the first gets 3000 added to its stored cost. An
		// unset cost reads 0 and becomes 3000.
		if(PlayerPrefs.GetInt ("StartedFirstTime") == 0)
		{
			PlayerPrefs.SetInt ("StartedFirstTime", 1);
			for(int a = 1; a < _Container.transform.childCount;a++)
			{
				PlayerPrefs.SetInt ("Cost" + _Container.transform.GetChild (a).name,PlayerPrefs.GetInt ("Cost" + _Container.transform.GetChild (a).name) + 3000);
				Debug.Log (PlayerPrefs.GetInt ("Cost" + _Container.transform.GetChild (a).name));
			}
		}
		Bought_Or_Not_Check ();
	}
	/// <summary>
	/// The displayed total is not refreshed here, so the extra 500 shows after a purchase or a
	/// scene reload.
	/// </summary>
	public void WatchThis () {
		PlayerPrefs.SetInt ("TotalEarning", PlayerPrefs.GetInt ("TotalEarning") + 500);
	}
	public void N () {
		// Stops at the last child, so with five children `index` tops out at 4.
		if(index < _Container.transform.childCount - 1)
		{
			if(index > - 1)
			{
				_Container.transform.GetChild (index).gameObject.SetActive (false);
			}
			index++;
			_Container.transform.GetChild (index).gameObject.SetActive (true);
			Bought_Or_Not_Check ();
		}
	}
	public void P () {
		// Stops at 0, the first child.
		if(index >= 1)
		{
			if(index < _Container.transform.childCount)
			{
				_Container.transform.GetChild (index).gameObject.SetActive (false);
			}
			index--;
			_Container.transform.GetChild (index).gameObject.SetActive (true);
			Bought_Or_Not_Check ();
		}
	}
	public void Back () {
		_Loading.SetActive (true);
		cameraclose.SetActive (false);
		StartCoroutine ("Load_Back_Menu");
	}
	IEnumerator Load_Back_Menu()
	{
		yield return SceneManager.LoadSceneAsync ("Menu");
	}
	public void Next () {
		_Loading.SetActive (true);
		cameraclose.SetActive (false);
		PlayerPrefs.SetInt ("Auto",index);
		StartCoroutine ("Load_Next");
	}
	IEnumerator Load_Next()
	{
		yield return SceneManager.LoadSceneAsync ("EpisodeSelection");
	}
	public void Bought_Or_Not_Check () {
		// The price is written first and then cleared for an owned vehicle, so only unowned ones
		// show a cost.
		_Curent_Auto_Price.text = PlayerPrefs.GetInt ("Cost" + _Container.transform.GetChild (index).name).ToString ();
		if(PlayerPrefs.GetInt (_Container.transform.GetChild (index).name+index.ToString ()) == 1)
		{
			_Next.GetComponent<Button>().interactable = true;
			_Curent_Auto_Price.text = string.Empty;
			_Buy.SetActive (false);
		}
		else
		{
			_Next.GetComponent<Button>().interactable = false;
			_Buy.SetActive (true);
		}
	}
	public void _Buy_Auto () {
		// Too little money changes nothing. With 3500 against a cost of 3000, 500 is left and the
		// vehicle is marked owned.
		if(PlayerPrefs.GetInt ("TotalEarning") >= PlayerPrefs.GetInt ("Cost" + _Container.transform.GetChild (index).name))
		{
		PlayerPrefs.SetInt ("TotalEarning",PlayerPrefs.GetInt ("TotalEarning") - PlayerPrefs.GetInt ("Cost" + _Container.transform.GetChild (index).name));
			_TotalEarning.text = PlayerPrefs.GetInt ("TotalEarning").ToString ();
			// The `Animation` on the total text must hold a clip named "Blinko".
			_TotalEarning.GetComponent<Animation> ().CrossFade ("Blinko");
			PlayerPrefs.SetInt (_Container.transform.GetChild (index).name+index.ToString (),1);
			_Curent_Auto_Price.text = string.Empty;
			_Buy.SetActive (false);
			_Next.GetComponent<Button>().interactable = true;
		}
	}
}
