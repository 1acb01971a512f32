/*
 * OK on the objective dialog starts play: it sets isGameStarted, hides the dialog and turns on the
 * controls and the map camera.
 */
using UnityEngine;

public class ObjectiveDialogScript : MonoBehaviour
{
    public GameObject ObjectiveDialog;
    public GameObject Controls;
    public GameObject MApCam;
    public bool isGameStarted;


    // Use this for initialization
    void Start()
    {
        isGameStarted = false;
    }


    public void OkButtonClicked()
    {

        isGameStarted = true;
        ObjectiveDialog.SetActive(false);
        Controls.SetActive(true);
        MApCam.SetActive(true);
    }
}
