/*
 * Keeps one randomly chosen hurdle prefab at this spawner's position. When its HurdleManager
 * reports an Engine contact, it waits respawntime seconds, destroys the hurdle and spawns another
 * random one.
 */
using UnityEngine;
using System.Collections;

public class SpawnManager : MonoBehaviour {
	
	public Transform[] spawnObjects;
	public GameObject currentObject ; // getting gameobject
	public bool isCrossed;
	public float respawntime;
		// Use this for initialization
	void Start () {
		    currentObject = (GameObject)Instantiate(spawnObjects[Random.Range(0,spawnObjects.Length)].gameObject,transform.position,transform.rotation);
		}
		// Update is called once per frame
	void Update () {
		if (!GameConstants.isGameOver && !GameConstants.isGamepaused) {
				if(!currentObject)return;
				if(currentObject.GetComponent<HurdleManager>().isTrigger && !isCrossed)
				{
					
					// isCrossed stops Update from starting a second coroutine during the delay,
					// because isTrigger stays true until the object is destroyed.
					isCrossed=true;
					StartCoroutine(Instanatiatedelay());
				}
			}
		}
		IEnumerator Instanatiatedelay()
		{
			yield return new WaitForSeconds(respawntime);
			Destroy (currentObject);
			currentObject = (GameObject)Instantiate(spawnObjects[Random.Range(0,spawnObjects.Length)].gameObject,transform.position,transform.rotation);
			isCrossed=false;
			
			
		}
	}
