/*
 * Sets up the main menu. It switches the vehicle controller to mobile input, restores time scale,
 * hides both dialogs, and shows the rate dialog on every third visit until the player has rated.
 * It caches a main-menu interstitial and shows it one second later. Escape or the quit button swap
 * the menu buttons for the exit dialog. The remaining handlers close dialogs, load scenes or open
 * store pages.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using ChartboostSDK;

public class MainMenuScriptNew : MonoBehaviour {
    public GameObject MainMenuButtons;
    public GameObject RateUsDialog;
    public GameObject ExitDialog;
	// Use this for initialization
	void Start () {
		
        RCC_Settings.Instance.controllerType = RCC_Settings.ControllerType.Mobile;
        Time.timeScale = 1;
        RateUsDialog.SetActive(false);
        ExitDialog.SetActive(false);

        MainMenuButtons.SetActive(true);

        // The count is checked and then incremented. The first visit reads 1 and saves 2, the
        // second reads 2 and saves 3, and the third reads 3 and shows the dialog, so visits 3, 6
        // and 9 show it.
        int showRateDailogCount = PlayerPrefs.GetInt("ShowRateDialog", 1);
        int alreadyRated = PlayerPrefs.GetInt("AlreadyRated");

        if (alreadyRated == 0 && showRateDailogCount % 3 == 0)
        {
            ShowRateDialog();
        }


        showRateDailogCount++;
        PlayerPrefs.SetInt("ShowRateDialog", showRateDailogCount);


       


        // Caching first gives the ad a second to load before showIntrestitial runs.
        Chartboost.cacheInterstitial(CBLocation.MainMenu);
        Invoke("showIntrestitial",1);
     

    }
    public void showIntrestitial()
    {
        Chartboost.showInterstitial(CBLocation.MainMenu);
    }
	// Update is called once per frame
	void Update () {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ShowExitDialog();
        }
		
	}


    public void ShowRateDialog()
    {
        RateUsDialog.SetActive(true);
        MainMenuButtons.SetActive(false);
    
    }

    public void LikeButtonClicked()
    {
        // Setting this flag stops the rate dialog on later visits; Later leaves it unset, so the
        // every-third-visit cycle continues.
        PlayerPrefs.SetInt("AlreadyRated", 1);
        RateUsDialog.SetActive(false);
        MainMenuButtons.SetActive(true);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.seltetra.harvest.farmer.cargo.tractor");
    }

    public void LaterButtonClicked()
    {
        RateUsDialog.SetActive(false);
        MainMenuButtons.SetActive(true);
    }


    public void ShowExitDialog()
    {
        MainMenuButtons.SetActive(false);
        ExitDialog.SetActive(true);
    }

    public void YesButtonClicked()
    {
        // Application.Quit has no effect in the editor.
        Application.Quit();
    }

    public void NoButtonClicked()
    {
        MainMenuButtons.SetActive(true);
        ExitDialog.SetActive(false);
    }

    public void QuitButtonClicked()
    {
        ShowExitDialog();
    }

    public void ShowRoomButtonClicked()
    {
        Application.LoadLevel("BusSelection");
    
    }

    public void DrivebuttonClicked()
    {
        Application.LoadLevel("LevelSelection");
    }

    public void MoreAppsButtonClicked()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Game+Pixels+Studio");
    }
    public void NewMoreAppMethod(string url)
    {
        Application.OpenURL(url);

    }
}
