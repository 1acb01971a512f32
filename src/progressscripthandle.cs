using UnityEngine;

public class progressscripthandle: MonoBehaviour
{
    public GameObject progresbar;

    // Start is called when the script instance is being loaded.
    void Start()
    {
        // Turns on the progress bar's fillhandler when this object starts.
        progresbar.GetComponent<fillhandler>().enabled = true;
    }

    // Update is called once per frame
    void Update() { }
}
