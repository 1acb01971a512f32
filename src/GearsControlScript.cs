/*
 * Turns one entry of GearsButtons on and tints its Image green, picked by a zero-based index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class GearsControlScript : MonoBehaviour
{

    public GameObject[] GearsButtons;

    public GameObject Neutral;
    public GameObject Reverse;

    /// <summary>
    /// gearNumber must be a valid index into GearsButtons, and that object needs an Image
    /// component.
    /// </summary>
    private void GearControl(int gearNumber)
    {
        print("Gearssss");
        GearsButtons[gearNumber].SetActive(true);
        GearsButtons[gearNumber].GetComponent<Image>().color = Color.green;

    }
}
