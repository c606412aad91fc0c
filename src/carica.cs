using UnityEngine;

//menu principale: scelta della macchina e della pista, orario, nebbia, garage, classifica, gara

public class carica : MonoBehaviour {
	
	/// <summary>
	/// True while the garage is open; the garage scripts of the cars read it.
	/// </summary>
	public bool garage;
	
	public GameObject[] macchine;					//le cinque macchine, per indice "macchina"
	
	public GUISkin skin;							//skin del menu
	
	private string[] orari = {"morning", "day", "sunset", "night"};
	private string[] nebbie = {"low", "medium", "high"};
	
	// primo metodo chiamato all'inizio
	void Start () {
		
		//solo la macchina salvata e' attiva
		scegli(PlayerPrefs.GetInt("macchina", 0));
		
	}
	
	/// <summary>
	/// Saves the car and leaves only it active, so the cars' OnEnable and OnDisable slide their
	/// garage panels.
	/// </summary>
	void scegli (int numero){
		
		PlayerPrefs.SetInt("macchina", numero);
		
		for(int i = 0; i < macchine.Length; i++){
			macchine[i].SetActive(i == numero);
		}
		
	}
	
	void OnGUI (){
		
		GUIStyle	buttonStyle 		= skin.GetStyle("Button");
		GUIStyle	labelStyle 			= skin.GetStyle("label");
		
		//grandezza riferita allo schermo
		buttonStyle.fontSize		=	Screen.width/50;
		labelStyle.fontSize			=	Screen.width/40;
		
		// The garage and car buttons stand at the right, clear of the garage panels' buttons.
		if(GUI.Button(new Rect(Screen.width*.8f, Screen.height*.3f, Screen.width*.15f, Screen.height*.1f), garage ? "back" : "garage", buttonStyle)){
			click();
			garage = !garage;
		}
		
		//macchina precedente e successiva
		if(GUI.Button(new Rect(Screen.width*.8f, Screen.height*.45f, Screen.width*.07f, Screen.height*.1f), "<", buttonStyle)){
			click();
			scegli(Mathf.Max(0, PlayerPrefs.GetInt("macchina") - 1));
		}
		if(GUI.Button(new Rect(Screen.width*.88f, Screen.height*.45f, Screen.width*.07f, Screen.height*.1f), ">", buttonStyle)){
			click();
			scegli(Mathf.Min(macchine.Length - 1, PlayerPrefs.GetInt("macchina") + 1));
		}
		
		//nel garage il menu lascia il posto ai pannelli delle macchine
		if(garage){
			return;
		}
		
		GUI.Label(new Rect(Screen.width*.05f, Screen.height*.05f, Screen.width*.3f, Screen.height*.1f), "$ " + PlayerPrefs.GetInt("soldi"), labelStyle);
		
		//pista
		if(GUI.Button(new Rect(Screen.width*.3f, Screen.height*.6f, Screen.width*.07f, Screen.height*.1f), "<", buttonStyle)){
			click();
			PlayerPrefs.SetInt("mappa", Mathf.Max(0, PlayerPrefs.GetInt("mappa") - 1));
		}
		GUI.Label(new Rect(Screen.width*.4f, Screen.height*.6f, Screen.width*.2f, Screen.height*.1f), "track " + (PlayerPrefs.GetInt("mappa") + 1), labelStyle);
		if(GUI.Button(new Rect(Screen.width*.6f, Screen.height*.6f, Screen.width*.07f, Screen.height*.1f), ">", buttonStyle)){
			click();
			PlayerPrefs.SetInt("mappa", Mathf.Min(9, PlayerPrefs.GetInt("mappa") + 1));
		}
		
		//orario e nebbia, a giro
		if(GUI.Button(new Rect(Screen.width*.3f, Screen.height*.72f, Screen.width*.18f, Screen.height*.1f), "time: " + orari[PlayerPrefs.GetInt("orario", 1)], buttonStyle)){
			click();
			PlayerPrefs.SetInt("orario", (PlayerPrefs.GetInt("orario", 1) + 1) % orari.Length);
		}
		if(GUI.Button(new Rect(Screen.width*.5f, Screen.height*.72f, Screen.width*.18f, Screen.height*.1f), "fog: " + nebbie[PlayerPrefs.GetInt("nebbia", 1)], buttonStyle)){
			click();
			PlayerPrefs.SetInt("nebbia", (PlayerPrefs.GetInt("nebbia", 1) + 1) % nebbie.Length);
		}
		
		//accesso alla classifica
		if(GUI.Button(new Rect(Screen.width*.05f, Screen.height*.85f, Screen.width*.15f, Screen.height*.1f), "sign in", buttonStyle)){
			click();
			Social.localUser.Authenticate((bool success) => {
				if(success){PlayerPrefs.SetInt("loggato", 1);}
			});
		}
		
		// Races only with a car already owned.
		if(GUI.Button(new Rect(Screen.width*.4f, Screen.height*.85f, Screen.width*.2f, Screen.height*.1f), "race", buttonStyle)){
			click();
			if(PlayerPrefs.GetInt("macchina") <= PlayerPrefs.GetInt("macchina_sbloccato")){
				Application.LoadLevel(1);
			}
		}
		
		//esci
		if(GUI.Button(new Rect(Screen.width*.8f, Screen.height*.85f, Screen.width*.15f, Screen.height*.1f), "quit", buttonStyle)){
			click();
			Application.LoadLevel("quitscreen");
		}
		
	}
	
	/// <summary>
	/// Plays the click sound on "Plane", as the garage scripts do.
	/// </summary>
	void click(){
		
		GameObject.Find("Plane").GetComponent<AudioSource>().Play();
		
	}
	
}
