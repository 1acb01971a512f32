/*
 * Turns six water particle objects on while a SprayTag collider is inside this trigger and off
 * when it leaves; the static destination flag mirrors this, and fillhandler reads it to allow its
 * progress bar to fill.
 */
using UnityEngine;

public class waterparticlescript : MonoBehaviour
{
	public static bool destination=false;
	public GameObject waterparticle1;
	public GameObject waterparticle2;
	public GameObject waterparticle3;

	public GameObject waterparticle4;
	public GameObject waterparticle5;
	public GameObject waterparticle6;

	void OnTriggerEnter(Collider other)
	{
		Debug.Log("Colider Name"+other.gameObject.name);

		if (other.GetComponent<Collider>().tag.Equals ("SprayTag")) {			
			destination = true;
			waterparticle1.SetActive (true);
			waterparticle2.SetActive (true);
			waterparticle3.SetActive (true);
			waterparticle4.SetActive (true);
			waterparticle5.SetActive (true);
			waterparticle6.SetActive (true);
		}

	}
	/// <summary>
	/// Any one SprayTag collider leaving clears the flag, even if another tagged collider is still
	/// inside.
	/// </summary>
	void OnTriggerExit(Collider other)
	{
		if (other.GetComponent<Collider>().tag.Equals ("SprayTag")) {			
			destination = false;
			waterparticle1.SetActive (false);
			waterparticle2.SetActive (false);
			waterparticle3.SetActive (false);
			waterparticle4.SetActive (false);
			waterparticle5.SetActive (false);
			waterparticle6.SetActive (false);
		}
	}
}
