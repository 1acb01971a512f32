using UnityEngine;
using UnityEngine.UI;

public class InputFieldTestScript : MonoBehaviour {

    public InputField inputfromuser;
    public GameObject Ok;
	// Use this for initialization
	void Start () {
        // Restores normal time in case a previous scene left the game paused.
        Time.timeScale = 1f;
	}
	
    /// <summary>
    /// Copies the typed text onto the first child's Text of the Ok object; empty input gives an
    /// empty label.
    /// </summary>
    public void OkButtonClicked()
    {
        Ok.transform.GetChild(0).GetComponent<Text>().text = inputfromuser.text;
        
       
    }

	// Update is called once per frame
	void Update ()
    {
		
	}
}
