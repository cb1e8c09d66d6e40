/*
 * Each frame, eases the object's local x toward one lane: -1.25 for Left or 1.5 for right.
 * Switch_lane, called by LineManager on swipes, only changes which lane is the target.
 */
using UnityEngine;

public class Lineswitcher : MonoBehaviour {
	public enum Swipeposition{Left,right};

	private Swipeposition swipeposition;
	// Use this for initialization
	void Start () {
	
		swipeposition=Swipeposition.Left;
	}
	
	// Update is called once per frame
	void Update () {
		if (swipeposition == Swipeposition.Left) {
			// Each frame closes 20% of the remaining gap, so the ease depends on frame rate: from
			// x=1.5, one frame gives 1.5+(-2.75*0.2)=0.95.
			transform.localPosition = Vector3.Lerp (transform.localPosition, new Vector3 (-1.25f, transform.localPosition.y, transform.localPosition.z), .2f);
		}
		if (swipeposition == Swipeposition.right) {
			transform.localPosition = Vector3.Lerp (transform.localPosition, new Vector3 (1.5f, transform.localPosition.y, transform.localPosition.z), .2f);		
	
		}
	}

	public void Switch_lane(Swipeposition position)
	{
		swipeposition = position;
	}
}
