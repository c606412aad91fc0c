/*
 * Runs the garage menu for one car model in the main menu scene, and in any other scene applies
 * that model's saved upgrades to the car. All state lives in PlayerPrefs: money, the selected car,
 * which paint and rim slots and upgrade levels are unlocked, and which levels are installed.
 * Update and OnGUI share a timer that keeps the sliding menu drawn briefly after the garage
 * closes. garagemenuFunction, called through the GUIArea, draws the shop and install controls and
 * spends money. On every GUI pass it also writes the chosen paint and rims to both PlayerPrefs and
 * the materials.
 */
using UnityEngine;

public class speed_car : MonoBehaviour {
	
	private GUIArea garagemenu;
	private JCar valori;
	public GUISkin skin;
	private carica statomenu;
	public Texture[] previewcolori;//tutti i colori
	public Texture[] colori;//tutti i colori
	public Texture[] previewcerchioni;
	public Texture[] coloricerchioni;
	public Material materiale;
	public Material materialecerchioni;
	private int currentActiveColore;
	/// <summary>
	/// Set by any failed purchase; while true, garagemenuFunction shows the money warning until
	/// tempo reaches 1.5 seconds, then clears both.
	/// </summary>
	private bool labelattivo;
	private float tempo;
	/// <summary>
	/// Selected paint index into colori and previewcolori; it can point past the unlocked slots
	/// while the player previews a color for sale. cerchionescelto does the same for rims.
	/// </summary>
	private int colorescelto;
	/// <summary>
	/// Paint index that was valid when Awake ran, restored if the garage closes on a locked
	/// selection; cerchioneiniziale does the same for rims.
	/// </summary>
	private int coloreiniziale;
	private int cerchionescelto;
	private int cerchioneiniziale;
	private int costomacchina;
	/// <summary>
	/// True while the menu has been slid in for this car, so enterRight and exitRight each run once
	/// per garage visit.
	/// </summary>
	private bool entrata;
	/// <summary>
	/// Seconds since the garage last showed this car; OnGUI draws only below 0.5, so starting at
	/// 0.6 keeps the menu hidden until Update resets it.
	/// </summary>
	private float tempouscita=0.6f;
	
	
	
	/// <summary>
	/// Plays the sound on the object named Plane, only in scene 0; it is used for button presses
	/// and failed purchases.
	/// </summary>
	void click()
	{	
		if(Application.loadedLevel==0)
		{
			GameObject.Find("Plane").GetComponent<AudioSource>().Play();
		}
	}
	
	/// <summary>
	/// Replaces the GUIArea with a fresh one and puts it off screen at once, so a later enable
	/// starts its slide from outside.
	/// </summary>
	void OnDisable ()
	{
		if(Application.loadedLevel==0)
		{
		garagemenu = new GUIArea(garagemenuFunction,new Vector2(1f,1f),"right");
		garagemenu.exitRight(0.0f); 
			
		}
	}
	
	/// <summary>
	/// Slides a fresh menu in over 0.3 seconds whenever the component is enabled in the menu scene.
	/// </summary>
	void OnEnable ()
	{
		if(Application.loadedLevel==0)
		{
		garagemenu = new GUIArea(garagemenuFunction,new Vector2(1f,1f),"right");
		garagemenu.enterRight(0.3f);
		}
	}
		
