/*
 * Follows the same bar-and-park flow, but the bus and the most recently entered parking area are
 * static, so every instance shares them. Parking also needs that area to be set. It switches to
 * the parking camera, untags the area and shows the doorOpen image. MoveCharacterstoDoor, called
 * separately, hides that image and starts the area's three children walking. EnableCameraAgain
 * restores physics and the main camera, resets the bar and flags, and destroys the area.
 */
using UnityEngine;
using UnityEngine.UI;
using SWS;
public class ReachedParkingScript : MonoBehaviour
{
    /// <summary>
    /// Static, so entering any instance's trigger overwrites the bus that all instances use.
    /// </summary>
    public static GameObject Bus;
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
    /// <summary>
    /// Static and set in OnTriggerEnter, so it holds the area most recently entered on any
    /// instance.
    /// </summary>
    static GameObject ParkingArea;
    // Use this for initialization
    void Start()
    {
        isStopBus = false;
        isInDestination = false;
        currentBus = PlayerPrefs.GetInt("SelectedBus", 1);

    }

    // Update is called once per frame
    void Update()
    {
        if (isInDestination && !isStopBus)
        {
            barfill.transform.localScale = new Vector3(barfill.transform.localScale.x + 0.4f * Time.deltaTime, 1, 1);
        }

        if (!isStopBus)
        {

            // After EnableCameraAgain destroys the area, Unity's overloaded == makes ParkingArea
            // compare equal to null, so no instance parks until a trigger is entered again.
            if (barfill.transform.localScale.x >= 0.97f && isInDestination && ParkingArea != null)
            {

                StopBusAtParking();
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
            Bus = other.transform.parent.transform.parent.gameObject;

            barbg.SetActive(true);
            barfill.SetActive(true);
            ParkingArea = transform.gameObject;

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
        if (ParkingArea != null)
        {
            ActivateParkingCamera();
        }

        Bus.transform.position = new Vector3(transform.position.x, Bus.transform.position.y, transform.position.z);
        Bus.transform.localEulerAngles = transform.localEulerAngles;
        // A child named "parking path" must exist; otherwise Find returns null and reading
        // gameObject throws.
        Destroy(transform.Find("parking path").gameObject);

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
        ParkingArea.transform.tag = "Untagged";
        GameObject.Find("doorOpen").GetComponent<Image>().enabled = true;


    }

    public void MoveCharacterstoDoor()
    {
        GameObject.Find("doorOpen").GetComponent<Image>().enabled = false;
        // Uses ParkingArea's children, not this transform's; that area needs three children with
        // splineMove and an Animator carrying a "walk" bool.
        ParkingArea.transform.GetChild(0).GetComponent<splineMove>().enabled = true;
        ParkingArea.transform.GetChild(0).GetComponent<Animator>().SetBool("walk", true);
        ParkingArea.transform.GetChild(1).GetComponent<splineMove>().enabled = true;
        ParkingArea.transform.GetChild(1).GetComponent<Animator>().SetBool("walk", true);
        ParkingArea.transform.GetChild(2).GetComponent<splineMove>().enabled = true;
        ParkingArea.transform.GetChild(2).GetComponent<Animator>().SetBool("walk", true);
    }

    public void EnableCameraAgain()
    {
        Bus.GetComponent<Rigidbody>().isKinematic = false;
        ParkingCamera.SetActive(false);
        MainCamera.SetActive(true);
        // Resetting isStopBus and the bar allows a later park, which also needs a newly entered
        // area because this one is destroyed below.
        isStopBus = false;
        barfill.transform.localScale = new Vector3(0, 1, 1);

        isInDestination = false;

        Destroy( ParkingArea);

    }
}
