using UnityEngine;

public class OnHurdleHit : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// Any collision on this object ends the game.
    /// </summary>
    void OnCollisionEnter(Collision other)
    {
        FindObjectOfType<GaldelorBhaiKiFarmaish>().ShowGameOver();
    }
}
