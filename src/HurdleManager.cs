/*
 * Sets isTrigger when an Engine-tagged collider enters; SpawnManager polls it to schedule a
 * respawn.
 */
using UnityEngine;

public class HurdleManager : MonoBehaviour {

	public bool isTrigger;
	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Engine")
			isTrigger = true;
		
	}
}
