/*
 * While a collider tagged Hal is inside this trigger, the static HalaGula flag is true and that
 * object's first child is shown; both revert on exit.
 */
using UnityEngine;

public class waterscript : MonoBehaviour {
	public static bool HalaGula=false;
	void OnTriggerEnter(Collider other)
	{
		if (other.GetComponent<Collider>().tag.Equals ("Hal")) {
			HalaGula=true;
			other.gameObject.transform.GetChild(0).gameObject.SetActive(true);
		}
	}
	void OnTriggerExit(Collider other)
	{
		if (other.GetComponent<Collider>().tag.Equals ("Hal")) {
			HalaGula=false;
			other.gameObject.transform.GetChild(0).gameObject.SetActive(false);
		}
	}
}
