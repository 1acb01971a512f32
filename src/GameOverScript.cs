/*
 * Fills the game-over panel on Start with a random fuel figure, a distance derived from total
 * fuel, and a per-level fail amount, adding fuel and distance to running PlayerPrefs totals. Home
 * and Restart play the click sound, show an ad, display the loading object and load a scene after
 * two seconds.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameOverScript : MonoBehaviour {
	public Text cashText;
	public Text fuelText;
	public Text distanceText;
	public GameObject loading;
	public int[] levelFailPrice;
	
	// Use this for initialization
	void Start () {
		Time.timeScale =1;
		// GetFuelText must run first: GetDistanceText reads FuelUsed after this game's fuel has
		// been added.
		GetFuelText();
		GetDistanceText();
		GetLevelFailPrice();
	}

	void GetDistanceText(){
		int fuelUsed = PlayerPrefs.GetInt("FuelUsed");
		// Distance is cumulative fuel times 20; for example, FuelUsed 10 plus a roll of 5 gives 15
		// and shows 300 Km, which is then added to DistanceCoverd.
		int actualDist = fuelUsed*20;
		distanceText.text = actualDist +" Km";
		
		int distanceCoveredPrefs = PlayerPrefs.GetInt("DistanceCoverd");
		distanceCoveredPrefs = distanceCoveredPrefs+actualDist;
		PlayerPrefs.SetInt("DistanceCoverd",distanceCoveredPrefs);
	}
	
	void GetFuelText(){
		// Integer Random.Range excludes its upper bound, so fuel is 1 to 19.
		int fuel = Random.Range(1,20);
		fuelText.text = fuel +" Ltr";
		
		int FuelPrefs = PlayerPrefs.GetInt("FuelUsed");
		FuelPrefs = FuelPrefs+fuel;
		PlayerPrefs.SetInt("FuelUsed",FuelPrefs);
	}

	public void Home() {

		UnityAdsHelper.ShowAd();
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		Time.timeScale = 1;
		loading.SetActive (true);
		StartCoroutine (homeclick());
	}
	
	IEnumerator homeclick()
	{  Time.timeScale = 1;
		Debug.Log ("Homeclicked");
		yield return new WaitForSeconds(2);
		Debug.Log ("Homeclicked0");
		
		SceneManager.LoadScene("MainMenu");
		Debug.Log ("Homeclicked1");
	}

	public void Restart(){
		AdmobScript.instance.showInterstitial ();
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		Time.timeScale = 1;
		// Static flags keep their values across scene loads, so they are reset before the level
		// reloads.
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
	
	void GetLevelFailPrice(){
		// Level1 to Level10 map to levelFailPrice[0] to [9]; any other scene leaves cashText
		// unchanged.
		if(Application.loadedLevelName == "Level1"){
			cashText.text = "$ "+levelFailPrice[0];
		}else if(Application.loadedLevelName == "Level2"){
			cashText.text = "$ "+levelFailPrice[1];
		}else if(Application.loadedLevelName == "Level3"){
			cashText.text = "$ "+levelFailPrice[2];
		}else if(Application.loadedLevelName == "Level4"){
			cashText.text = "$ "+levelFailPrice[3];
		}else if(Application.loadedLevelName == "Level5"){
			cashText.text = "$ "+levelFailPrice[4];
		}else if(Application.loadedLevelName == "Level6"){
			cashText.text = "$ "+levelFailPrice[5];
		}else if(Application.loadedLevelName == "Level7"){
			cashText.text = "$ "+levelFailPrice[6];
		}else if(Application.loadedLevelName == "Level8"){
			cashText.text = "$ "+levelFailPrice[7];
		}else if(Application.loadedLevelName == "Level9"){
			cashText.text = "$ "+levelFailPrice[8];
		}else if(Application.loadedLevelName == "Level10"){
			cashText.text = "$ "+levelFailPrice[9];
		}
	}
}
