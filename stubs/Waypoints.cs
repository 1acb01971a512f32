// Stand-in for the Simple Waypoint System asset (SWS.splineMove). Switching it on starts a passenger
// walking its path; the walk itself is the host's part, which delivers the arrival as a trigger.
using UnityEngine;

namespace SWS
{
	public class splineMove : MonoBehaviour
	{
	}
}
