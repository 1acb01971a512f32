/*
 * Turns the COM object about its y axis: 45 degrees per button press, and once isGameComplete is
 * set, a steady 45 degrees a second with the bus's Rigidbody made kinematic so physics stops
 * moving it.
 */
using UnityEngine;

public class CameraButtonScript : MonoBehaviour {
	public GameObject COM;
	public GameObject bus;
    public GameObject camera1;
	public GameObject DashBoardcamera1;
	public GameObject dashBoard;
	private int currentBus;
	
	public bool isGameComplete = false;

	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
		currentBus = PlayerPrefs.GetInt("SelectedBus",1);
		isGameComplete = false;
		
	}
	
	// Update is called once per frame
	void Update () {
		if(isGameComplete){
			bus.GetComponent<Rigidbody>().isKinematic = true;
			COM.transform.eulerAngles = new Vector3(COM.transform.eulerAngles.x,COM.transform.eulerAngles.y+ 45 * Time.deltaTime,COM.transform.eulerAngles.z);	
		}
	}

    public void CameraButtonClicked()
    {
       
		  // Eight presses make one full turn.
		  COM.transform.eulerAngles = new Vector3(COM.transform.eulerAngles.x,COM.transform.eulerAngles.y+ 45,COM.transform.eulerAngles.z);	
    }
}
