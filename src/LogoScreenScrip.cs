/*
 * The continue button opens a one-time profile dialog while the saved flag is 0, which is also its
 * value when nothing is saved. Otherwise it goes straight to the main menu. OK saves the typed
 * name and age, using "Player" and "00" when they are empty, and then loads the main menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class LogoScreenScrip : MonoBehaviour
{
    public GameObject ProfileDialog;
    public GameObject CountineButton;
    public GameObject TapToCountine;
    public InputField Name;
    public InputField Age;
    // Use this for initialization
    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {

    }

    public void CountinueButtonClicked()
    {
        int FirstTimeLogo = PlayerPrefs.GetInt("FirstTimeLogoScreen");
        if (FirstTimeLogo == 0)
        {
            ProfileDialog.SetActive(true);
            CountineButton.SetActive(false);
            TapToCountine.SetActive(false);
            // The flag is written as the dialog opens, so later presses skip the profile even if
            // OK was never pressed.
            PlayerPrefs.SetInt("FirstTimeLogoScreen", 1);
        }
        else
        {
            Application.LoadLevel("MainMenu");

        }

    }


    public void OkButtonClicked()
    {
        string name = Name.text;
        string age = Age.text;

        if (name == string.Empty)
        {
            PlayerPrefs.SetString("UserName", "Player");


        }
        else
        {
            PlayerPrefs.SetString("UserName", name);

        }

        if (age == string.Empty)
        {
            PlayerPrefs.SetString("UserAge", "00");

        }
        else
        {
            PlayerPrefs.SetString("UserAge", age);
        }


        Application.LoadLevel("MainMenu");



    }
}
