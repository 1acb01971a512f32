using UnityEngine;

public class GaldelorBhaiKiFarmaish : MonoBehaviour {
	public GameObject Gameover;
	public GameObject GameComplete;
	private bool harvest;

	public void ShowGameOver () {
		Gameover.SetActive (true);
	}

	/// <summary>
	/// Also unlocks the next level for the level selection. "CurrentLeve1" is zero-based, so the level
	/// after it is CurrentLeve1 + 2; the game has ten levels, and a replayed level locks nothing.
	/// </summary>
	public void ShowGameComplete () {
		GameComplete.SetActive (true);
		int nextLevel = PlayerPrefs.GetInt ("CurrentLeve1") + 2;
		if (nextLevel > 10)
			nextLevel = 10;
		if (nextLevel > PlayerPrefs.GetInt ("totalLevels", 1))
			PlayerPrefs.SetInt ("totalLevels", nextLevel);
	}

	public void setharvestValuetrue () {
		harvest = true;
	}

	public void setharvestValuefalse () {
		harvest = false;
	}

	/// <summary>
	/// While the harvest button is held, a wheat stalk that enters is cut: its collider is disabled,
	/// which checkchildren counts as cleared, and the field's grass particles burst.
	/// </summary>
	void OnTriggerEnter (Collider other) {
		if (harvest && other.tag.Equals ("Gandum")) {
			other.enabled = false;
			FindObjectOfType<checkchildren> ().EnableGrassPartice (true);
		}
	}
}
