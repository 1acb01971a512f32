/*
 * Keeps one entry of Objects visible. Start hides all of them and shows index 0. Next and previous
 * hide the current entry, move the index with wraparound at both ends and show the new one.
 * Objects must not be empty.
 */
using UnityEngine;

public class ObjectSelection : MonoBehaviour
{

    public GameObject[] Objects;
    int selectedObject;
    // Use this for initialization
    void Start()
    {
        selectedObject = 0;
        for (int i = 0; i < Objects.Length; i++)
        {
            Objects[i].SetActive(false);
        }

        SelectObject();


    }

    void SelectObject()
    {
        Objects[selectedObject].SetActive(true);
    }

    public void SelectNextObject()
    {
        Objects[selectedObject].SetActive(false);
        selectedObject++;

        // With 3 objects, next from index 2 gives 3, which wraps to 0; previous from 0 gives -1,
        // which wraps to 2.
        if (selectedObject == Objects.Length)
        {
            selectedObject = 0;
        }
        SelectObject();

    }

    public void SelectPreviousObject()
    {
        Objects[selectedObject].SetActive(false);
        selectedObject--;

        if (selectedObject == -1)
        {
            selectedObject = Objects.Length - 1;
        }


        SelectObject();
    }
    // Update is called once per frame
    void Update()
    {

    }
}
