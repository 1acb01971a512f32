using UnityEngine;
using UnityEngine.UI;

public class fillhandler: MonoBehaviour
{
    public Image progressbar;

    public float progressRatio;

    private GaldelorBhaiKiFarmaish player;
    private bool completeQueued;
    // Use this for initialization
    void Start () {
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<GaldelorBhaiKiFarmaish>();

    }
	
	// Update is called once per frame
	void Update () {
        // Progress is made only above speed 8, so a slow or stopped car adds nothing.
        if(player.GetComponent<RCC_CarControllerV3>().speed > 8) // car is moving
        {
            // Progress fills only while the static spray flag is set. progressRatio is the seconds
            // needed to fill an empty bar.
            if (progressbar.fillAmount < 1 && waterparticlescript.destination) // if not fully filed and destination is reached...
            {
                progressbar.fillAmount += Time.deltaTime / progressRatio;
                print("progress bar filled");
            }
            if (progressbar.fillAmount >= 1 && !completeQueued)
            {
                completeQueued = true;
                Invoke("showGameComplete", 5f);

            }
        }
    }
    void showGameComplete()
    {
        FindObjectOfType<GaldelorBhaiKiFarmaish>().ShowGameComplete();

    }
}
