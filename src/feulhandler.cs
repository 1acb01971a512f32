using UnityEngine;

public class feulHandler : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{
	
	}
	
	// Update is called once per frame
	void Update()
	{
        // Height shrinks by about 0.01 per second and stops once it falls below 0.07.
        if (this.gameObject.transform.localScale.y >= 0.07)
        {
            this.gameObject.transform.localScale = new Vector3(1, this.gameObject.transform.localScale.y - Time.deltaTime / 100, 1);
        }
    }
}
