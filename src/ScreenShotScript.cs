using UnityEngine;

public class ScreenShotScript : MonoBehaviour
{
    public int resolutionX = 2;
    private int imageName;
    // Use this for initialization
    void Start()
    {
        // The counter is kept in PlayerPrefs so new shots don't overwrite earlier files.
        imageName = PlayerPrefs.GetInt("ImageName");
    }

    // Update is called once per frame
    void Update ()
    {
	    
        if (Input.GetKeyDown(KeyCode.F))
        {
            imageName++;
        	PlayerPrefs.SetInt("ImageName", imageName);
            print("meknvlkefnvldknv");
            // The second argument multiplies the resolution, so 2 saves at twice the screen size.
            Application.CaptureScreenshot("Image" + imageName + ".png",resolutionX);
        
        }
    
    }


    void OnMouseDown()
    {
        

    }
}
