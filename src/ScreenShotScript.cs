/*
 * Pressing F saves a screenshot named from a counter kept in PlayerPrefs, so numbering continues
 * across runs: with 4 stored, the next file is Image5.png.
 */
using UnityEngine;

public class ScreenShotScript : MonoBehaviour
{
    public int resolutionX = 2;
    private int imageNumber;
    // Use this for initialization
    void Start()
    {
        imageNumber = PlayerPrefs.GetInt("ImageName");
    }

    // Update is called once per frame
    void Update ()
    {
	    
        if (Input.GetKeyDown(KeyCode.F))
        {
            imageNumber++;
        	PlayerPrefs.SetInt("ImageName", imageNumber);
            print("meknvlkefnvldknv");
            // resolutionX is the supersize factor; the default of 2 captures at twice the screen
            // resolution.
            Application.CaptureScreenshot("Image" + imageNumber + ".png",resolutionX);
        
        }
    
    }


    void OnMouseDown()
    {
        

    }
}
