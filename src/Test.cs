using UnityEngine;

public class Test : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void PlaySound()
	{
		// Finds the object named breaksound on every call and plays its AudioSource.
		GameObject.Find ("breaksound").GetComponent <AudioSource>().Play ();
	}
}
