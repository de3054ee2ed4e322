/*
 * Runs the episode selection screen. Start makes sure at least one episode counts as unlocked,
 * then turns on that many leading buttons. A click stores "CurrentEpisode", parsed from the
 * button's name, and loads the level scene. The separate `EP` handlers store the zero-based track
 * index "EP". `Back` returns to the garage.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class LevelSelectionManager : MonoBehaviour {
	public GameObject _Loading;
	public GameObject _Episode_Container;
	void Start () {
		{
			// A fresh install reads 0 here, and raising it to 1 keeps the first button usable.
			if(PlayerPrefs.GetInt ("UnlockedEpisodes") == 0)
			{
				PlayerPrefs.SetInt ("UnlockedEpisodes",1);
			}
			Set_Episodes_Interactable ();
		}
	}
	public void Set_Episodes_Interactable()
	{
		// Needs at least "UnlockedEpisodes" children, since the result screen can raise the count
		// to 20.
		for(int a = 0; a < PlayerPrefs.GetInt ("UnlockedEpisodes");a++)
		{
			_Episode_Container.transform.GetChild (a).GetComponent<Button> ().interactable = true;
		}
	}
	public void Back () {
		_Loading.SetActive (true);
		StartCoroutine ("Load_Garage");
	}
	public void Load_Episode_Clicked (string Episode_Name) {
		_Loading.SetActive (true);
		// Matching by substring in rising order lets the last hit win, so "Episode10" matches 1
		// and then 10 and stores 10. A name with no digit leaves the stored value unchanged.
		for(int a = 1; a <= _Episode_Container.transform.childCount;a++)
		{
			if(Episode_Name.Contains (a.ToString ()))
			{
				PlayerPrefs.SetInt ("CurrentEpisode",a);
			}
		}
		StartCoroutine ("Load_Episode");
	}
	IEnumerator Load_Episode()
	{
		yield return SceneManager.LoadSceneAsync ("Episode1");
	}
	IEnumerator Load_Garage()
	{
		yield return SceneManager.LoadSceneAsync ("Garage");
	}
    /// <summary>
    /// Each `EPn` stores n minus one, the zero-based track child the level scene turns on.
    /// </summary>
    public void EP1()
    {
        PlayerPrefs.SetInt ("EP",0);
    }
    public void EP2()
    {
        PlayerPrefs.SetInt ("EP",1);
    }
    public void EP3()
    {
        PlayerPrefs.SetInt ("EP",2);
    }
    public void EP4()
    {
        PlayerPrefs.SetInt ("EP",3);
    }
    public void EP5()
    {
        PlayerPrefs.SetInt ("EP",4);
    }
    public void EP6()
    {
        PlayerPrefs.SetInt ("EP",5);
    }
    public void EP7()
    {
        PlayerPrefs.SetInt ("EP",6);
    }
    public void EP8()
    {
        PlayerPrefs.SetInt ("EP",7);
    }
    public void EP9()
    {
        PlayerPrefs.SetInt ("EP",8);
    }
    public void EP10()
    {
        PlayerPrefs.SetInt ("EP",9);
    }
    public void EP11()
    {
        PlayerPrefs.SetInt ("EP",10);
    }
    public void EP12()
    {
        PlayerPrefs.SetInt ("EP",11);
    }
    public void EP13()
    {
        PlayerPrefs.SetInt ("EP",12);
    }
    public void EP14()
    {
        PlayerPrefs.SetInt ("EP",13);
    }
    public void EP15()
    {
        PlayerPrefs.SetInt ("EP",14);
    }
}
