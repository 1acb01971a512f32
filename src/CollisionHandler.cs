/*
 * Counts wheat the vehicle picks up: each trigger with a "Gandum"-tagged object hides it, raises
 * the count shown as "n /total", and when the count reaches totalwheeat queues the completion
 * screens 5 seconds later.
 */
using UnityEngine;
using UnityEngine.UI;

public class CollisionHandler : MonoBehaviour {
    public Text WheatText;

    private int TotalWheat;
    private int noOfWheat;
    private int count;
    public int totalwheeat;
    void OnTriggerEnter(Collider other)
    {

        if(other.gameObject.tag.Equals("Gandum")){
            print(other.gameObject.name);
            other.gameObject.SetActive(false);
            Invoke("ResetGrassParticle",1);
            noOfWheat++;
            WheatText.text = noOfWheat+" /"+totalwheeat;
            // Equality holds on one pickup only, so completion is queued once.
            if(noOfWheat==totalwheeat)
			{
				Invoke("showGameComplete",5);
			}
        }
    }
	
	private void showGameComplete(){
		FindObjectOfType<PauseMenuScript>().HideControls();
		FindObjectOfType<GaldelorBhaiKiFarmaish>().ShowGameComplete();
	}

    private void ResetGrassParticle()
    {
    }
}