	void Awake (){
		if(Application.loadedLevel==0)
		{
		garagemenu = new GUIArea(garagemenuFunction,new Vector2(1f,1f),"right");
		garagemenu.exitRight(0.0f);
		
		}
		
	
		
		// Clamps the saved paint to the unlocked range: a saved index above
		// speed_colore_sbloccato, for example 3 with 1 unlocked, falls back to slot 0. Rims below
		// follow the same rule.
		if(PlayerPrefs.GetInt("speed_colore",0)<=PlayerPrefs.GetInt("speed_colore_sbloccato",0))
		{
		colorescelto=PlayerPrefs.GetInt("speed_colore",0);
			coloreiniziale=colorescelto;
		}
		else if(PlayerPrefs.GetInt("speed_colore",0) > PlayerPrefs.GetInt("speed_colore_sbloccato",0))
		{
			colorescelto=0;
			coloreiniziale=colorescelto;
		}
		
		if(PlayerPrefs.GetInt("speed_cerchione",0)<=PlayerPrefs.GetInt("speed_cerchione_sbloccato",0))
		{
		cerchionescelto=PlayerPrefs.GetInt("speed_cerchione",0);
			cerchioneiniziale=cerchionescelto;
		}
		else if(PlayerPrefs.GetInt("speed_cerchione",0) >PlayerPrefs.GetInt("speed_cerchione_sbloccato",0) )
		{
			cerchionescelto=0;
			cerchioneiniziale=cerchionescelto;
		}
		
		
		
		// In a race scene the installed levels tune the JCar: steering level 2 gives maxSteerAngle
		// 15+2.5*2 = 20, suspension level 1 gives dampers 44, and engine level 3 gives torque
		// 1000+50*3 = 1150.
		if(Application.loadedLevel!=0)//se sono in gioco
		{
			valori=GetComponent<JCar>();	
			valori.maxSteerAngle=15+2.5f*PlayerPrefs.GetInt("speed_sterzo",0);
			valori.dampers=40+4*PlayerPrefs.GetInt("speed_susp",0);
            valori.torque=1000+50*PlayerPrefs.GetInt("speed_motore",0);
		}
		else
		{
			// Only the menu scene fetches the carica whose garage flag Update and
			// garagemenuFunction read; elsewhere statomenu stays null, and those paths check the
			// scene first.
			statomenu=GameObject.Find("Main Camera").GetComponent<carica>();
		}
		
		// Applies the clamped choices to the materials, so the car shows them before any GUI pass.
		materiale.mainTexture=colori[colorescelto];
		materialecerchioni.mainTexture=coloricerchioni[cerchionescelto];
	
		}
	
	void Update ()
	{
		if(Application.loadedLevel==0)
		{
			// While the garage is open on car 4 the timer stays at zero. Once either condition
			// changes it counts up, so OnGUI keeps drawing for about half a second while
			// exitRight(0.2f) plays.
			if(statomenu.garage && PlayerPrefs.GetInt("macchina")==4)
			{
				tempouscita=0.0f;
			}
			else
			{
			tempouscita+=Time.deltaTime;
			}
		}
	}
	
	void OnGUI() 
	{	

			// Outside scene 0, Update never advances tempouscita, so it stays at its 0.6 start and
			// no menu is drawn there.
			if(tempouscita<0.5f)
			{
			garagemenu.displayGUI();
			}

	}
	
