/*
 * Runs the garage screen for the car stored under the "agil_" PlayerPrefs keys and applies that
 * car's bought upgrades during play. In the menu scene (level 0), Awake restores the saved color
 * and rim and finds the carica component. Update then keeps tempouscita at zero while
 * carica.garage is set and "macchina" is 3, and OnGUI draws the GUIArea only while that timer
 * stays under 0.5 s, so the menu keeps drawing briefly after the garage closes. garagemenuFunction
 * reads and writes all progress through PlayerPrefs: money in "soldi", unlock counts, and
 * installed levels. In any other scene, Awake copies the installed levels into JCar.
 */
using UnityEngine;


public class agil_car : MonoBehaviour {

	private GUIArea garagemenu;
	/// <summary>
	/// Only assigned outside the menu scene, where Awake writes the upgrade-derived values into it.
	/// </summary>
	private JCar valori;
	public GUISkin skin;
	/// <summary>
	/// Only assigned in the menu scene; its garage flag decides when the menu slides in and out.
	/// </summary>
	private carica statomenu;
	public Texture[] previewcolori;
	public Texture[] colori;
	public Texture[] previewcerchioni;
	public Texture[] coloricerchioni;
	public Material materiale;
	public Material materialecerchioni;
	private int currentActiveColore;
	/// <summary>
	/// While true, the "not enough money" label is shown until tempo passes 1.5 seconds.
	/// </summary>
	private bool labelattivo;
	private float tempo;
	/// <summary>
	/// The currently highlighted color index; it can point at a locked color while the player
	/// previews it.
	/// </summary>
	private int colorescelto;
	/// <summary>
	/// The color index restored in Awake; used to revert a locked preview when the garage closes.
	/// </summary>
	private int coloreiniziale;
	private int cerchionescelto;
	private int cerchioneiniziale;
	/// <summary>
	/// Price of the selected car; keeps its previous value if "macchina" is outside 1–4.
	/// </summary>
	private int costomacchina;
	/// <summary>
	/// Tracks whether enterRight has been called, so the enter and exit calls each happen once per
	/// garage visit.
	/// </summary>
	private bool entrata;
	/// <summary>
	/// Starts above the 0.5 s draw limit, so OnGUI draws nothing until Update resets it. Outside
	/// level 0 it never changes, so the GUIArea, which is only built in level 0, is never touched.
	/// </summary>
	private float tempouscita = 0.6f;

	/// <summary>
	/// Feedback sound for button presses and failed purchases, played from the AudioSource on the
	/// object named "Plane", and only in the menu scene.
	/// </summary>
	private void click(){

		if (Application.loadedLevel == 0){

			GameObject.Find("Plane").GetComponent<AudioSource>().Play();
		}
	}

	void OnDisable(){
		
		if (Application.loadedLevel == 0){

			// Rebuilds the area and calls exitRight with 0.
			garagemenu = new GUIArea(garagemenuFunction, new Vector2(1,1), "right");
			garagemenu.exitRight(0);
		}
	}

	void OnEnable(){
		
		if (Application.loadedLevel == 0){

			// Rebuilds the area and starts its entry with enterRight(0.3f).
			garagemenu = new GUIArea(garagemenuFunction, new Vector2(1,1), "right");//  start pos in procent, relative
			garagemenu.enterRight(0.3f);
		}
	}



