/*
 * Activates the bus chosen in the show room and ends the run when that bus tips over on its x
 * axis. Harvest button calls are passed on to the GaldelorBhaiKiFarmaish component on the active
 * bus.
 */
using UnityEngine;

public class BusSelectedScript : MonoBehaviour {
	public GameObject Loader;
	public GameObject[] BicycleList;
	public GameObject selectedBus;
	// Use this for initialization
	void Awake () {
	}
	
	void Start () {
		// "SelectedBus" is stored 1-based, so a saved 1 activates BicycleList[0]; bus 1 when none is saved.
		Loader=BicycleList[PlayerPrefs.GetInt ("SelectedBus",1)-1];
		Loader.SetActive(true);
		selectedBus=Loader;
		
		}
	
	// Update is called once per frame
	void Update () {
		// localEulerAngles reports x in 0 to 360, so a tilt of -90 reads as 270; both bands, the
		// one around 90 and the one around 270, count as tipped over.
		if(selectedBus.transform.localEulerAngles.x>80)
		{
		if(selectedBus.transform.localEulerAngles.x<95  && FindObjectOfType<GaldelorBhaiKiFarmaish>().Gameover.activeInHierarchy==false)
        {
			print("Gameover");
			FindObjectOfType<GaldelorBhaiKiFarmaish>().ShowGameOver();
		}
		}
		
		if(selectedBus.transform.localEulerAngles.x>260)
		{
			if(selectedBus.transform.localEulerAngles.x<280 && FindObjectOfType<GaldelorBhaiKiFarmaish>().Gameover.activeInHierarchy==false)
			{
				print("Gameover");
				FindObjectOfType<GaldelorBhaiKiFarmaish>().ShowGameOver();
			}
		}
		
	}
	
	public  void setharvestValuetrue()
	{
		selectedBus.GetComponent<GaldelorBhaiKiFarmaish> ().setharvestValuetrue ();
	}
	
	public  void setharvestValuefalse()
	{
		selectedBus.GetComponent<GaldelorBhaiKiFarmaish> ().setharvestValuefalse ();
	}
}
