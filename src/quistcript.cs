/*
 * Restores time scale to 1 so the deltaTime timer runs, calls FB.Logout when FB.IsLoggedIn, then
 * quits after 0.8 seconds.
 */
using UnityEngine;

//gestione dell'uscita

public class quistcript : MonoBehaviour {
	
	
	private float tempo;
	private bool quit;
	
	// Use this for initialization
	void Start () {
		
		Time.timeScale = 1;
		
		if(FB.IsLoggedIn){FB.Logout();}
	
	}
	
	void Update () {
		
		tempo+=Time.deltaTime;
		
		if(tempo>=.8f && !quit){Application.Quit();}
	
	}
}
