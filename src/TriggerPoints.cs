/*
 * Extends UiManager with the player's collisions: a coin is destroyed, plays a sound and adds to
 * the count, and hitting Barracks ends the game. The score _totalsession grows by one per unpaused
 * frame, so it counts frames survived.
 */
using UnityEngine;

public class TriggerPoints : UiManager {

	AudioSource _audiosource;
	// Use this for initialization
	protected override void Start () {
		base.Start ();
		_audiosource=gameObject.AddComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
		if (!GameConstants.isGameOver && !GameConstants.isGamepaused) {
			_totalsession++;	
		}
	}
	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Coins" &&!GameConstants.isGamepaused && !GameConstants.isGameOver) {
			Destroy(col.gameObject);
			Coin_grab_sound();
			Calculate_stars();
		}
		if (col.gameObject.tag=="Barracks" && !GameConstants.isGamepaused && ! GameConstants.isGameOver)
				{ 
						GameConstants.isGameOver=true;
						_audiosource.PlayOneShot(_blastsound);
				    	Show_score_ongameEnd();
				}
	}

}
