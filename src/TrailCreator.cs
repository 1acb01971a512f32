/*
 * Spawns a trail prefab at this object's pose and parents it so it follows, then later unparents
 * it to leave it behind; the static isWorking flag tracks whether a trail is attached.
 */
using UnityEngine;

public class TrailCreator : MonoBehaviour {

	public Transform TrailPrefab;
	private GameObject trailObject;
	public static bool isWorking;
    public GameObject smoke;

	// Use this for initialization
	void Start () {
		isWorking = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void GenerateTrail() {

		Transform newTrail = (Transform)Instantiate(TrailPrefab, this.transform.position, this.transform.rotation);
		trailObject = newTrail.gameObject;
		trailObject.transform.SetParent(this.transform);
		isWorking = true;
	}

	/// <summary>
	/// Smoke is hidden even if no trail exists, and the null check covers calls made before
	/// GenerateTrail.
	/// </summary>
	public void DetachTrail() {
        smoke.SetActive(false);
		if( trailObject != null)
			trailObject.transform.parent = null;
		isWorking = false;

	}
}
