/*
 * Runs the in-race HUD and pause menu, applying and editing the saved PlayerPrefs settings. Start
 * looks up scene objects by name or by the "macchina" tag. It shows the control widgets and the
 * one camera matching "controlli" and "camera", applies sfx, music, shadow and quality, and picks
 * one of two music clips. OnGUI draws gear, reset, pause and camera buttons while finish.finito is
 * false, or the pause menu through the GUIArea once pausa is set. Update stops audio and freezes
 * time while paused. Each menu toggle changes the live objects and saves the next value, so Start
 * rebuilds the same state on reload.
 */
using UnityEngine;

//gestisce il menu di pausa e i pochi controlli durante il gioco

public class selezionatore : MonoBehaviour {
	
	
	
	/// <summary>
	/// Built in Start around pausamenuFunction; OnGUI calls its displayGUI only while pausa is
	/// true.
	/// </summary>
	private GUIArea	pausamenu;						//variabili menuu
	/// <summary>
	/// Light on the object named "Sun"; its shadows follow the "shadow" setting, both in Start and
	/// in the pause menu.
	/// </summary>
	private Light sun;								//variabile per le impostazioni delle ombre
	/// <summary>
	/// sx and dx are shown only in buttons mode (controlli 1); freno is shown in buttons mode and
	/// in both slide modes, hidden only for tilt.
	/// </summary>
	private GameObject sx;							//variabili per i binottnii
	private GameObject dx;
	private GameObject freno;
	
	/// <summary>
	/// Active only in tilt mode (controlli 0).
	/// </summary>
	private GameObject frenotilt;					//variabile per tilt
	
	/// <summary>
	/// slidejoy is shown for controlli 2, slidepad for 3 or any unmatched value.
	/// </summary>
	private GameObject slidepad;					//variabili per steering
	private GameObject slidejoy;
	
	
	/// <summary>
	/// Start and the camera button each activate exactly one of these four for camera values 0 to
	/// 3.
	/// </summary>
	private GameObject cameraesterna;
	private GameObject cameramuso;
	private GameObject cameradavanti;
	private GameObject camerafar;

	
	/// <summary>
	/// Read on every OnGUI pass for CurrentGear; its AudioSource is stopped while paused and
	/// restarted on continue.
	/// </summary>
	private JCar macchina;							//fisica macchin
	
	public GUISkin	skin;							//skin dei menu
	
	private Rigidbody car;

	
	/// <summary>
	/// Set by the pause button and cleared by the menu's continue button; Update and OnGUI branch
	/// on it every frame.
	/// </summary>
	public bool pausa;								//pausa
	
	
	public Texture pausabottone;					//bottoni
	public Texture play;
	public Texture gira;
	
	public Texture bottonecamera;
	
	/// <summary>
	/// While finish.finito is true OnGUI draws nothing unless paused; Target() gives the point the
	/// reset button turns the car toward.
	/// </summary>
	private JFinish	finish;							//tempo di fine gara
	
	/// <summary>
	/// Scaled seconds since the pause began; continue resets it to 0 so the next pause waits again.
	/// </summary>
	private float pausatime;						//variabili per la pausa
	
	private AudioSource audiomacchina;				//audio macchina
	
	public AudioClip music1;
	public AudioClip music2;
	
