/*
 * Click steps a counter through 1, 2 and 3: at 1 k's renderer gets tex[0], at 2 it gets tex[1],
 * and at 3 the counter resets to 0 with no change, so the fourth click applies tex[0] again.
 */
using UnityEngine;

public class KanakScript : MonoBehaviour {

    public GameObject k;
    public Material[] tex;
    int counter = 0;

    public void Click()
    {
        print(counter);
        counter++;

       if(counter==1)
       {
          k.GetComponent<Renderer>().sharedMaterial = tex[0];
       }

       if (counter == 2)
       {
           k.GetComponent<Renderer>().sharedMaterial = tex[1];
       }

      else if(counter==3)
       {
           counter = 0;
       }
    }

	void Start () {
		
	}
}
