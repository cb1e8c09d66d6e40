/*
 * Draws red editor gizmo lines linking child transforms in hierarchy order, skipping any transform
 * with this object's name.
 */
using UnityEngine;

public class PathShow : MonoBehaviour {

	public Transform[] Nodes; 
	void OnDrawGizmos()
	{
		Nodes = transform.GetComponentsInChildren<Transform> ();
		Transform[] Waypoints = System.Array.FindAll (Nodes, child => child.name != name);

		Gizmos.color = Color.red;
		
		for (int i=0; i<Waypoints.Length - 1; i++) {
			Gizmos.DrawLine (Waypoints [i].position, Waypoints [i + 1].position);

		}
	}	
	}
