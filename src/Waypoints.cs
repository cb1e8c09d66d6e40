/*
 * Moves the object forward 0.85 units every unpaused frame and turns it toward the current
 * waypoint on the horizontal plane. Once within 2 units of that waypoint, counter advances,
 * wrapping from the last waypoint back to the first.
 */
using UnityEngine;

public class Waypoints : MonoBehaviour {
	
	public Transform[] waypoints;
	public Transform target;
	
	public int counter;
	private float speed;
	private NavMeshAgent nma;
	private Vector3 pos;
	void Start () {
		nma=transform.GetComponent<NavMeshAgent>();
	}  
	
	// Update is called once per frame
	void Update () { 
		if (!GameConstants.isGameOver && !GameConstants.isGamepaused) {
			if (Vector3.Distance (transform.position, waypoints [counter].position) < 2) {
				if (counter == waypoints.Length - 1) {
					counter = 0;
				} else {
					counter++;		
				}
			
			}  
			transform.position += transform.forward * 0.85f;
			transform.LookAt (new Vector3 (waypoints [counter].position.x, transform.position.y, waypoints [counter].position.z));
		}



}
}
