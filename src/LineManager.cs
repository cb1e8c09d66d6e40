using UnityEngine;

public class LineManager : MonoBehaviour {

	public Lineswitcher[] lineswitch;
	private Vector2 firstpos,deltapos;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (!GameConstants.isGamepaused && !GameConstants.isGameOver) {
			if (Application.platform == RuntimePlatform.Android) {
				if (Input.touchCount > 0) {
					if (Input.GetTouch (0).phase == TouchPhase.Began) {
						firstpos = Input.GetTouch (0).position;
						deltapos = Vector2.zero;
					}
					// Only the last Moved phase counts, so the swipe direction comes from where
					// the finger was last, not where it started.
					if (Input.GetTouch (0).phase == TouchPhase.Moved) {
						deltapos = (Input.GetTouch (0).position - firstpos);
					}
					if (Input.GetTouch (0).phase == TouchPhase.Ended) {
						// A tap with no movement leaves deltapos at zero, so it counts as a left swipe.
						if (deltapos.x > 0) {
							Switch_line_right ();
						} else {
							Switch_line_left ();
						}
					}
				}
			}
		}
	}
	public void Switch_line_right()
	{
		// Every switcher gets the same lane, so all parts of the train move together.
		foreach(Lineswitcher m in lineswitch)
			m.Switch_lane(Lineswitcher.Swipeposition.right);
	}
	public void Switch_line_left()
	{
		foreach(Lineswitcher m in lineswitch)
			m.Switch_lane(Lineswitcher.Swipeposition.Left);
	}

}
