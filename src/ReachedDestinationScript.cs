/*
 * A stop trigger that parks the bus once it stays inside long enough. When a collider tagged
 * Player enters, the object two parents above it becomes the bus and a progress bar appears. Each
 * frame inside, the bar's x scale grows by 0.4 per second; leaving hides the bar and resets it to
 * 0. At 0.97 the bus is snapped onto the stop and frozen, the view switches to the parking camera,
 * and one second later three children start walking their splines.
 */
using UnityEngine;
using UnityEngine.UI;
using SWS;
public class ReachedDestinationScript : MonoBehaviour
{
    GameObject Bus;
    public GameObject MainCamera;
    public GameObject DashBoardCamera1;
    public GameObject DashBoardCamera2;
    public GameObject DashBoardCamera3;
    public GameObject DashBoardCamera4;
    public GameObject DashBoard;

    public GameObject ParkingCamera;
    int currentBus;

    bool isInDestination;
    bool isStopBus;

    public GameObject barfill;
    public GameObject barbg;
	// Use this for initialization
	void Start () {
        isStopBus = false;
        isInDestination = false;
        currentBus = PlayerPrefs.GetInt("SelectedBus", 1);
        
    }
	
	// Update is called once per frame
	void Update () {
        if (isInDestination && !isStopBus)
        {
            // From 0 the bar reaches 0.97 after 0.97 / 0.4 ≈ 2.4 seconds of continuous stay.
            barfill.transform.localScale = new Vector3(barfill.transform.localScale.x + 0.4f * Time.deltaTime, 1, 1);
        }

        if (!isStopBus)
        {

            if (barfill.transform.localScale.x >= 0.97f && (isInDestination))
            {
                StopBusAtParking();
                // This stays true afterwards, so this stop parks the bus only once per scene load.
                isStopBus = true;
                barfill.SetActive(false);
                barbg.SetActive(false);
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {

        if (other.GetComponent<Collider>().tag.Equals("Player"))
        {
            // The Player collider must sit two levels below the bus root.
            Bus = other.transform.parent.transform.parent.gameObject;

            barbg.SetActive(true);
            barfill.SetActive(true);

            isInDestination = true;
        }


    }

    void OnTriggerExit(Collider other)
    {

        if (other.GetComponent<Collider>().tag.Equals("Player"))
        {
            barbg.SetActive(false);
            barfill.SetActive(false);

            barfill.transform.localScale = new Vector3(0, 1, 1);

            isInDestination = false;
        }


    }

    void StopBusAtParking()
    {
        ActivateParkingCamera();

        // Only x and z come from the stop; the bus keeps its own height and takes the stop's
        // rotation.
        Bus.transform.position = new Vector3(transform.position.x, Bus.transform.position.y, transform.position.z);
        Bus.transform.localEulerAngles = transform.localEulerAngles;
        Destroy(transform.Find("parking path").gameObject);

        // Kinematic stops physics from moving the bus while passengers walk; EnableCameraAgain
        // turns it back off.
        Bus.GetComponent<Rigidbody>().isKinematic = true;



       
    }

    void ActivateParkingCamera()
    {
        MainCamera.SetActive(false);

        DashBoard.SetActive(false);
        DashBoardCamera1.SetActive(false);
        DashBoardCamera2.SetActive(false);
        DashBoardCamera3.SetActive(false);
        DashBoardCamera4.SetActive(false);
        ParkingCamera.SetActive(true);
        
        FindObjectOfType<EndAudiencePositionFinal>().EnablePassenger();

        // Fires after one second of scaled time, when the destroyed parking path child is already
        // gone, so the GetChild indices count only the remaining children.
        Invoke("MoveCharacterstoDoor",1);

        
    }

    void MoveCharacterstoDoor()
    {
        GameObject.Find("doorOpen").GetComponent<Image>().enabled = false;
        // The first three children must each carry a splineMove and an Animator with a "walk"
        // bool.
        transform.GetChild(0).GetComponent<splineMove>().enabled = true;
        transform.GetChild(0).GetComponent<Animator>().SetBool("walk", true);
        transform.GetChild(1).GetComponent<splineMove>().enabled = true;
        transform.GetChild(1).GetComponent<Animator>().SetBool("walk", true);
        transform.GetChild(2).GetComponent<splineMove>().enabled = true;
        transform.GetChild(2).GetComponent<Animator>().SetBool("walk", true);
    }

    public void EnableCameraAgain()
    {
        Bus.GetComponent<Rigidbody>().isKinematic = false;
        ParkingCamera.SetActive(false);
        MainCamera.SetActive(true);
        // Untagging marks this stop as used. The trigger checks the bus's tag, not this one.
        transform.tag = "Untagged";

    }
}