	void Awake (){

		if (Application.loadedLevel == 0){

			garagemenu = new GUIArea(garagemenuFunction, new Vector2(1,1), "right");//  start pos in procent, relative
			garagemenu.exitRight(0);
		}

		// A saved color is kept only if it does not exceed the unlock count. Otherwise it falls
		// back to 0. Example: agil_colore 3 with agil_colore_sbloccato 2 gives colorescelto 0. The
		// two branches cover every case, so one of them always runs.
		if(PlayerPrefs.GetInt("agil_colore", 0) <= PlayerPrefs.GetInt("agil_colore_sbloccato", 0)){

			colorescelto = PlayerPrefs.GetInt("agil_colore", 0);
			coloreiniziale = colorescelto;
		}

		else if (PlayerPrefs.GetInt("agil_colore", 0) > PlayerPrefs.GetInt("agil_colore_sbloccato", 0)){

			colorescelto = 0;
			coloreiniziale = colorescelto;
		}

		// Same rule as for colors, applied to rims.
		if(PlayerPrefs.GetInt("agil_cerchione", 0) <= PlayerPrefs.GetInt("agil_cerchione_sbloccato", 0)){
			
			cerchionescelto = PlayerPrefs.GetInt("agil_cerchione", 0);
			cerchioneiniziale = cerchionescelto;
		}

		else if (PlayerPrefs.GetInt("agil_cerchione", 0) > PlayerPrefs.GetInt("agil_cerchione_sbloccato", 0)){

			cerchionescelto = 0;
			cerchioneiniziale = cerchionescelto;
		}

		if (Application.loadedLevel != 0){

			valori = gameObject.GetComponent<JCar>();
			// Installed levels map linearly onto JCar values. Example: agil_sterzo 2 gives 28,
			// agil_susp 2 gives 450 dampers, and agil_motore 3 gives 1120 torque.
			valori.maxSteerAngle = 26 + 1*PlayerPrefs.GetInt("agil_sterzo", 0);
			valori.dampers = 150 + 150 * PlayerPrefs.GetInt("agil_susp", 0);
			valori.torque = 1000 + 40 * PlayerPrefs.GetInt("agil_motore", 0);
		}

		else {statomenu = GameObject.Find("Main Camera").GetComponent<carica>();}

		// The selections index the texture arrays directly, so colori and coloricerchioni need an
		// entry for each selectable index.
		materiale.mainTexture = colori[colorescelto];
		materialecerchioni.mainTexture = coloricerchioni[cerchionescelto];

	}


	void Update (){
		
		if(Application.loadedLevel == 0){
			
			// Holding the timer at zero keeps the menu drawn. Once the garage closes or another
			// car is selected, it counts up and drawing stops after 0.5 s.
			if(statomenu.garage && PlayerPrefs.GetInt("macchina") == 3){
				
				tempouscita = 0;
			}
			
			else{
				
				tempouscita = tempouscita + Time.deltaTime;
			}
		}
	}

	void OnGUI () {


		if(tempouscita < 0.5f){

			garagemenu.displayGUI(); //Display all Content with our settings.
		}
	}

