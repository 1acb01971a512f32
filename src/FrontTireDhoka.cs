using UnityEngine;

public class FrontTireDhoka : MonoBehaviour {

	public WheelCollider myWheel;
	void Start () {
	
	}

	void Update () {
		
		// rpm/60*360 converts revolutions per minute to degrees per second. For example, 60 rpm
		// gives 360, turned over a second's frames by deltaTime.
		transform.Rotate(new Vector3(myWheel.rpm/60*360,0,0) * Time.deltaTime);
	}
}
