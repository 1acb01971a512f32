/*
 * Counts wheat as the BoxColliders under this object, treating each disabled one as harvested, and
 * shows harvested / total; once none stay enabled it flags completion and shows the completion
 * screen five seconds later.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class checkchildren : MonoBehaviour
{
    public GameObject GrassParticle1;
    public Text WheatText;


    private int TotalWheat;
    private int noOfWheat;
    private bool completeQueued;
    // Use this for initialization
    void Start()
    {
        BoxCollider[] childrenn = gameObject.GetComponentsInChildren<BoxCollider>();
        // The total is fixed here; each frame the harvested count is this minus the enabled
        // colliders, so 20 total with 5 enabled shows 15 / 20.
        TotalWheat = childrenn.Length;
        noOfWheat = 0;
        GrassParticle1.GetComponent<ParticleSystem>().enableEmission = false;
    }
    public void EnableGrassPartice(bool flag)
    {
        GrassParticle1.GetComponent<ParticleSystem>().enableEmission = flag;
        // Stopping the pending timer makes repeated calls keep emission on until one second after
        // the latest call.
        StopAllCoroutines();
        StartCoroutine(DisableGrassParticle());
    }
    IEnumerator DisableGrassParticle()
    {
        yield return new WaitForSeconds(1f);
        GrassParticle1.GetComponent<ParticleSystem>().enableEmission = false;
    }

    // Update is called once per frame
    void Update()
    {

        // get array and visible ones
       var childrenn = gameObject.GetComponentsInChildren<BoxCollider>();
        var visCount = 0;
        foreach (var child in childrenn)
        {
            if (child.enabled)
            {
                visCount++;
            }
        }
        noOfWheat = TotalWheat - visCount;
        WheatText.text = noOfWheat.ToString() + " / " + TotalWheat.ToString();
        if (visCount==0 && !completeQueued)
        {
            // The flag stops Invoke from being queued again on every later frame.
            completeQueued = true;
            Invoke("showGameComplete", 5f);
            FindObjectOfType<CameraButtonScript>().isGameComplete = true;

        }
    }

    void showGameComplete()
    {
        FindObjectOfType<GaldelorBhaiKiFarmaish>().ShowGameComplete();
    }
}
