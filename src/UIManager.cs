/*
 * Handles the in-game pause, resume, menu and restart buttons and shows the final score, keeping
 * the GameConstants flags in step. Start clears both flags because they are static and would
 * otherwise carry over from the previous scene.
 */
using UnityEngine;
using UnityEngine.UI;
public class UiManager : MonoBehaviour {
	public GameObject PauseDialog;
	public GameObject GameOverDialog;
	public AudioClip coingrab,_blastsound;
	public Text _bestscore,_totalcoins,_score;
	public int totalstars,_totalsession;
	// Use this for initialization
	protected virtual void Start () {
			GameConstants.isGamepaused=false;
			GameConstants.isGameOver=false;
		
		}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void Coin_grab_sound()
	{
		GetComponent<AudioSource>().PlayOneShot(coingrab);
	}
	public void Calculate_stars()
	{
		totalstars++;
	}
	public void Show_pause_dialog()
	{
		PauseDialog.SetActive(true);
		GameConstants.isGamepaused=true;
	}
	public void Click_resume_button()
	{
		GameConstants.isGamepaused=false;
		PauseDialog.SetActive(false);
	}
	public void Click_menu_button()
	{
		GameConstants.isGamepaused=false;
		Application.LoadLevel(0);
	}
	public void Click_restart_button()
	{
		Application.LoadLevel(Application.loadedLevel);
	}
	public void Show_score_ongameEnd()
	{
		if (Application.platform == RuntimePlatform.Android) {
			AdmobAd.Instance ().LoadInterstitialAd (false);		
		}
		GameOverDialog.SetActive (true);
		_score.text=_totalsession.ToString();
		// A stored best of 0, which is also what a missing key returns, is overwritten with this
		// run. Otherwise only a higher run replaces it: best 300 with a run of 250 keeps 300.
		if(PlayerPrefs.GetInt("Best_Score")==0)
		{
			PlayerPrefs.SetInt("Best_Score",_totalsession);
		}
		if(PlayerPrefs.GetInt("Best_Score")<_totalsession)
		{
			PlayerPrefs.SetInt("Best_Score",_totalsession);
		}
		_bestscore.text=PlayerPrefs.GetInt ("Best_Score").ToString ();
		_totalcoins.text = totalstars.ToString ();
	}

}