	void garagemenuFunction () {
		
		GUI.skin = skin;
		
		GUIStyle menulabel = skin.GetStyle("menulabel");
		GUIStyle label = skin.GetStyle("Label");
		GUIStyle button = skin.GetStyle("Button");
		GUIStyle box = skin.GetStyle("Box");
		GUIStyle menulabel2 = skin.GetStyle("menulabel2");
		GUIStyle baseslider = skin.GetStyle("baseslider");
		GUIStyle topslider = skin.GetStyle("topslider");
		GUIStyle baseslider2 = skin.GetStyle("baseslider2");
		GUIStyle topslider2 = skin.GetStyle("topslider2");


		// Font sizes follow the screen width with integer division. Example: at 1920 px, labels
		// get 32 and buttons 38 (1920/50 = 38.4, truncated).
		menulabel.fontSize = Screen.width/60;
		label.fontSize = Screen.width/60;
		menulabel2.fontSize = Screen.width/60;
		button.fontSize = Screen.width/50;
		box.fontSize = Screen.width/50;


		if(labelattivo){

			// OnGUI runs several times per frame (layout and repaint passes), so time is added
			// only on Repaint to count each frame once.
			if (Event.current.type == EventType.Repaint) tempo = tempo + Time.deltaTime;

			if (tempo < 1.5f){

				GUI.Label(new Rect(Screen.width*0.4f, Screen.height*0.35f, Screen.width*0.5f, Screen.height*0.5f), "not enough money", menulabel);
			}
			
			else {
				
				tempo = 0;
				labelattivo = false;
			}
		}


		if(Application.loadedLevel == 0){


			if(PlayerPrefs.GetInt("macchina") == 1){

				costomacchina = 70000;
			}

			else if(PlayerPrefs.GetInt("macchina") == 2){
				
				costomacchina = 95000;
			}

			else if(PlayerPrefs.GetInt("macchina") == 3){
				
				costomacchina = 110000;
			}
			
			else if(PlayerPrefs.GetInt("macchina") == 4){
				
				costomacchina = 140000;
			}
			
			
			// All stats, purchases and selection handling below run only while car 3 is selected.
			if(PlayerPrefs.GetInt("macchina") == 3){


				#region stats

					GUI.Label(new Rect(Screen.width*0.26f, Screen.height*0.33f, Screen.width*0.5f, Screen.height*0.1f), "steering: 4.5", label);
					GUI.Label(new Rect(Screen.width*0.26f, Screen.height*0.38f, Screen.width*0.5f, Screen.height*0.1f), "speed: 2.5", label);
					GUI.Label(new Rect(Screen.width*0.26f, Screen.height*0.43f, Screen.width*0.5f, Screen.height*0.1f), "acceleration: 2.5", label);
					GUI.Label(new Rect(Screen.width*0.26f, Screen.height*0.48f, Screen.width*0.5f, Screen.height*0.1f), "stability: 3.5", label);
					GUI.Label(new Rect(Screen.width*0.26f, Screen.height*0.53f, Screen.width*0.5f, Screen.height*0.1f), "grip: 3.5", label);
				
				#endregion

				GUI.Label(new Rect(0, Screen.height*0.005f, Screen.width*0.23f, Screen.height*0.5f), "upgrades", menulabel2);
				
				// Sum of installed levels across engine, steering and suspension; every "+" button
				// is hidden once it reaches 7.
				int total = PlayerPrefs.GetInt("agil_motore") + PlayerPrefs.GetInt("agil_sterzo") + PlayerPrefs.GetInt("agil_susp");
				
				GUI.Label(new Rect(0, Screen.height*0.55f, Screen.width*0.23f, Screen.height*0.34f), "installed  " + total + " / 7", menulabel2);

				
				#region sbloccaggio colori
				// The customization screen appears only when the unlocked car count reaches this
				// car's number; otherwise the buy-car branch below runs.
				if(PlayerPrefs.GetInt("macchina_sbloccato") >= PlayerPrefs.GetInt("macchina")){
				
					GUI.Label(new Rect(Screen.width*0.06f, Screen.height*0.79f, Screen.width*0.5f, Screen.height*0.1f), "colors", menulabel);

					// Any color can be highlighted, including locked ones. The highlighted index
					// is applied to the material at the end of this method, which makes it a live
					// preview.
					colorescelto = GUI.SelectionGrid(new Rect(Screen.width*0.25f, Screen.height*0.87f, Screen.width*0.65f, Screen.height*0.12f), colorescelto, previewcolori, 6);

					GUI.Label(new Rect(Screen.width*0.05f, Screen.height*0.02f, Screen.width*0.5f, Screen.height*0.1f), "rims", menulabel);
					
					cerchionescelto = GUI.SelectionGrid(new Rect(Screen.width*0.25f, Screen.height*0.1f, Screen.width*0.65f, Screen.height*0.15f), cerchionescelto, previewcerchioni, 5);

					// Only the color just after the unlocked count gets a price and a buy button.
					// Example: with agil_colore_sbloccato at 2, picking index 3 shows the button,
					// and buying raises the count to 3. Higher indices show no button.
					if (colorescelto == PlayerPrefs.GetInt("agil_colore_sbloccato") + 1){

						GUI.Label(new Rect(Screen.width*0.55f, Screen.height*0.79f, Screen.width*0.5f, Screen.height*0.1f), "cost: 7000", menulabel);


						if (GUI.Button(new Rect(Screen.width*0.91f, Screen.height*0.91f, Screen.width*0.08f, Screen.height*0.07f), "buy", button)) {
							
							if (PlayerPrefs.GetInt("soldi") >= 7000){

								PlayerPrefs.SetInt("soldi", PlayerPrefs.GetInt("soldi") - 7000);
								PlayerPrefs.SetInt("agil_colore_sbloccato", PlayerPrefs.GetInt("agil_colore_sbloccato") + 1);

								ding();
							}

							else {

								click();
								labelattivo = true;
							}
						}
					}

					// Same next-in-line rule as for colors, at 10000 per rim.
					if (cerchionescelto == PlayerPrefs.GetInt("agil_cerchione_sbloccato") + 1){
						
						GUI.Label(new Rect(Screen.width*0.55f, Screen.height*0.02f, Screen.width*0.5f, Screen.height*0.1f), "cost: 10000", menulabel);
						
						
						if (GUI.Button(new Rect(Screen.width*0.91f, Screen.height*0.14f, Screen.width*0.08f, Screen.height*0.07f), "buy", button)) {
							
							if (PlayerPrefs.GetInt("soldi") >= 10000){
								
								PlayerPrefs.SetInt("soldi", PlayerPrefs.GetInt("soldi") - 10000);
								PlayerPrefs.SetInt("agil_cerchione_sbloccato", PlayerPrefs.GetInt("agil_cerchione_sbloccato") + 1);
								
								ding();
							}
							
							else {
								
								click();
								labelattivo = true;
							}
						}
					}


				#endregion
					
					#region Valori			
					
					// Engine unlock price grows with each step bought: 12000 at 0, then 20000,
					// 28000 and 36000. The button disappears at 4.
					int costomotore = 12000 + 8000*PlayerPrefs.GetInt("agil_motore_sbloccato");

					GUI.Label(new Rect(0, Screen.height*0.045f, Screen.width*0.23f, Screen.height*0.04f), "engine ", menulabel);
									
					GUI.Label(new Rect(0, Screen.height*0.085f, Screen.width*0.23f, Screen.height*0.03f), "", baseslider);
					
					// The filled bar has full width times unlocked/4 and is drawn at that width
					// minus the full width, so it slides in from the left. Example: at 1920 px the
					// full width is 441.6; with 2 unlocked, x is -220.8 and half of the bar shows.
					float barrasbloccatomotore = Screen.width*0.23f*PlayerPrefs.GetInt("agil_motore_sbloccato")/4;
					
					GUI.Label(new Rect(barrasbloccatomotore - Screen.width*0.23f, Screen.height*0.09f, Screen.width*0.23f, Screen.height*0.02f), "", topslider);
					
					
					if (PlayerPrefs.GetInt("agil_motore_sbloccato") < 4 && GUI.Button(new Rect(Screen.width*0.015f, Screen.height*0.125f, Screen.width*0.2f, Screen.height*0.055f), "buy (" + costomotore + ")", button)) {
						
						if (PlayerPrefs.GetInt("soldi") >= costomotore){
							
							PlayerPrefs.SetInt("soldi", PlayerPrefs.GetInt("soldi") - costomotore);
							PlayerPrefs.SetInt("agil_motore_sbloccato", PlayerPrefs.GetInt("agil_motore_sbloccato") + 1);
							
							ding();
						}

						else {

							click();
							labelattivo = true;
						}
					}
					
					// Suspension unlocks cost 6000 + 6000 per step already bought, from 6000 up to
					// 24000, capped at 4.
					int costosusp= 6000 + 6000*PlayerPrefs.GetInt("agil_susp_sbloccato");

					GUI.Label(new Rect(0, Screen.height*0.2f, Screen.width*0.23f, Screen.height*0.04f), "suspensions ", menulabel);
					
					
					GUI.Label(new Rect(0, Screen.height*0.24f, Screen.width*0.23f, Screen.height*0.03f), "", baseslider);
					
					float barrasbloccatosusp = Screen.width*0.23f*PlayerPrefs.GetInt("agil_susp_sbloccato")/4;
					
					GUI.Label(new Rect(barrasbloccatosusp - Screen.width*0.23f, Screen.height*0.245f, Screen.width*0.23f, Screen.height*0.02f), "", topslider);
					
					if (PlayerPrefs.GetInt("agil_susp_sbloccato") < 4 && GUI.Button(new Rect(Screen.width*0.015f, Screen.height*0.28f, Screen.width*0.2f, Screen.height*0.055f), "buy (" + costosusp + ")", button)) {
						
						if (PlayerPrefs.GetInt("soldi") >= costosusp){
							
							PlayerPrefs.SetInt("soldi", PlayerPrefs.GetInt("soldi") - costosusp);
							PlayerPrefs.SetInt("agil_susp_sbloccato", PlayerPrefs.GetInt("agil_susp_sbloccato") + 1);
							
							ding();
						}

						else {

							click();
							labelattivo = true;
						}
					}


					// Steering unlocks cost 10000 + 7000 per step already bought, from 10000 up to
					// 31000, capped at 4.
					int costosterzo = 10000 + 7000 * PlayerPrefs.GetInt("agil_sterzo_sbloccato");

					GUI.Label(new Rect(0, Screen.height*0.35f, Screen.width*0.23f, Screen.height*0.04f), "steering ", menulabel);

					
					GUI.Label(new Rect(0, Screen.height*0.39f, Screen.width*0.23f, Screen.height*0.03f), "", baseslider);
					
					float barrasbloccatosterzo = Screen.width*0.23f*PlayerPrefs.GetInt("agil_sterzo_sbloccato")/4;
					
					GUI.Label(new Rect(barrasbloccatosterzo - Screen.width*0.23f, Screen.height*0.395f, Screen.width*0.23f, Screen.height*0.02f), "", topslider);
					
					if (PlayerPrefs.GetInt("agil_sterzo_sbloccato") < 4 && GUI.Button(new Rect(Screen.width*0.015f, Screen.height*0.43f, Screen.width*0.2f, Screen.height*0.055f), "buy (" + (costosterzo) + ")", button)) {
						
						if (PlayerPrefs.GetInt("soldi") >= costosterzo){
							
							PlayerPrefs.SetInt("soldi", PlayerPrefs.GetInt("soldi") - costosterzo);
							PlayerPrefs.SetInt("agil_sterzo_sbloccato", PlayerPrefs.GetInt("agil_sterzo_sbloccato") + 1);
							
							ding();
						}

						else {

							click();
							labelattivo = true;
						}
					}
					

					// The second set of bars shows installed levels, not unlocked ones, using the
					// same slide-in drawing.
					float barrainstallatomotore = Screen.width*0.23f*PlayerPrefs.GetInt("agil_motore")/4;
					
					GUI.Label(new Rect(0, Screen.height*0.59f, Screen.width*0.23f, Screen.height*0.04f), "engine ", menulabel);
					
					GUI.Label(new Rect(0, Screen.height*0.63f, Screen.width*0.23f, Screen.height*0.03f), "", baseslider2);
					
					GUI.Label(new Rect(barrainstallatomotore - Screen.width*0.23f, Screen.height*0.635f, Screen.width*0.23f, Screen.height*0.02f), "", topslider2);
					

					if (GUI.Button(new Rect(Screen.width*0.005f, Screen.height*0.59f, Screen.width*0.035f, Screen.height*0.04f), "-", button)) {

						click();
						// Removing a level clamps at 0 and frees a slot toward the total of 7.
						PlayerPrefs.SetInt("agil_motore", Mathf.Max(0, PlayerPrefs.GetInt("agil_motore") - 1));
					}


					if (total < 7 && GUI.Button(new Rect(Screen.width*0.195f, Screen.height*0.59f, Screen.width*0.035f, Screen.height*0.04f), "+", button)) {

						click();
						
						// A level is installed only if it has already been unlocked, so the
						// installed engine level never exceeds the unlocked one.
						if(PlayerPrefs.GetInt("agil_motore_sbloccato") >= PlayerPrefs.GetInt("agil_motore") + 1){

							PlayerPrefs.SetInt("agil_motore", Mathf.Max(0, PlayerPrefs.GetInt("agil_motore") + 1));
						}
					}	
	
					
					
					float barrainstallatosusp = Screen.width*0.23f*PlayerPrefs.GetInt("agil_susp")/4;
					
					GUI.Label(new Rect(0, Screen.height*0.7f, Screen.width*0.23f, Screen.height*0.04f), "suspension ", menulabel);
					
					GUI.Label(new Rect(0, Screen.height*0.74f, Screen.width*0.23f, Screen.height*0.03f), "", baseslider2);
					
					GUI.Label(new Rect(barrainstallatosusp - Screen.width*0.23f, Screen.height*0.745f, Screen.width*0.23f, Screen.height*0.02f), "", topslider2);
					

					if (GUI.Button(new Rect(Screen.width*0.005f, Screen.height*0.7f, Screen.width*0.035f, Screen.height*0.04f), "-", button)) {
						
						click();
						PlayerPrefs.SetInt("agil_susp", Mathf.Max(0, PlayerPrefs.GetInt("agil_susp") - 1));
					}

					
					if (total < 7 && GUI.Button(new Rect(Screen.width*0.195f, Screen.height*0.7f, Screen.width*0.035f, Screen.height*0.04f), "+", button)) {

						click();
						// Same unlocked-level check as the engine, applied to suspension.
						if(PlayerPrefs.GetInt("agil_susp_sbloccato") >= PlayerPrefs.GetInt("agil_susp") + 1){

							PlayerPrefs.SetInt("agil_susp", Mathf.Max(0, PlayerPrefs.GetInt("agil_susp") + 1));
						}
					}	
					
					
					float barrainstallatosterzo = Screen.width*0.23f*PlayerPrefs.GetInt("agil_sterzo")/4;
					
					GUI.Label(new Rect(0, Screen.height*0.81f, Screen.width*0.23f, Screen.height*0.04f), "steering ", menulabel);
					
					GUI.Label(new Rect(0, Screen.height*0.85f, Screen.width*0.23f, Screen.height*0.03f), "", baseslider2);
					
					GUI.Label(new Rect(barrainstallatosterzo - Screen.width*0.23f, Screen.height*0.855f, Screen.width*0.23f, Screen.height*0.02f), "", topslider2);

					
					if (GUI.Button(new Rect(Screen.width*0.005f, Screen.height*0.81f, Screen.width*0.035f, Screen.height*0.04f), "-", button)) {
						
						click();
						PlayerPrefs.SetInt("agil_sterzo", Mathf.Max(0, PlayerPrefs.GetInt("agil_sterzo") - 1));
					}

					
					if (total < 7 && GUI.Button(new Rect(Screen.width*0.195f, Screen.height*0.81f, Screen.width*0.035f, Screen.height*0.04f), "+", button)) {

						click();
						// Same unlocked-level check as the engine, applied to steering.
						if(PlayerPrefs.GetInt("agil_sterzo_sbloccato") >= PlayerPrefs.GetInt("agil_sterzo") + 1){

							PlayerPrefs.SetInt("agil_sterzo",Mathf.Max(0, PlayerPrefs.GetInt("agil_sterzo") + 1));
						}
					}	
					
					#endregion
					

				}
				
				else {
				
					// Cars must be bought in order: only the next car after the unlocked count has
					// a working buy button. Example: with macchina_sbloccato at 2, car 3 can be
					// bought for 110000.
					if (PlayerPrefs.GetInt("macchina_sbloccato") + 1 == PlayerPrefs.GetInt("macchina")){


						if (GUI.Button(new Rect(Screen.width*0.55f, Screen.height*0.85f, Screen.width*0.2f, Screen.height*0.1f), "buy (" + costomacchina + ")", button)) {
							
							if (PlayerPrefs.GetInt("soldi") >= costomacchina){
								
								PlayerPrefs.SetInt("soldi", PlayerPrefs.GetInt("soldi") - costomacchina);

								PlayerPrefs.SetInt("macchina_sbloccato", PlayerPrefs.GetInt("macchina_sbloccato") + 1);
							
								
								ding();
							}
							
							else {
								
								click();
								labelattivo = true;
							}
						}
						
					}
					
					else if (PlayerPrefs.GetInt("macchina") > PlayerPrefs.GetInt("macchina_sbloccato") + 1) { 
						
						// Cars further ahead show their price drawn with the box style only, so
						// there is nothing to click.
						GUI.Label(new Rect(Screen.width*0.55f, Screen.height*0.85f, Screen.width*0.2f, Screen.height*0.1f), "buy (" + costomacchina + ")", box);
					}
				}

		
			
				#region entrata
				
				// The area enters once when the garage opens on this car. When the garage closes,
				// it exits once and locked previews revert to the values restored in Awake.
				if(!entrata && statomenu.garage && PlayerPrefs.GetInt("macchina", 0) == 3){
					
					garagemenu.enterRight(0.3f);
					entrata = true;
				}
				
				else if (entrata && !statomenu.garage){
					
					garagemenu.exitRight(0.2f);	
					entrata = false;

					//ripristino l'aspetto se esco senza equipaggiare la scelta
					if (colorescelto > PlayerPrefs.GetInt("agil_colore_sbloccato")) {
						
						colorescelto = coloreiniziale;
					}
					if (cerchionescelto > PlayerPrefs.GetInt("agil_cerchione_sbloccato")) {
						
						cerchionescelto = cerchioneiniziale;
					}

				}

				#endregion

				// Runs on every GUI call, so the saved choice and the material always match the
				// current selection.
				PlayerPrefs.SetInt("agil_colore", colorescelto);
				materiale.mainTexture = colori[colorescelto];

				PlayerPrefs.SetInt("agil_cerchione", cerchionescelto);
				materialecerchioni.mainTexture = coloricerchioni[cerchionescelto];
			}
		}
	}


	/// <summary>
	/// Success sound after a purchase, played from the AudioSource on the object named "Sole".
	/// </summary>
	void ding(){

		GameObject.Find("Sole").GetComponent<AudioSource>().Play();
	}
}
