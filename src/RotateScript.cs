using UnityEngine;

public class RotateScript : MonoBehaviour {




public int speed;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
		// Speed is in degrees per second about the local Y axis.
		transform.Rotate(new Vector3(0,speed,0) * Time.deltaTime);
	
	}
}
