/*
 * Counts "Audience"-tagged objects that reach this trigger, destroying each, and once three have
 * arrived calls ReachedParkingScript.EnableCameraAgain a single time, guarded by messageSent.
 */
using UnityEngine;

public class EndAudiencePosition : MonoBehaviour {
	private int PassengerCount;
	private bool messageSent;
	// Use this for initialization
	void Start () {
		PassengerCount=0;
		messageSent=false;
	}
	
	// Update is called once per frame
	void Update () {
		if(PassengerCount==3 && !messageSent)
		{
			messageSent=true;
			FindObjectOfType<ReachedParkingScript>().EnableCameraAgain();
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
