/*
 * Runs the in-game pause menu. Pausing shows an ad, sets time scale to 0, hides the controls and
 * map camera and opens the pause dialog; resuming restores time and the controls. Home and Restart
 * restore time, show the loading panel and, after two seconds, load the main menu or reload the
 * current scene. Restart also clears static flags that would otherwise carry over. The three
 * steering options set RCC_Settings flags so that only one mode is active and move the check mark
 * to match.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using ChartboostSDK;

public class PauseMenuScript : MonoBehaviour {

    public GameObject PauseDailog;
    public GameObject loading;
    public GameObject buttonschecked;
    public GameObject steeringchecked;
    public GameObject TiltChecked;

    public GameObject Steering;
    public GameObject Buttons;
    public GameObject Tilt;
    public GameObject Controls;
    public GameObject Mapcam;


    // Use this for initialization
    void Start () {
        // Caching the Pause location lets ShowChartboostAd show an interstitial without waiting
        // for it to load.
        Chartboost.cacheInterstitial(CBLocation.Pause);

    }
	
    public void pausebuttonclicked()
    {
        UnityAdsHelper.ShowAd();
        Time.timeScale = 0;
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        HideControls();
        showPauseMenu();

    }




    public void Home()
    {
        UnityAdsHelper.ShowAd();
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        // Must be 1 before the coroutine starts, because WaitForSeconds counts scaled time and
        // would never finish at 0 after pausing.
        Time.timeScale = 1;
        loading.SetActive(true);
        StartCoroutine(homeclick());

    }

    IEnumerator homeclick()
    {
        Time.timeScale = 1;
        Debug.Log("Homeclicked");
        yield  return  new WaitForSeconds(2);
        Debug.Log("Homeclicked0");
        SceneManager.LoadScene("MainMenu");



        // LoadScene switches scenes at the end of the frame, so this line still runs.
        Debug.Log("Homeclicked1");

    }

    
    
    
    public void Restart()
    {
        AdmobScript.instance.showInterstitial();

		GameObject.Find ("buttonclick").GetComponent<AudioSource>().Play();
		Time.timeScale = 1;
		// Static fields survive scene reloads, so these are cleared here; otherwise the reloaded
		// level would start with the old values.
		waterparticlescript.destination = false;
		HalScript.HalaGula = false;
		waterscript.HalaGula = false;
		loading.SetActive (true);
		StartCoroutine (Restartclick());
      
    }

	IEnumerator Restartclick()
	{
		Debug.Log("restartclicked");
		yield  return  new WaitForSeconds(2);


        // Reloads the currently loaded scene by its index.
        Application.LoadLevel(Application.loadedLevel);
     
	
	}



    void ShowChartboostAd()
    {
        Chartboost.showInterstitial(CBLocation.Pause);
        Debug.Log("Initialized in pause = " + Chartboost.isInitialized());
        Debug.Log("Has interstitial pause = " + Chartboost.hasInterstitial(CBLocation.Pause));
    }



    void showPauseMenu()
    {

        PauseDailog.SetActive(true);
        
    }

    public void ShowControls()
    {
        Controls.SetActive(true);
        Mapcam.SetActive(true);
    }

    public void HideControls()
    {
        Controls.SetActive(false);
        Mapcam.SetActive(false);
    }

    void HidePauseMenu()
    {
        PauseDailog.SetActive(false);
        // Controls are also enabled again, together with the map camera, by ShowControls in
        // ResumeButtonclicked.
        Controls.SetActive(true);
    }


    public void ResumeButtonclicked()
    {

        Time.timeScale = 1;
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        HidePauseMenu();
        ShowControls();
       

    }

    public void ButtonsOptionClicked()
    {
        // Both flags false selects button steering; the tilt and wheel options each set exactly
        // one of the two flags true.
        RCC_Settings.Instance.useAccelerometerForSteering = false;
        RCC_Settings.Instance.useSteeringWheelForSteering = false;
        buttonschecked.SetActive(true);
        steeringchecked.SetActive(false);
        TiltChecked.SetActive(false);

    }

    public void TiltOptionClicked()
    {
        RCC_Settings.Instance.useAccelerometerForSteering = true;
        RCC_Settings.Instance.useSteeringWheelForSteering = false;
        TiltChecked.SetActive(true);
        buttonschecked.SetActive(false);
        steeringchecked.SetActive(false);

    }

    public void SteeringOptionClicked()
    {

        steeringchecked.SetActive(true);
        buttonschecked.SetActive(false);
        TiltChecked.SetActive(false);
        RCC_Settings.Instance.useAccelerometerForSteering = false;
        RCC_Settings.Instance.useSteeringWheelForSteering = true;

    }
}