	/// <summary>
	/// Lets the sfx toggle restore the car's authored volume after Start or the menu has set it to
	/// 0.
	/// </summary>
	private float startvolume;
	
	
	// primo metodo chiamato all'inizio
	void Start () {
		
		// GameObject.Find only finds active objects, so every object looked up by name in Start
		// must be active when the scene loads.
		finish = GameObject.Find("finish").GetComponent<JFinish>();
		
		// The saved value is used directly as the quality index; the pause menu cycles it 0, 1, 2
		// and saves the same index.
		QualitySettings.SetQualityLevel(PlayerPrefs.GetInt("quality",1));
		
		//riferimento sole
		sun = GameObject.Find("Sun").GetComponent<Light>();
		
		//recupero pezzi interfaccia
		sx = GameObject.Find("sx");
		dx = GameObject.Find("dx");
		freno = GameObject.Find("freno");
		
		frenotilt = GameObject.Find("frenotilt");
		
		slidepad = GameObject.Find("slidepad");
		slidejoy = GameObject.Find("slidejoy");
		
		cameraesterna = GameObject.Find("Main Camera");
		cameramuso = GameObject.Find("CameraMuso");
		cameradavanti = GameObject.Find("CameraDavanti");
		camerafar = GameObject.Find("CameraFar");
		
		

		
		//assegna le impostazioni correnti ai controlli
		if(PlayerPrefs.GetInt("controlli", 0) == 0){			//tilt
			
			sx.SetActive(false);
			dx.SetActive(false);
			freno.SetActive(false);
			
			frenotilt.SetActive(true);
			
			slidepad.SetActive(false);
			slidejoy.SetActive(false);
			
		}    else if(PlayerPrefs.GetInt("controlli") == 1){		//pulsanti
			
			sx.SetActive(true);
			dx.SetActive(true);
			freno.SetActive(true);
			
			frenotilt.SetActive(false);
			
			slidepad.SetActive(false);
			slidejoy.SetActive(false);
			
		}    else if(PlayerPrefs.GetInt("controlli") == 2){		//slide joystick
			
			sx.SetActive(false);
			dx.SetActive(false);
			freno.SetActive(true);
			
			frenotilt.SetActive(false);
			
			slidepad.SetActive(false);
			slidejoy.SetActive(true);
			
			
		}    else{												//slide touchpad
			
			// Reached for controlli 3 or any other unmatched value, so all of them mean touchpad.
			sx.SetActive(false);
			dx.SetActive(false);
			freno.SetActive(true);
			
			frenotilt.SetActive(false);
			
			slidepad.SetActive(true);
			slidejoy.SetActive(false);
		}
		
		//assegna le impostazioni correnti delle camere
		if(PlayerPrefs.GetInt("camera",1) == 0){				//camera esterna
			
			// A camera value outside 0 to 3 matches no branch and leaves all four cameras as the
			// scene set them.
			cameraesterna.SetActive(true);
			cameramuso.SetActive(false);
			cameradavanti.SetActive(false);
			camerafar.SetActive(false);
			
		}    else if(PlayerPrefs.GetInt("camera",1) == 1){       //camera lontana
			
			cameraesterna.SetActive(false);
			cameramuso.SetActive(false);
			cameradavanti.SetActive(false);
			camerafar.SetActive(true);
			
		}    else if(PlayerPrefs.GetInt("camera",1) == 2){       //camera muso
			
			
			cameraesterna.SetActive(false);
			cameramuso.SetActive(true);
			cameradavanti.SetActive(false);
			camerafar.SetActive(false);
			
		}    else if(PlayerPrefs.GetInt("camera",1) == 3){       //camera davanti
			
			
			cameraesterna.SetActive(false);
			cameramuso.SetActive(false);
			cameradavanti.SetActive(true);
			camerafar.SetActive(false);
		}
		
		//variabili per la posizione
		macchina = GameObject.FindWithTag("macchina").GetComponent<JCar>();
		
		// macchina, car and audiomacchina all come from the object FindWithTag returns for
		// "macchina", so it needs JCar, Rigidbody and AudioSource.
		car = GameObject.FindWithTag ("macchina").GetComponent<Rigidbody>();
		
		//sorgente audio
		audiomacchina = GameObject.FindWithTag("macchina").GetComponent<AudioSource>();
		
		// Read before the sfx check below can set the volume to 0; reading it afterwards would
		// store 0 and sfx could never restore the car.
		startvolume = audiomacchina.volume;
		
		//se sfx è "off", assegna volume 0 ai vari audio
		if(PlayerPrefs.GetInt("sfx",1) == 0){
			
			audiomacchina.volume = 0;
			GameObject.Find("CONTROLLI").GetComponent<AudioSource>().volume = 0;
			GameObject.Find("CAMERE").GetComponent<AudioSource>().volume = 0;
			GameObject.Find("CAMERA PISTA").GetComponent<AudioSource>().volume = 0;
			GameObject.Find("Sun").GetComponent<AudioSource>().volume = 0;
		}
		
		//musica random
		int numeromusica = Random.Range(1,3);
		
		// Random.Range with ints excludes the upper bound, so numeromusica is 1 or 2, each clip
		// with its own volume.
		if(numeromusica == 1){
			
			GameObject.Find("CONTAGIRI").GetComponent<AudioSource>().clip = music1;
			GameObject.Find("CONTAGIRI").GetComponent<AudioSource>().volume = .25f;
			
		}else{
			
			GameObject.Find("CONTAGIRI").GetComponent<AudioSource>().clip = music2;
			GameObject.Find("CONTAGIRI").GetComponent<AudioSource>().volume = .2f;
			
		}
		
		//se music è "off", assegna audio off
		if(PlayerPrefs.GetInt("music",1) == 0){
			// With music off the clip is still assigned, so the music toggle can later just call
			// Play.
			GameObject.Find("CONTAGIRI").GetComponent<AudioSource>().Stop();
			
		}else{
			
			GameObject.Find("CONTAGIRI").GetComponent<AudioSource>().Play();
			
		}
		
		//se shadow è "off", spegni le ombre
		if(PlayerPrefs.GetInt("shadow",1) == 0){
			
			sun.shadows = LightShadows.None;
			
		}else{
			
			// Any nonzero shadow value gives hard shadows.
			sun.shadows = LightShadows.Hard;
			
		}
		
		// Built every Start and immediately given exitShrinkFade(0f); the pause button later calls
		// enterExpandFade(.1f) on it.
		pausamenu = new GUIArea(pausamenuFunction, new Vector2(1f, 1f), "top");
		
		//chiudo le aree
		pausamenu.exitShrinkFade(0f);
		
		
	}
	
