using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameCompleteScript : MonoBehaviour {
	private int totalEarning = 0;
	public GameObject loading;
	
	// Use this for initialization
	void Start () {
		Time.timeScale =1f;
	}

	public void Home() {
		UnityAdsHelper.ShowAd();
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		Time.timeScale = 1;
		// The static flags are reset for the scene that loads next, as in Restart.
		waterparticlescript.destination = false;
		HalScript.HalaGula = false;
		waterscript.HalaGula = false;
		loading.SetActive (true);
		StartCoroutine (homeclick());
	}
	
	IEnumerator homeclick()
	{
		
		// The 2-second wait lets the click sound and loading screen play before the scene changes.
		yield return new WaitForSeconds(2);
		
		
		SceneManager.LoadScene("MainMenu");
	}

	public void Restart(){
		AdmobScript.instance.showInterstitial ();
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		Time.timeScale = 1;
		// Static flags survive a scene reload, so they are reset here so the level starts fresh.
		waterparticlescript.destination = false;
		HalScript.HalaGula = false;
		waterscript.HalaGula = false;
		loading.SetActive (true);
		StartCoroutine (Restartclick());
	}
	
	IEnumerator Restartclick()
	{
		Debug.Log ("restartclicked");
		yield return new WaitForSeconds(2);
		Application.LoadLevel(Application.loadedLevel);
		
	}

	public void Next(){
		AdmobScript.instance.showInterstitial ();
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		Time.timeScale = 1;
		// The static flags are reset for the scene that loads next, as in Restart.
		waterparticlescript.destination = false;
		HalScript.HalaGula = false;
		waterscript.HalaGula = false;
		loading.SetActive (true);
		StartCoroutine (nextclick());
	}
	
	IEnumerator nextclick()
	{
		Debug.Log ("nextclickesd");
		yield return new WaitForSeconds(2);
		// Every Next adds 150 to the saved UserCash, the cash the show room spends.
		totalEarning = PlayerPrefs.GetInt ("UserCash")+150;
		PlayerPrefs.SetInt ("UserCash",totalEarning);
		// "totalLevels" defaults to 1. At 10 or more, the main menu is loaded.
		int totalLevels = PlayerPrefs.GetInt("totalLevels",1);
		int PlayerLevel= PlayerPrefs.GetInt ("CurrentLeve1");
		PlayerLevel=PlayerLevel+1;
		print ("total Levels Unlocked : " + totalLevels + " Currnet Level : " + PlayerLevel);
		PlayerPrefs.SetInt ("CurrentLeve1",PlayerLevel);
		Debug.Log (PlayerLevel);
		if (totalLevels >= 10) {
			SceneManager.LoadScene ("MainMenu");
			yield break;
		}
		// A saved "CurrentLeve1" of 1 is stored as 2 and then loads "Level3".
		PlayerLevel=PlayerLevel+1;
		SceneManager.LoadScene("Level"+PlayerLevel);
		
	}
}