	/// <summary>
	/// Draws the whole garage panel and performs every purchase. OnGUI runs once per GUI event,
	/// several times a frame, so every step here repeats per event unless it is gated.
	/// </summary>
	void garagemenuFunction ()
	{
			GUI.skin=skin;

		GUIStyle menulabel=skin.GetStyle("menulabel");
		GUIStyle Label=skin.GetStyle("Label");
		GUIStyle Button=skin.GetStyle("Button");
		GUIStyle Box=skin.GetStyle("Box");
		GUIStyle menulabel2=skin.GetStyle("menulabel2");
		GUIStyle baseslider=skin.GetStyle("baseslider");
		GUIStyle topslider=skin.GetStyle("topslider");
		GUIStyle baseslider2=skin.GetStyle("baseslider2");
		GUIStyle topslider2=skin.GetStyle("topslider2");
			
		// Font sizes follow screen width with integer division: a 1200-pixel-wide screen gives 20
		// for labels and 24 for buttons and boxes.
		menulabel.fontSize=Screen.width/60;
		Label.fontSize=Screen.width/60;
		menulabel2.fontSize=Screen.width/60;
		Button.fontSize=Screen.width/50;
		Box.fontSize=Screen.width/50;
		
		
		if(labelattivo){//scritta errore soldi
			// Only Repaint adds deltaTime, because layout and input events also run this code and
			// would otherwise count each frame several times.
			if(Event.current.type==EventType.Repaint) tempo=tempo+Time.deltaTime;
			
			if(tempo<1.5f)//1.5 secondi visibile
			{
		GUI.Label(new Rect(Screen.width*0.4f,Screen.height*0.35f,Screen.width*0.5f, Screen.height*0.5f),"not enough money",menulabel);
			}
			else
			{
				tempo=0;
				labelattivo=false;
			}
		}
		
			if(Application.loadedLevel==0)
			{
			
			// Price of the car slot selected in the menu; for any other value of macchina it keeps
			// its last value.
			if(PlayerPrefs.GetInt("macchina")==1){
				costomacchina=70000;
			}
			else if(PlayerPrefs.GetInt("macchina")==2){
			 costomacchina=95000;
			}
			else if(PlayerPrefs.GetInt("macchina")==3){
			costomacchina=110000;
			}
			else if(PlayerPrefs.GetInt("macchina")==4){
			costomacchina=140000;
			}
			
			
			// Everything below applies to car 4 only; these fixed labels are its displayed
			// ratings.
			if(PlayerPrefs.GetInt("macchina")==4){	//stats pnz
			GUI.Label(new Rect(Screen.width*0.26f, Screen.height*0.33f, Screen.width*0.5f, Screen.height*0.1f),"steering: 2",Label);
			GUI.Label(new Rect(Screen.width*0.26f, Screen.height*0.38f, Screen.width*0.5f, Screen.height*0.1f),"speed: 5",Label);
			GUI.Label(new Rect(Screen.width*0.26f, Screen.height*0.43f, Screen.width*0.5f, Screen.height*0.1f),"acceleration: 4",Label);
			GUI.Label(new Rect(Screen.width*0.26f, Screen.height*0.48f, Screen.width*0.5f, Screen.height*0.1f),"stability: 2.5",Label);
			GUI.Label(new Rect(Screen.width*0.26f, Screen.height*0.53f, Screen.width*0.5f, Screen.height*0.1f),"grip: 3",Label);
			
			
			
			
			GUI.Label(new Rect(0f,Screen.height*0.005f,Screen.width*0.23f,Screen.height*0.5f),"upgrades",menulabel2);
			
			// Total installed levels across the three upgrades. The + buttons vanish at 7, so no
			// more than 7 of the 12 levels that can be unlocked are installed at once.
			int installati= PlayerPrefs.GetInt("speed_motore")+
					PlayerPrefs.GetInt("speed_sterzo")+
					PlayerPrefs.GetInt("speed_susp");
			
			
			GUI.Label(new Rect(0f,Screen.height*0.55f,Screen.width*0.23f,Screen.height*0.34f),"installed  "+installati+" / 7",menulabel2);
			
			
			// Paint, rims and upgrades appear only once the car itself is unlocked, meaning its
			// slot number is at most macchina_sbloccato.
			if(PlayerPrefs.GetInt("macchina_sbloccato")>=PlayerPrefs.GetInt("macchina"))
			{
			GUI.Label(new Rect(Screen.width*0.06f, Screen.height*0.79f, Screen.width*0.5f, Screen.height*0.1f),"colors",menulabel);
			colorescelto=GUI.SelectionGrid(new Rect(Screen.width*0.25f, Screen.height*0.87f, Screen.width*0.65f, Screen.height*0.12f),colorescelto,previewcolori,6);
				
				
			GUI.Label(new Rect(Screen.width*0.05f, Screen.height*0.02f, Screen.width*0.5f, Screen.height*0.1f),"rims",menulabel);
			cerchionescelto=GUI.SelectionGrid(new Rect(Screen.width*0.25f, Screen.height*0.1f, Screen.width*0.65f, Screen.height*0.15f),cerchionescelto,previewcerchioni,5);
				
				
			// The slot right after the last unlocked one is for sale, and picking it shows the
			// price and a buy button. Paying raises speed_colore_sbloccato by one, which makes the
			// current selection owned. Slots further on can be picked but offer nothing to buy.
			if(colorescelto==PlayerPrefs.GetInt("speed_colore_sbloccato")+1){
				GUI.Label(new Rect(Screen.width*0.55f, Screen.height*0.79f, Screen.width*0.5f, Screen.height*0.1f),"cost: 7000",menulabel);
				if(GUI.Button(new Rect(Screen.width*0.91f, Screen.height*0.91f, Screen.width*0.08f, Screen.height*0.07f), "buy",Button)){
					if(PlayerPrefs.GetInt("soldi")>=7000){
						PlayerPrefs.SetInt("soldi",PlayerPrefs.GetInt("soldi")-7000);
					PlayerPrefs.SetInt("speed_colore_sbloccato",PlayerPrefs.GetInt("speed_colore_sbloccato")+1);
						ding();
					}
					else
					{
					click();
					labelattivo=true;
					}
				}
			}
				
			// Same rule for rims, at 10000 each.
			if(cerchionescelto==PlayerPrefs.GetInt("speed_cerchione_sbloccato")+1){
				GUI.Label(new Rect(Screen.width*0.55f, Screen.height*0.02f, Screen.width*0.5f, Screen.height*0.1f),"cost: 10000",menulabel);
				if(GUI.Button(new Rect(Screen.width*0.91f, Screen.height*0.14f, Screen.width*0.08f, Screen.height*0.07f), "buy",Button)){
					if(PlayerPrefs.GetInt("soldi")>=10000){
						PlayerPrefs.SetInt("soldi",PlayerPrefs.GetInt("soldi")-10000);
					PlayerPrefs.SetInt("speed_cerchione_sbloccato",PlayerPrefs.GetInt("speed_cerchione_sbloccato")+1);
					ding();
					}
					else
					{
					click();
					labelattivo=true;
					}
				}
			}
				
				
			// Engine unlock prices rise with each level already bought: 12000, 20000, 28000 and
			// 36000 for levels 1 to 4.
			int costomotore=12000+8000*PlayerPrefs.GetInt("speed_motore_sbloccato");
			GUI.Label(new Rect(0f, Screen.height*0.045f, Screen.width*0.23f, Screen.height*0.04f), "engine ",menulabel);
			GUI.Label(new Rect(0f, Screen.height*0.085f, Screen.width*0.23f, Screen.height*0.03f), "",baseslider);
			// The top bar is shifted left by its own width, then right by the unlocked fraction.
			// With a 230-pixel bar and 2 of 4 levels, it starts at 115-230 = -115 and covers 0 to
			// 115.
			float barrasbloccatomotore= Screen.width*0.23f*PlayerPrefs.GetInt("speed_motore_sbloccato")/4;
			GUI.Label(new Rect(barrasbloccatomotore-Screen.width*0.23f,Screen.height*0.09f,Screen.width*0.23f,Screen.height*0.02f),"",topslider);
				
			// Buying stops at four levels, which also fills the bar's full width.
			if(PlayerPrefs.GetInt("speed_motore_sbloccato")<4)
			{
				if(GUI.Button(new Rect(Screen.width*0.015f,Screen.height*0.125f,Screen.width*0.2f,Screen.height*0.055f), "buy ("+costomotore+")",Button)){
					if(PlayerPrefs.GetInt("soldi")>=costomotore){PlayerPrefs.SetInt("soldi",PlayerPrefs.GetInt("soldi")-costomotore);
					PlayerPrefs.SetInt("speed_motore_sbloccato",PlayerPrefs.GetInt("speed_motore_sbloccato")+1);
						ding();}
					else
						{
						click();
						labelattivo=true;
						}
				}
			}
			
			
			// Suspension levels cost 6000, 12000, 18000 and 24000.
			int costosospensioni=6000+6000*PlayerPrefs.GetInt("speed_susp_sbloccato");
			GUI.Label(new Rect(0f, Screen.height*0.2f, Screen.width*0.23f, Screen.height*0.04f), "suspensions ",menulabel);
			GUI.Label(new Rect(0f, Screen.height*0.24f, Screen.width*0.23f, Screen.height*0.03f), "",baseslider);
			float barrasbloccatosusp= Screen.width*0.23f* PlayerPrefs.GetInt("speed_susp_sbloccato")/4;
			GUI.Label(new Rect(barrasbloccatosusp-Screen.width*0.23f,Screen.height*0.245f,Screen.width*0.23f,Screen.height*0.02f),"",topslider);
			if(PlayerPrefs.GetInt("speed_susp_sbloccato")<4)
			{if(
				GUI.Button(new Rect(Screen.width*0.015f,Screen.height*0.28f,Screen.width*0.2f,Screen.height*0.055f), "buy ("+costosospensioni+")",Button)){
					if(PlayerPrefs.GetInt("soldi")>=costosospensioni){PlayerPrefs.SetInt("soldi",PlayerPrefs.GetInt("soldi")-costosospensioni);
					PlayerPrefs.SetInt("speed_susp_sbloccato",PlayerPrefs.GetInt("speed_susp_sbloccato")+1);
						ding();
						}
					else
					{
					click();
					labelattivo=true;
					}
				}}
				
				
			// Steering levels cost 10000, 17000, 24000 and 31000.
			int costosterzo=10000+7000*PlayerPrefs.GetInt("speed_sterzo_sbloccato");
			GUI.Label(new Rect(0f, Screen.height*0.35f, Screen.width*0.23f, Screen.height*0.04f), "steering ",menulabel);
			GUI.Label(new Rect(0f, Screen.height*0.39f, Screen.width*0.23f, Screen.height*0.03f), "",baseslider);
			float barrasbloccatosterzo= Screen.width*0.23f* PlayerPrefs.GetInt("speed_sterzo_sbloccato")/4;
			GUI.Label(new Rect(barrasbloccatosterzo-Screen.width*0.23f,Screen.height*0.395f,Screen.width*0.23f,Screen.height*0.02f),"",topslider);
			if(PlayerPrefs.GetInt("speed_sterzo_sbloccato")<4)
			{if(
				GUI.Button(new Rect(Screen.width*0.015f,Screen.height*0.43f,Screen.width*0.2f,Screen.height*0.055f), "buy ("+costosterzo+")",Button)){
					if(PlayerPrefs.GetInt("soldi")>=costosterzo){PlayerPrefs.SetInt("soldi",PlayerPrefs.GetInt("soldi")-costosterzo);
					PlayerPrefs.SetInt("speed_sterzo_sbloccato",PlayerPrefs.GetInt("speed_sterzo_sbloccato")+1);
						ding();
						}
					else
					{
					click();
					labelattivo=true;
					}
				}}
				
				
				//UPGRADES
				
			float barrainstallatomotore=Screen.width*0.23f * PlayerPrefs.GetInt("speed_motore")/4;
			
			// Install bars use the same offset as the unlock bars but read the installed level,
			// which Awake applies to the JCar in a race.
			GUI.Label(new Rect(0f, Screen.height*0.59f, Screen.width*0.23f, Screen.height*0.04f), "engine ",menulabel);
			GUI.Label(new Rect(0f, Screen.height*0.63f, Screen.width*0.23f, Screen.height*0.03f), "",baseslider2);
			GUI.Label(new Rect(barrainstallatomotore-Screen.width*0.23f,Screen.height*0.635f,Screen.width*0.23f,Screen.height*0.02f),"",topslider2);
			
			// Removing a level is always allowed and stops at zero.
			if(GUI.Button(new Rect(Screen.width*0.005f,Screen.height*0.59f,Screen.width*0.03f,Screen.height*0.035f), "-",Button)){
				click();	
				PlayerPrefs.SetInt("speed_motore",Mathf.Max(0,PlayerPrefs.GetInt("speed_motore")-1));
				}
			if(installati<7 )
			{
				if(GUI.Button(new Rect(Screen.width*0.195f,Screen.height*0.59f,Screen.width*0.035f,Screen.height*0.04f), "+",Button)){
					click();
					// Adding needs an unlocked level above the installed one: with 2 unlocked and
					// 2 installed, + only plays the click.
					if(PlayerPrefs.GetInt("speed_motore_sbloccato")>=PlayerPrefs.GetInt("speed_motore")+1){
					PlayerPrefs.SetInt("speed_motore",Mathf.Max(0,PlayerPrefs.GetInt("speed_motore")+1));
					}

				}
			}
				
				
			float barrainstallatosusp=Screen.width*0.23f * PlayerPrefs.GetInt("speed_susp")/4;
			
			GUI.Label(new Rect(0f, Screen.height*0.7f, Screen.width*0.23f, Screen.height*0.04f), "suspension ",menulabel);
			GUI.Label(new Rect(0f, Screen.height*0.74f, Screen.width*0.23f, Screen.height*0.03f), "",baseslider2);
			GUI.Label(new Rect(barrainstallatosusp-Screen.width*0.23f,Screen.height*0.745f,Screen.width*0.23f,Screen.height*0.02f),"",topslider2);
			
			if(GUI.Button(new Rect(Screen.width*0.005f,Screen.height*0.7f,Screen.width*0.035f,Screen.height*0.04f), "-",Button)){
				click();	
				PlayerPrefs.SetInt("speed_susp",Mathf.Max(0,PlayerPrefs.GetInt("speed_susp")-1));
				}
			if(installati<7)
			{
				if(GUI.Button(new Rect(Screen.width*0.195f,Screen.height*0.7f,Screen.width*0.035f,Screen.height*0.04f), "+",Button)){
					click();
					if(PlayerPrefs.GetInt("speed_susp_sbloccato")>=PlayerPrefs.GetInt("speed_susp")+1){
					PlayerPrefs.SetInt("speed_susp",Mathf.Max(0,PlayerPrefs.GetInt("speed_susp")+1));
					}
				}
			}
				
				
			float barrainstallatosterzo=Screen.width*0.23f * PlayerPrefs.GetInt("speed_sterzo")/4;
			
			GUI.Label(new Rect(0f, Screen.height*0.81f, Screen.width*0.23f, Screen.height*0.04f), "steering ",menulabel);
			GUI.Label(new Rect(0f, Screen.height*0.85f, Screen.width*0.23f, Screen.height*0.03f), "",baseslider2);
			GUI.Label(new Rect(barrainstallatosterzo-Screen.width*0.23f,Screen.height*0.855f,Screen.width*0.23f,Screen.height*0.02f),"",topslider2);
			
			if(GUI.Button(new Rect(Screen.width*0.005f,Screen.height*0.81f,Screen.width*0.035f,Screen.height*0.04f), "-",Button)){
				click();	
				PlayerPrefs.SetInt("speed_sterzo",Mathf.Max(0,PlayerPrefs.GetInt("speed_sterzo")-1));
				}
			if(installati<7)
			{
				if(GUI.Button(new Rect(Screen.width*0.195f,Screen.height*0.81f,Screen.width*0.035f,Screen.height*0.04f), "+",Button)){
					click();
					if(PlayerPrefs.GetInt("speed_sterzo_sbloccato")>=PlayerPrefs.GetInt("speed_sterzo")+1){
					PlayerPrefs.SetInt("speed_sterzo",Mathf.Max(0,PlayerPrefs.GetInt("speed_sterzo")+1));
					}
				}
			}
			
			
			
			
			} else if(PlayerPrefs.GetInt("macchina_sbloccato")+1==PlayerPrefs.GetInt("macchina"))//se è il prox elemento per comprare
			{
				// The car right after the last unlocked one can be bought; buying raises
				// macchina_sbloccato, so the next GUI pass shows the customization.
				if(GUI.Button(new Rect(Screen.width*0.55f, Screen.height*0.85f, Screen.width*0.2f, Screen.height*0.1f),"buy ("+costomacchina+")",Button)){
					if(PlayerPrefs.GetInt("soldi")>=costomacchina){
						PlayerPrefs.SetInt("soldi",PlayerPrefs.GetInt("soldi")-costomacchina);
						PlayerPrefs.SetInt("macchina_sbloccato",PlayerPrefs.GetInt("macchina_sbloccato")+1);
					ding();
					}
					else
					{
						click();
						labelattivo=true;
					}
				}
			}
			else if(PlayerPrefs.GetInt("macchina")>PlayerPrefs.GetInt("macchina_sbloccato")+1)
			{
				// Cars beyond the next one for sale show their price as an inert box instead of a
				// button.
				GUI.Label(new Rect(Screen.width*0.55f, Screen.height*0.85f, Screen.width*0.2f, Screen.height*0.1f),"buy ("+costomacchina+")",Box);
			}
			
			// Slides the panel in once per garage visit with car 4 in view; entrata stops
			// enterRight from restarting on every GUI event.
			if(statomenu.garage && !entrata && PlayerPrefs.GetInt("macchina",0)==4)//se entro nel garage con pnz che vedo
			{
				garagemenu.enterRight(0.3f);//entro nel garage con pnz
				entrata=true;
			}
			else if(!statomenu.garage && entrata)
			{
				// On leaving, any previewed but unbought paint or rims fall back to the values
				// from Awake, so the car never keeps a locked look.
				garagemenu.exitRight(0.2f);
				entrata=false;
				
				if(colorescelto>PlayerPrefs.GetInt("speed_colore_sbloccato"))
				{
					colorescelto=coloreiniziale;
				}
		
				if(cerchionescelto>PlayerPrefs.GetInt("speed_cerchione_sbloccato"))
				{
					cerchionescelto=cerchioneiniziale;
				}
			}
			
			// The selection is saved and applied on every pass, which lets a locked choice show on
			// the car before it is bought.
			PlayerPrefs.SetInt("speed_colore",colorescelto);
			materiale.mainTexture=colori[colorescelto];
			PlayerPrefs.SetInt("speed_cerchione",cerchionescelto);
			materialecerchioni.mainTexture=coloricerchioni[cerchionescelto];
			

		}}
	}
	
	
	/// <summary>
	/// Plays the sound on the object named Sole after each successful purchase.
	/// </summary>
	void ding()
	{
		
		GameObject.Find("Sole").GetComponent<AudioSource>().Play();
	}


	
}