	void Update () {

		//se pausa, pausa su tutto
		if(pausa){
			macchina.GetComponent<AudioSource>().Stop();
			// Pause keeps the music's playback position so continue resumes the track; the car
			// sound is stopped and restarts from Play.
			GameObject.Find("CONTAGIRI").GetComponent<AudioSource>().Pause();
			
			pausatime+=Time.deltaTime;
			
			// Example: at 60 fps about 12 frames (12 × 1/60 = 0.2 s) run before time freezes; then
			// deltaTime is 0, so pausatime stops growing.
			if(pausatime>=.2f){Time.timeScale=0;}
			
		}else{Time.timeScale=1;}
	
	}
	
	void OnGUI (){
		
		//applico skin ai menu
		GUI.skin = skin;
		
		GUIStyle	buttonStyle 		= skin.GetStyle("Button");
		GUIStyle	labelStyle 			= skin.GetStyle("label");

		
		//grandezza riferita allo schermo
		buttonStyle.fontSize		=	Screen.width/60;
		// Integer division: a 1920-pixel-wide screen gives size 32, 1280 gives 21. GetStyle
		// returns the skin's own style objects, so this resizes them for every user of the skin.
		labelStyle.fontSize			=	Screen.width/60;
		
		//se lo schermo in pausa
		if(pausa){
			
			//richiama pausa menu
			pausamenu.displayGUI();
			
		}else{
			// Once finito is true the gear, reset, pause and camera buttons are no longer drawn,
			// so the pause menu can no longer be opened.
			if(!finish.finito){
				
				
				//se non in folle, stampa marcia attuale. altrimenti stampa r (reverse) al posto di 0
				if(macchina.CurrentGear != 0){GUI.Label(new Rect(Screen.width*.895f, Screen.height*.53f, Screen.width/7, Screen.height/7),"" + macchina.CurrentGear, labelStyle);}
				else{GUI.Label(new Rect(Screen.width*.895f, Screen.height*.53f, Screen.width/7, Screen.height/7),"r", labelStyle);}
				
				
				//rimetti gara a posto
				if(GUI.Button(new Rect(Screen.width*.3f, Screen.height*0, Screen.width*.1f, Screen.height*.1f), gira,labelStyle)){
					
					// Reset stops the car, points it at the finish target and moves it one unit
					// above the last recorded position.
					car.velocity = Vector3.zero;
					car.transform.LookAt(finish.Target());
					car.transform.localPosition = GameObject.FindWithTag("macchina").GetComponent<JControlledCar>().lastposition + Vector3.up;
					
				}
				
				//menu pausa
				if(GUI.Button(new Rect(Screen.width*.64f, Screen.height*0, Screen.width*.1f, Screen.height*.1f), pausabottone,labelStyle)){
					// Only the flag is set here; Update stops the audio and freezes time over the
					// next frames.
					click();
					pausa = true;
					pausamenu.enterExpandFade(.1f);
					
				}
				
				//cambio camera
				if(GUI.Button(new Rect(Screen.width*.9f, Screen.height*.13f, Screen.width*.1f, Screen.height*.1f), bottonecamera,labelStyle)){
					
					
					// Cycles the cameras in the order external, far, nose, front, then back to
					// external, and saves each step with the value meaning used in Start.
					if(PlayerPrefs.GetInt("camera",1) == 0){
						
						cameraesterna.SetActive(false);
						camerafar.SetActive(true);
						cameramuso.SetActive(false);
						cameradavanti.SetActive(false);
						PlayerPrefs.SetInt("camera",PlayerPrefs.GetInt("camera") + 1);
						
						
					}    else if(PlayerPrefs.GetInt("camera",1) == 1){       //camera muso
						
						cameraesterna.SetActive(false);
						camerafar.SetActive(false);
						cameramuso.SetActive(true);
						cameradavanti.SetActive(false);
						// Read with default 1 because this is the branch taken when "camera" was
						// never saved; in that case it stores 2, the same as when 1 was saved.
						PlayerPrefs.SetInt("camera",PlayerPrefs.GetInt("camera",1) + 1);
						
					}    else if(PlayerPrefs.GetInt("camera",1) == 2){       //camera davanti
						
						
						cameraesterna.SetActive(false);
						camerafar.SetActive(false);
						cameramuso.SetActive(false);
						cameradavanti.SetActive(true);
						PlayerPrefs.SetInt("camera",PlayerPrefs.GetInt("camera") + 1);
						
					}    else if(PlayerPrefs.GetInt("camera",1) == 3){
						
						cameraesterna.SetActive(true);
						camerafar.SetActive(false);
						cameramuso.SetActive(false);
						cameradavanti.SetActive(false);
						
						// Wraps back to external; a value outside 0 to 3 matches no branch, so the
						// button does nothing.
						PlayerPrefs.SetInt("camera",0);
					}
				}
				
				
			}
			
		}
		
	}
	
