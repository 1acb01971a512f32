using UnityEngine;

public class GamePlaySceneBackHandler: MonoBehaviour {

	public GameObject pauseMenu;
	public string SelectionSceneName = "LevelSelection";
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// On Android, Unity maps the back button to Escape, so back opens the pause menu.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			print("pause show ho ja");
			pauseMenu.GetComponent<PauseMenuScript>().pausebuttonclicked();
		}
	}
}
