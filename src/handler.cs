/*
 * Drains the fuel image's fill by FuelFactor per second while the objective dialog is hidden, and
 * calls game over once the fill is empty, unless the completion screen is showing.
 */
using UnityEngine;
using UnityEngine.UI;
public class handler: MonoBehaviour
{
    public Image fill;
    public float FuelFactor;

    // Update is called once per frame
    void Update()
    {
        if (fill.fillAmount > 0 && !FindObjectOfType<ObjectiveDialogScript>().ObjectiveDialog.activeInHierarchy)
        {
            fill.fillAmount -= Time.deltaTime* FuelFactor;
        }
        else if (fill.fillAmount <= 0 && !FindObjectOfType<GaldelorBhaiKiFarmaish>().GameComplete.activeInHierarchy)
        {
            FindObjectOfType<GaldelorBhaiKiFarmaish>().ShowGameOver();
        }


    }
}