	//menu pausa
	void pausamenuFunction (){
		
		//applico skin menu
		GUI.skin = skin;
		
		GUIStyle	buttonStyle 		= skin.GetStyle("Button");
		GUIStyle	labelStyle 			= skin.GetStyle("label");		
		GUIStyle	boxStyle 			= skin.GetStyle("menulabel2");
		GUIStyle	barStyle 			= skin.GetStyle("horizontalslider");
		GUIStyle	barbuttonStyle 		= skin.GetStyle("horizontalsliderthumb");
		
		//misure riferite allo schermo
		buttonStyle.fontSize		=	Screen.width/60;
		labelStyle.fontSize			=	Screen.width/60;
		
		//box del menu
		GUI.Box(new Rect(Screen.width*.225f, 0, Screen.width*.55f, Screen.height), "",boxStyle);
		
		//continua
		if(GUI.Button(new Rect(Screen.width*.64f, Screen.height*0, Screen.width*.1f, Screen.height*.1f),play,labelStyle)){
			// Undoes what Update did while paused: restarts the car sound, resumes music only if
			// it is on, and resets pausatime so the next pause waits 0.2 s again.
			click();
			pausa = false;
			macchina.GetComponent<AudioSource>().Play();
			
			if(PlayerPrefs.GetInt("music",1) == 1){GameObject.Find("CONTAGIRI").GetComponent<AudioSource>().Play();}
			
			Time.timeScale = 1;
			pausatime = 0;
			
		}
		
		//gestione controlli
		if(PlayerPrefs.GetInt("controlli", 0) == 0){					//tilt
			
			
			// The label names the current mode; a press shows the next mode's widgets and saves
			// the next value, giving the order tilt, buttons, joystick, touchpad, tilt.
			if(GUI.Button(new Rect(Screen.width*.375f,Screen.height*.1f,Screen.width*.25f,Screen.height*.13f),"controls: \n \ntilt", buttonStyle)){click();
				
				
				sx.SetActive(true);
				dx.SetActive(true);
				freno.SetActive(true);
				
				frenotilt.SetActive(false);
				
				slidepad.SetActive(false);
				slidejoy.SetActive(false);
				
				PlayerPrefs.SetInt("controlli", PlayerPrefs.GetInt("controlli") + 1);
			}
			
		}    else if(PlayerPrefs.GetInt("controlli") == 1){				//pulsanti
			
			// Widget set matches Start's joystick branch, and the saved value becomes 2.
			if(GUI.Button(new Rect(Screen.width*.375f,Screen.height*.1f,Screen.width*.25f,Screen.height*.13f),"controls: \n \nbuttons", buttonStyle)){click();
				
				
				sx.SetActive(false);
				dx.SetActive(false);
				freno.SetActive(true);
				
				frenotilt.SetActive(false);
				
				slidepad.SetActive(false);
				slidejoy.SetActive(true);
				
				PlayerPrefs.SetInt("controlli", PlayerPrefs.GetInt("controlli") + 1);
				
			}
			
		}    else if(PlayerPrefs.GetInt("controlli") == 2){				//slide joystick
			
			// Widget set matches Start's touchpad branch, and the saved value becomes 3.
			if(GUI.Button(new Rect(Screen.width*.375f,Screen.height*.1f,Screen.width*.25f,Screen.height*.13f),"controls: \n \njoystick", buttonStyle)){click();
				
				
				sx.SetActive(false);
				dx.SetActive(false);
				freno.SetActive(true);
				
				frenotilt.SetActive(false);
				
				slidepad.SetActive(true);
				slidejoy.SetActive(false);
				
				PlayerPrefs.SetInt("controlli", PlayerPrefs.GetInt("controlli") + 1);
				
				
			}
			
		}    else{															//slide touchpad
			
			if(GUI.Button(new Rect(Screen.width*.375f,Screen.height*.1f,Screen.width*.25f,Screen.height*.13f),"controls: \n \ntouchpad", buttonStyle)){click();
				
				
				sx.SetActive(false);
				dx.SetActive(false);
				freno.SetActive(false);
				
				frenotilt.SetActive(true);
				
				slidepad.SetActive(false);
				slidejoy.SetActive(false);
				
				// Wraps to tilt; a value above 3 also lands here and is reset to 0.
				PlayerPrefs.SetInt("controlli", 0);
			}
		}
		
		
		//slider sensibilità sterzo
		GUI.Label(new Rect(Screen.width*.28f, Screen.height*.26f, Screen.width*.3f, Screen.height*.13f), "steering \n \nsensitivity", labelStyle);
		// GetFloat defaults to 1.5 when unset; the slider clamps to 1 to 3 and its result is saved
		// on every OnGUI call, moved or not, so after the menu is drawn the stored value lies in
		// that range.
		PlayerPrefs.SetFloat("sensitivity", GUI.HorizontalSlider(new Rect(Screen.width*.45f,Screen.height*.31f,Screen.width*.3f,Screen.height*.04f), PlayerPrefs.GetFloat("sensitivity", 1.5f), 1, 3,barStyle,barbuttonStyle));
		
		
		//gestione qualità
		if(PlayerPrefs.GetInt("quality", 1) == 0){
			
			// Same pattern as controls: the label shows the current level and a press moves to the
			// next, 0 to 1 to 2 and back to 0, applying QualitySettings and saving the same index.
			if(GUI.Button(new Rect(Screen.width*.27f,Screen.height*.45f,Screen.width*.2f,Screen.height*.13f),"quality: \n \nlow", buttonStyle)){click();
				
				QualitySettings.SetQualityLevel(1);
				PlayerPrefs.SetInt("quality",PlayerPrefs.GetInt("quality",1) + 1);
			}
			
		}    else if(PlayerPrefs.GetInt("quality", 1) == 1){
			
			if(GUI.Button(new Rect(Screen.width*.27f,Screen.height*.45f,Screen.width*.2f,Screen.height*.13f),"quality: \n \nmedium", buttonStyle)){click();
				
				QualitySettings.SetQualityLevel(2);
				PlayerPrefs.SetInt("quality",PlayerPrefs.GetInt("quality",1) + 1);
			}
			
		}else {
			
			// Reached for 2 or any other value, which all reset to 0.
			if(GUI.Button(new Rect(Screen.width*.27f,Screen.height*.45f,Screen.width*.2f,Screen.height*.13f),"quality: \n \nhigh", buttonStyle)){click();
				
				QualitySettings.SetQualityLevel(0);
				
				PlayerPrefs.SetInt("quality",0);
			}
			
		}
		
		//gestione shadow
		if(PlayerPrefs.GetInt("shadow", 1) == 0){
			
			// Off goes to hard shadows and saves 1; on (any nonzero value) goes to none and saves
			// 0.
			if(GUI.Button(new Rect(Screen.width*.53f,Screen.height*.45f,Screen.width*.2f,Screen.height*.13f),"shadows: \n \noff", buttonStyle)){click();
				
				sun.shadows = LightShadows.Hard;
				
				PlayerPrefs.SetInt("shadow", PlayerPrefs.GetInt("shadow") + 1);
			}
			
		}    else {
			
			if(GUI.Button(new Rect(Screen.width*.53f,Screen.height*.45f,Screen.width*.2f,Screen.height*.13f),"shadows: \n \non", buttonStyle)){click();
				
				sun.shadows = LightShadows.None;
				
				
				PlayerPrefs.SetInt("shadow", 0);
			}
			
		}
		
		//gestione suoni
		if(PlayerPrefs.GetInt("sfx",1) == 0){
			
			if(GUI.Button(new Rect(Screen.width*.53f,Screen.height*.65f,Screen.width*.2f,Screen.height*.13f), "sfx: \n \noff", buttonStyle)){click();
				
				// Start keeps no copy of the other sources' volumes, so they are restored to fixed
				// levels here; only the car returns to startvolume.
				PlayerPrefs.SetInt("sfx",PlayerPrefs.GetInt("sfx") + 1);
				
				audiomacchina.volume = startvolume;
				GameObject.Find("CONTROLLI").GetComponent<AudioSource>().volume = 1;
				GameObject.Find("CAMERE").GetComponent<AudioSource>().volume = .6f;
				GameObject.Find("CAMERA PISTA").GetComponent<AudioSource>().volume = 1;
				GameObject.Find("Sun").GetComponent<AudioSource>().volume = .34f;
				
			}
			
		}    else {
			
			if(GUI.Button(new Rect(Screen.width*.53f,Screen.height*.65f,Screen.width*.2f,Screen.height*.13f), "sfx: \n \non", buttonStyle)){click();
				
				
				PlayerPrefs.SetInt("sfx",0);
				
				audiomacchina.volume = 0;
				GameObject.Find("CONTROLLI").GetComponent<AudioSource>().volume = 0;
				GameObject.Find("CAMERE").GetComponent<AudioSource>().volume = 0;
				GameObject.Find("CAMERA PISTA").GetComponent<AudioSource>().volume = 0;
				GameObject.Find("Sun").GetComponent<AudioSource>().volume = 0;
				
				
			}
		}
		
		//gestione musica
		if(PlayerPrefs.GetInt("music",1) == 0){
			
			if(GUI.Button(new Rect(Screen.width*.27f,Screen.height*.65f,Screen.width*.2f,Screen.height*.13f), "music: \n \noff", buttonStyle)){click();
				
				PlayerPrefs.SetInt("music",PlayerPrefs.GetInt("music") + 1);
				// Play starts the clip chosen in Start; turning music off saves 0 and stops it.
				GameObject.Find("CONTAGIRI").GetComponent<AudioSource>().Play();
				
			}
		}    else {
			
			if(GUI.Button(new Rect(Screen.width*.27f,Screen.height*.65f,Screen.width*.2f,Screen.height*.13f), "music: \n \non", buttonStyle)){click();
				
				
				PlayerPrefs.SetInt("music",0);
				GameObject.Find("CONTAGIRI").GetComponent<AudioSource>().Stop();
				
				
			}
			
		}
		
		
		//vai al menu
		if(GUI.Button(new Rect(Screen.width*.25f, Screen.height*.85f, Screen.width*.15f, Screen.height*.1f), "menu",buttonStyle)){
			click();
			
			// Time.timeScale is global and survives scene loads, so after any of these three loads
			// it is still 0 if the pause had already frozen time. This loads build index 0; reload
			// loads build index 1, not the current scene's index.
			Application.LoadLevel(0);
			
		}
		
		//ricarica
		if(GUI.Button(new Rect(Screen.width*.425f, Screen.height*.85f, Screen.width*.15f, Screen.height*.1f), "reload",buttonStyle)){
			click();
			
			Application.LoadLevel(1);
			
		}
		
		//esci
		if(GUI.Button(new Rect(Screen.width*.6f, Screen.height*.85f, Screen.width*.15f, Screen.height*.1f), "quit",buttonStyle)){
			click();
			
			Application.LoadLevel("quitscreen");
			
		}
		
	}
	
	void click(){
		
		// Button sounds reuse the CAMERE AudioSource, so with sfx off (volume 0) every menu click
		// is silent.
		GameObject.Find("CAMERE").GetComponent<AudioSource>().Play();
		
	}

}
