/*
 * Tracks whether this object is inside a trigger tagged "Hal". Entering one sets the shared flag
 * and starts a trail on every TrailCreator in the scene, and leaving it clears the flag and
 * detaches those trails. The tag checked belongs to the other collider, not to this object.
 */
using UnityEngine;

public class HalScript : MonoBehaviour
{
    /// <summary>
    /// Static, so all instances share one value and it survives scene reloads;
    /// PauseMenuScript.Restart sets it back to false.
    /// </summary>
    public static bool HalaGula = false;

    void OnTriggerEnter(Collider other)
    {

        if (other.GetComponent<Collider>().tag.Equals("Hal"))
        {
            HalaGula = true;
            ActiveTrailRenderer();

        }


    }

    void OnTriggerExit(Collider other)
    {

        if (other.GetComponent<Collider>().tag.Equals("Hal"))
        {
            HalaGula = false;
            DeActiveTrailRenderer();

        }


    }

    void ActiveTrailRenderer()
    {
        var trailScripts = FindObjectsOfType<TrailCreator>();

        foreach (TrailCreator trail in trailScripts)
        {
            trail.GenerateTrail();
        }
    }

    void DeActiveTrailRenderer()
    {
        var trailScripts = FindObjectsOfType<TrailCreator>();

        foreach (TrailCreator trail in trailScripts)
        {
            trail.DetachTrail();
        }
    }

}
