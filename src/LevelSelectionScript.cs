/*
 * Reads the saved count of unlocked levels and reveals that many level buttons by hiding each
 * button's first child. A click on an index within that count saves the index, shows the loading
 * panel and two seconds later loads the scene "Level" plus index+1. A higher index opens the
 * locked dialog instead. Home waits two seconds behind the loading panel and then loads the main
 * menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ChartboostSDK;
using UnityEngine.SceneManagement;

public class LevelSelectionScript : MonoBehaviour {
    public GameObject Loading;
    public Button[] levelButton;
    public int totalLevels;
    private int unlockLevelNum;
    public GameObject lockeddialoge;
    private int selectedLevel;
	// Use this for initialization
	void Start () {

        // Defaults to 1, so with nothing saved only the first button is unlocked.
        totalLevels = PlayerPrefs.GetInt("totalLevels", 1);
        Debug.Log(totalLevels);
        unlockLevels(totalLevels);


      
    }


    public void right()
    {
      
    }


    public void left()
    {
      
    }


    private void unlockLevels(int num)
    {
        // num must not exceed levelButton.Length.
        for( int buttonIndex = 0; buttonIndex<num; buttonIndex++)
        
          levelButton[buttonIndex].transform.GetChild(0).gameObject.SetActive(false);  
       

    }

    public void HomeClicked()
    {
        Loading.SetActive(true);
        StartCoroutine(waitforback());
    }
    IEnumerator waitforback()
    {
        yield return new WaitForSeconds(2);
   
        SceneManager.LoadScene("MainMenu");

    }



    public void okbutton()
    {
        lockeddialoge.SetActive(false);
    }

    public void LevelButtonClicked(int level)
    {
        Debug.Log(level);
        // Indices are zero-based: with totalLevels 3, levels 0, 1 and 2 load and level 3 shows the
        // locked dialog.
        if (totalLevels > level)
        {
            selectedLevel = level;

            GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
            
            totalLevels = PlayerPrefs.GetInt("totalLevels", 1);
            PlayerPrefs.SetInt("CurrentLeve1", level);
            Loading.SetActive(true);
            // LoadRequiredLevel reads selectedLevel when this delayed call fires, two scaled
            // seconds later.
            Invoke("LoadRequiredLevel", 2);

            Debug.Log("not locked");
           
        }

        else
        {
            lockeddialoge.SetActive(true);
            Debug.Log("locked");
           
        }
    }

     void LoadRequiredLevel()
     {
         // selectedLevel 0 loads "Level1".
         Application.LoadLevel("Level" + (selectedLevel + 1));
     }



    public void BackButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();

        Application.LoadLevel("MainMenu");
    }


}
