/*
 * Counts "Audience"-tagged objects reaching this trigger and destroys each; after three, Update
 * shows the game-complete screen once, with messageSent stopping repeats.
 */
using UnityEngine;

public class EndAudiencePositionFinal : MonoBehaviour {

	private int PassengerCount;
	private bool messageSent;
    public GameObject passenger1;
    public GameObject passenger2;
    public GameObject passenger3;

	// Use this for initialization
	void Start () {
		Time.timeScale=1;
		PassengerCount=0;
		messageSent=false;
	}
	
	

    /// <summary>
    /// Activates the three assigned passenger objects; it does not reset PassengerCount.
    /// </summary>
    public void EnablePassenger()
    {
        passenger1.SetActive(true);
        passenger2.SetActive(true);
        passenger3.SetActive(true);
    }
	// Update is called once per frame
	void Update () {
		if(PassengerCount==3 && !messageSent)
		{
			messageSent=true;
			FindObjectOfType<GaldelorBhaiKiFarmaish>().ShowGameComplete();
		}
	}
	
	void OnTriggerEnter( Collider other)
	{
		if(other.GetComponent<Collider>().tag.Equals("Audience")){
			PassengerCount++;

		    Destroy(other.gameObject);
		}
	}

}
