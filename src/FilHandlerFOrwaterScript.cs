/*
 * Fills a progress bar while the static waterscript.HalaGula flag is set and shows game complete
 * after the bar is full.
 */
using UnityEngine;
using UnityEngine.UI;

public class FilHandlerFOrwaterScript : MonoBehaviour {
    public Image progressbar;
    public float progressRatio;
	bool completeQueued;
	
	void Update () {
		if(progressbar.fillAmount<1 && waterscript.HalaGula)
			{
				
				// The bar fills in progressRatio seconds of active flag; with progressRatio 10,
				// each second adds 0.1.
				progressbar.fillAmount += (Time.deltaTime/progressRatio);
				print ("progress bar filled");
			}
			
		if(progressbar.fillAmount>= 1 && !completeQueued){
			// Completion shows 5 seconds after the bar becomes full, queued once.
			completeQueued = true;
			Invoke ("showGameComplete", 5);
		}
	}
	
	private void showGameComplete(){
		FindObjectOfType<GaldelorBhaiKiFarmaish>().ShowGameComplete();
	}
}
