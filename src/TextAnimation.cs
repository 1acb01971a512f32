using UnityEngine;
using System.Collections;
using UnityEngine.UI ;
public class TextAnimation : MonoBehaviour {
	public string objectiveText ; 
	private string shownText ;
	// Use this for initialization
	void Start () {
		StartCoroutine(  TextAnim());
	}
	IEnumerator TextAnim()
	{
		for(int i = 0; i < objectiveText.Length; i++) 
		{
			// Adds one character every 0.1 s, so a 20-character objective takes about two seconds.
			shownText += objectiveText[i];
			GetComponent<Text>().text = shownText;
			yield return new  WaitForSeconds(0.1f);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
