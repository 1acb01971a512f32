using UnityEngine;

public class RotatePivot : MonoBehaviour {




	public Transform myTransform;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		// Copies only the target's Y rotation and zeroes X and Z.
		transform.localEulerAngles = new Vector3(0,myTransform.localEulerAngles.y,0);
	
	}
}
