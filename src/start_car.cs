/*
 * Runs the garage for one car and applies its upgrades. In the menu scene (level 0), a GUIArea
 * draws an IMGUI panel where the player previews colour and rim textures, buys the next colour,
 * rim or upgrade level with the soldi balance, and installs bought levels, all stored in
 * PlayerPrefs. The garage flag of the carica component on Main Camera decides when the panel
 * slides in or out, and Update keeps OnGUI drawing for half a second after it closes. In any other
 * scene, Awake reads the installed levels and writes them into the JCar's steering angle, dampers
 * and torque.
 */
using UnityEngine;

public class start_car : MonoBehaviour
{
	/// <summary>
	/// Built in Awake, OnEnable and OnDisable, but only in level 0, so it stays null in other
	/// scenes.
	/// </summary>
	private GUIArea garagemenu;
    /// <summary>
    /// Set only outside level 0, where Awake tunes it from the installed upgrade levels.
    /// </summary>
    private JCar valori;
	public GUISkin skin;
    /// <summary>
    /// Read only for its garage flag, and fetched only in level 0.
    /// </summary>
    private carica statomenu;
    /// <summary>
    /// Grid icons, where index i matches the texture colori[i] that goes on the material, so the
    /// same index picks from both arrays.
    /// </summary>
    public Texture[] previewcolori;
	public Texture[] colori;
	public Texture[] previewcerchioni;
    public Texture[] coloricerchioni;
	/// <summary>
	/// Shared materials, so setting mainTexture recolours every renderer that uses them.
	/// </summary>
	public Material materiale;
	public Material materialecerchioni;
	int currentActiveColore;
	/// <summary>
	/// True while the not enough money message is showing; tempo times how long it stays.
	/// </summary>
	bool labelattivo = false;
	float tempo = 0f;
	/// <summary>
	/// Grid selection, which may be a locked colour being previewed; coloreiniziale keeps the value
	/// Awake loaded, used as the fallback on leaving the garage.
	/// </summary>
	int colorescelto;
	int coloreiniziale;
	int cerchionescelto;
	int cerchioneiniziale;
	int costomacchina;
	bool entrata = false;
	/// <summary>
	/// Seconds since the garage last showed this car. It starts above 0.5, so OnGUI draws nothing
	/// until Update resets it, and outside level 0 Update never touches it, so the panel is never
	/// drawn there.
	/// </summary>
	float tempouscita= 0.6f;
	
	/// <summary>
	/// Click sound from the AudioSource on the Plane object, played only in level 0; it also marks
	/// a failed purchase.
	/// </summary>
	void click()
	{
		if (Application.loadedLevel==0)
		GameObject.Find("Plane").GetComponent<AudioSource>().Play();
	}
	/// <summary>
	/// Every enable or disable replaces the panel with a fresh GUIArea; here exitRight is called
	/// with 0.
	/// </summary>
	void OnDisable()
	{
	if (Application.loadedLevel==0)
		{
		garagemenu = new GUIArea(garagemenuFunction, new Vector2(1,1),"right");
		garagemenu.exitRight(0f);
		}	
    }
    /// <summary>
    /// Fresh panel on which enterRight is called with 0.3.
    /// </summary>
    void OnEnable()
	{
    if (Application.loadedLevel==0)
		{
		garagemenu = new GUIArea(garagemenuFunction, new Vector2(1,1),"right");
		garagemenu.enterRight(0.3f);
		}	
	}
	
    void Awake()
	{
	  if (Application.loadedLevel==0)
		{
		garagemenu = new GUIArea(garagemenuFunction, new Vector2(1,1),"right");
		garagemenu.exitRight(0f);
		}

  // A saved colour index above the unlocked count falls back to 0: saved 4 with 2 unlocked gives
  // 0. This catches a locked preview that garagemenuFunction saved to PlayerPrefs.
  if (PlayerPrefs.GetInt ("start_colore", 0) <= PlayerPrefs.GetInt ("start_colore_sbloccato", 0)) {
			colorescelto = PlayerPrefs.GetInt ("start_colore", 0);
			coloreiniziale=colorescelto;
		} else if (PlayerPrefs.GetInt ("start_colore", 0) > PlayerPrefs.GetInt ("start_colore_sbloccato", 0)) {
			colorescelto =0;
			coloreiniziale=colorescelto;
		}
  // Same rule for rims, against start_cerchione_sbloccato.
  if (PlayerPrefs.GetInt ("start_cerchione", 0) <= PlayerPrefs.GetInt ("start_cerchione_sbloccato", 0)) {
			cerchionescelto = PlayerPrefs.GetInt ("start_cerchione", 0);
			cerchioneiniziale=cerchionescelto;
		} else if (PlayerPrefs.GetInt ("start_cerchione", 0) > PlayerPrefs.GetInt ("start_cerchione_sbloccato", 0)) {
			 cerchionescelto =0;
			 cerchioneiniziale=cerchionescelto;
		}
		if (Application.loadedLevel!=0)
		{
	    valori=GetComponent<JCar>();
	    // Installed levels scale the car: steering 3 gives 24 + 4.5 = 28.5 degrees, suspension 2
	    // gives 600 damping, and engine 4 gives 960 + 180 = 1140 torque.
	    valori.maxSteerAngle = 24f+1.5f*PlayerPrefs.GetInt ("start_sterzo", 0);
        valori.dampers = 200+200*PlayerPrefs.GetInt ("start_susp", 0);
        valori.torque =960+45*PlayerPrefs.GetInt ("start_motore", 0);
		}
        else
        statomenu=GameObject.Find("Main Camera").GetComponent<carica>();
		// Puts the loaded choice on the shared materials; the index must lie inside colori and
		// coloricerchioni.
		materiale.mainTexture=colori[colorescelto];
		materialecerchioni.mainTexture=coloricerchioni[cerchionescelto];
    }
 
    void Update()
	{
	if (Application.loadedLevel==0)
		{
		// Holds tempouscita at 0 while the garage is open and macchina is 0, and otherwise lets it
		// grow, so OnGUI keeps drawing for about 0.5 s afterwards. Those frames are when
		// garagemenuFunction runs its exit branch.
		if (statomenu.garage && PlayerPrefs.GetInt ("macchina")==0 )
		{
		tempouscita = 0f;
		}
		else
		{
		tempouscita += Time.deltaTime;
		}
		}
	}

	private void OnGUI()
	{
    if (tempouscita <0.5f)
		{
	garagemenu.displayGUI();
		}
		}
    /// <summary>
    /// Passed to GUIArea as its draw function. Each time it runs, it also saves the current colour
    /// and rim choices and applies them to the materials.
    /// </summary>
    private void garagemenuFunction()
    {
	 GUI.skin = skin;
	 GUIStyle style = skin.GetStyle("menulabel");
	 GUIStyle style2 = skin.GetStyle("Label");
	 GUIStyle style3 = skin.GetStyle("Button");
	 GUIStyle style4 = skin.GetStyle("menulabel2");
     	// style sliders
	 GUIStyle base1 = skin.GetStyle("baseslider");
	 GUIStyle top1 = skin.GetStyle("topslider");
	 GUIStyle base2 = skin.GetStyle("baseslider2");
	 GUIStyle top2 = skin.GetStyle("topslider2");
     // GUI con size dinamico
	 style.fontSize = Screen.width/60;
	 style2.fontSize = Screen.width/60;
	 style4.fontSize = Screen.width/60;
	 style3.fontSize = Screen.width/50;
     // LABEL soldi insufficienti
	if (labelattivo)
	{
	// Advances once per frame, on the repaint, and hides the message after 1.5 s.
	if (Event.current.type == EventType.Repaint) tempo += Time.deltaTime;
	 if (tempo < 1.5f)
	  GUI.Label(new Rect(Screen.width*0.4f,Screen.height*0.35f,Screen.width*0.5f,Screen.height*0.5f),"not enough money",style);
	else
	{
	// Clearing both lets the next failed purchase show the message for a full 1.5 s.
	tempo = 0f;
	labelattivo =false;
	}
	}
	
		
	
	
	// The shop and installer appear only while the stored macchina value is 0. The enter and exit
	// handling and the saving at the end sit inside this block as well.
	if (Application.loadedLevel==0 && PlayerPrefs.GetInt ("macchina") == 0 )
	{
	
	// With macchina at 0, this holds unless macchina_sbloccato is negative, since GetInt returns 0
	// for a missing key.
	if (PlayerPrefs.GetInt("macchina_sbloccato")>=PlayerPrefs.GetInt("macchina"))
	{
	
    // Fixed stat text that does not follow the installed upgrades.
    GUI.Label (new Rect (Screen.width*0.26f, Screen.height*0.33f, Screen.width*0.5f, Screen.height*0.1f), "steering: 3.5", style2);
	GUI.Label (new Rect (Screen.width*0.26f, Screen.height*0.38f, Screen.width*0.5f, Screen.height*0.1f), "speed: 2.5", style2);
	GUI.Label (new Rect (Screen.width*0.26f, Screen.height*0.43f, Screen.width*0.5f, Screen.height*0.1f), "acceleration: 2.5", style2);
	GUI.Label (new Rect (Screen.width*0.26f, Screen.height*0.48f, Screen.width*0.5f, Screen.height*0.1f), "stability: 4", style2);
	GUI.Label (new Rect (Screen.width*0.26f, Screen.height*0.53f, Screen.width*0.5f, Screen.height*0.1f), "grip: 4", style2);
	
    // seleziona il colore
	GUI.Label (new Rect (Screen.width*0.06f, Screen.height*0.79f, Screen.width*0.5f, Screen.height*0.1f), "colors", style);
	// Any colour can be picked, locked ones included, so it can be previewed; the grid shows six
	// per row.
	colorescelto = GUI.SelectionGrid(new Rect(Screen.width*0.25f, Screen.height*0.87f,Screen.width*0.65f,Screen.height*0.12f),colorescelto,previewcolori,6);
	
	// seleziona i cerchioni
	GUI.Label (new Rect (Screen.width*0.05f, Screen.height*0.02f, Screen.width*0.5f, Screen.height*0.1f), "rims", style);
	// Rims, five per row, picked the same way as colours.
	cerchionescelto = GUI.SelectionGrid(new Rect(Screen.width*0.25f, Screen.height*0.1f,Screen.width*0.65f,Screen.height*0.15f),cerchionescelto,previewcerchioni,5);
	
	
	// acquisto colori e cerchioni
	if (colorescelto == PlayerPrefs.GetInt ("start_colore_sbloccato") + 1) {
			GUI.Label (new Rect (Screen.width*0.55f, Screen.height*0.79f, Screen.width*0.5f, Screen.height*0.1f), "cost: 7000", style);
		if (GUI.Button(new Rect(Screen.width*0.91f,Screen.height*0.91f,Screen.width*0.08f, Screen.height*0.07f), "buy", style3)) {
				if (PlayerPrefs.GetInt ("soldi") >= 7000) {
						PlayerPrefs.SetInt ("soldi", PlayerPrefs.GetInt ("soldi") - 7000);
						PlayerPrefs.SetInt ("start_colore_sbloccato", PlayerPrefs.GetInt ("start_colore_sbloccato") + 1);
						ding();
				}
				else 
				{
				click()  ;
				labelattivo =true;
				}
		}

}
	// Same scheme for rims, at 10000 each.
	if (cerchionescelto == PlayerPrefs.GetInt ("start_cerchione_sbloccato") + 1) {
			GUI.Label (new Rect (Screen.width*0.55f, Screen.height*0.02f, Screen.width*0.5f, Screen.height*0.1f), "cost: 10000", style);
	if (GUI.Button(new Rect(Screen.width*0.91f,Screen.height*0.14f,Screen.width*0.08f, Screen.height*0.07f), "buy", style3))  {
				if (PlayerPrefs.GetInt ("soldi") >= 10000) {
						PlayerPrefs.SetInt ("soldi", PlayerPrefs.GetInt ("soldi") - 10000);
						PlayerPrefs.SetInt ("start_cerchione_sbloccato", PlayerPrefs.GetInt ("start_cerchione_sbloccato") + 1);
						ding();
				}
				else {
				click()  ;
				labelattivo =true;
				}
		}
}
// UPGRADES ==========================================================================================================================

	GUI.Label (new Rect(0,Screen.height*0.005f,Screen.width*0.23f,Screen.height*0.5f), "upgrades", style4);
	// Engine price rises by 8000 per level bought: 12000, 20000, 28000 and 36000 for bought levels
	// 0 to 3.
	int costomotore =12000+ 8000 * PlayerPrefs.GetInt("start_motore_sbloccato");
	GUI.Label (new Rect(0,Screen.height*0.045f,Screen.width*0.23f,Screen.height*0.04f), "engine ", style);
	GUI.Label (new Rect(0,Screen.height*0.085f,Screen.width*0.23f,Screen.height*0.03f), string.Empty, base1);
	// Fill bar: the top image, as wide as the base, is shifted left by the unbought share. At 1000
	// px wide with 2 of 4 levels, the bar is 115 and x is -115, so 115 of its 230 px show.
	float barrasbloccatomotore = (Screen.width*0.23f)*PlayerPrefs.GetInt("start_motore_sbloccato")/4;
	GUI.Label (new Rect(barrasbloccatomotore-Screen.width*0.23f,Screen.height*0.09f,Screen.width*0.23f,Screen.height*0.02f), string.Empty, top1);
	// The buy button disappears once 4 levels are bought.
	if (PlayerPrefs.GetInt("start_motore_sbloccato")<4)
			if (GUI.Button(new Rect(Screen.width*0.015f, Screen.height*0.125f, Screen.width*0.2f, Screen.height*0.055f),"buy ("+ costomotore +")", style3)) {
				if (PlayerPrefs.GetInt ("soldi") >= costomotore) {
						PlayerPrefs.SetInt ("soldi", PlayerPrefs.GetInt ("soldi") - costomotore);
						PlayerPrefs.SetInt("start_motore_sbloccato", PlayerPrefs.GetInt ("start_motore_sbloccato") +1);
						ding();
			}
				else 
				{
				click()  ;
				labelattivo =true;
				}
		}
	
	// Suspension levels cost 6000, 12000, 18000 and 24000.
	int costosospensioni =6000+ 6000 * PlayerPrefs.GetInt("start_susp_sbloccato");
	GUI.Label (new Rect(0,Screen.height*0.2f,Screen.width*0.23f,Screen.height*0.04f), "suspensions ", style);
	GUI.Label (new Rect(0,Screen.height*0.24f,Screen.width*0.23f,Screen.height*0.03f), string.Empty, base1);
	float barrasbloccatosusp = (Screen.width*0.23f)*PlayerPrefs.GetInt("start_susp_sbloccato")/4;
	GUI.Label (new Rect(barrasbloccatosusp-Screen.width*0.23f,Screen.height*0.245f,Screen.width*0.23f,Screen.height*0.02f), string.Empty, top1);
	if (PlayerPrefs.GetInt("start_susp_sbloccato")<4)
			if (GUI.Button(new Rect(Screen.width*0.015f, Screen.height*0.28f, Screen.width*0.2f, Screen.height*0.055f), "buy ("+ costosospensioni +")", style3)) {
				if (PlayerPrefs.GetInt ("soldi") >= costosospensioni) {
						PlayerPrefs.SetInt ("soldi", PlayerPrefs.GetInt ("soldi") - costosospensioni);
						PlayerPrefs.SetInt("start_susp_sbloccato", PlayerPrefs.GetInt ("start_susp_sbloccato") +1);
						ding();
			}
			else 
				{
				click()  ;
				labelattivo =true;
				}
			}
		
			
	// Steering levels cost 10000, 17000, 24000 and 31000.
	int costosterzo =10000+ 7000 * PlayerPrefs.GetInt("start_sterzo_sbloccato");
	GUI.Label (new Rect(0,Screen.height*0.35f,Screen.width*0.23f,Screen.height*0.04f), "steering ", style);
	GUI.Label (new Rect(0,Screen.height*0.39f,Screen.width*0.23f,Screen.height*0.03f), string.Empty, base1);
	float barrasbloccatosterzo = (Screen.width*0.23f)*PlayerPrefs.GetInt("start_sterzo_sbloccato")/4;
	GUI.Label (new Rect(barrasbloccatosterzo-Screen.width*0.23f,Screen.height*0.395f,Screen.width*0.23f,Screen.height*0.02f), string.Empty, top1);
	if (PlayerPrefs.GetInt("start_sterzo_sbloccato")<4)
			if (GUI.Button(new Rect(Screen.width*0.015f, Screen.height*0.43f, Screen.width*0.2f, Screen.height*0.055f),"buy ("+ costosterzo +")", style3)) {
				if (PlayerPrefs.GetInt ("soldi") >= costosterzo) {
						PlayerPrefs.SetInt ("soldi", PlayerPrefs.GetInt ("soldi") - costosterzo);
						PlayerPrefs.SetInt("start_sterzo_sbloccato", PlayerPrefs.GetInt ("start_sterzo_sbloccato") +1);
						ding();
			}
			else 
				{
				click()  ;
				labelattivo =true;
				}
			}
// installa UPGRADES ==========================================================================================================================
		int installati = PlayerPrefs.GetInt ("start_motore") + PlayerPrefs.GetInt("start_sterzo") + PlayerPrefs.GetInt("start_susp");
		// Engine, suspension and steering share a cap of 7 installed levels, out of the 12 that
		// can be bought.
		GUI.Label (new Rect(0,Screen.height*0.55f,Screen.width*0.23f,Screen.height*0.34f), "installed  "+installati+" / 7", style4);
		
	float barrainstallatomotore = (Screen.width*0.23f)*PlayerPrefs.GetInt("start_motore")/4;
	GUI.Label (new Rect(0,Screen.height*0.59f,Screen.width*0.23f,Screen.height*0.04f), "engine ", style);
	GUI.Label (new Rect(0,Screen.height*0.63f,Screen.width*0.23f,Screen.height*0.03f), string.Empty, base2);
	
	GUI.Label (new Rect(barrainstallatomotore-Screen.width*0.23f,Screen.height*0.635f,Screen.width*0.23f,Screen.height*0.02f), string.Empty, top2);
	// Minus clamps at 0 and needs no unlock check.
	if (GUI.Button(new Rect(Screen.width*0.005f, Screen.height*0.59f, Screen.width*0.035f, Screen.height*0.04f),"-", style3))
	{ 
	click();
	PlayerPrefs.SetInt ("start_motore", Mathf.Max (0, PlayerPrefs.GetInt ("start_motore") -1));
	}
	// Plus shows only under the shared cap of 7 and installs only a level already bought: with 2
	// engine levels bought and 2 installed, the click sounds but nothing changes.
	if (installati < 7)
			if (GUI.Button(new Rect(Screen.width*0.195f, Screen.height*0.59f, Screen.width*0.035f, Screen.height*0.04f),"+", style3))  
	{
	click(); 
	if (PlayerPrefs.GetInt("start_motore_sbloccato")>=PlayerPrefs.GetInt("start_motore")+1)
	       {
	      PlayerPrefs.SetInt ("start_motore", Mathf.Max(0, PlayerPrefs.GetInt ("start_motore") +1));
	       }
	}
	
	float barrainstallatosusp = (Screen.width*0.23f)*PlayerPrefs.GetInt("start_susp")/4;
	GUI.Label (new Rect(0,Screen.height*0.7f,Screen.width*0.23f,Screen.height*0.04f), "suspension ", style);
	GUI.Label (new Rect(0,Screen.height*0.74f,Screen.width*0.23f,Screen.height*0.03f), string.Empty, base2);
	
	GUI.Label (new Rect(barrainstallatosusp-Screen.width*0.23f,Screen.height*0.745f,Screen.width*0.23f,Screen.height*0.02f), string.Empty, top2);
	// Same clamp at 0 for suspension; this button plays no click.
	if (GUI.Button(new Rect(Screen.width*0.005f, Screen.height*0.7f, Screen.width*0.035f, Screen.height*0.04f),"-", style3))
	PlayerPrefs.SetInt ("start_susp", Mathf.Max (0,PlayerPrefs.GetInt ("start_susp")-1));
	if (installati < 7)
			if (GUI.Button(new Rect(Screen.width*0.195f, Screen.height*0.7f, Screen.width*0.035f, Screen.height*0.04f),"+", style3))
	{
	click(); 
	if (PlayerPrefs.GetInt("start_susp_sbloccato")>=PlayerPrefs.GetInt("start_susp")+1)
	    {
		PlayerPrefs.SetInt ("start_susp", Mathf.Max (0, PlayerPrefs.GetInt ("start_susp")+1));
		}

	}
	
	float barrainstallatosterzo = (Screen.width*0.23f)*PlayerPrefs.GetInt("start_sterzo")/4;
	GUI.Label (new Rect(0,Screen.height*0.81f,Screen.width*0.23f,Screen.height*0.04f), "steering ", style);
	GUI.Label (new Rect(0,Screen.height*0.85f,Screen.width*0.23f,Screen.height*0.03f), string.Empty, base2);
	
	GUI.Label (new Rect(barrainstallatosterzo-Screen.width*0.23f,Screen.height*0.855f,Screen.width*0.23f,Screen.height*0.02f), string.Empty, top2);
	if (GUI.Button(new Rect(Screen.width*0.005f, Screen.height*0.81f, Screen.width*0.035f, Screen.height*0.04f),"-", style3))
	PlayerPrefs.SetInt ("start_sterzo", Mathf.Max (0, PlayerPrefs.GetInt ("start_sterzo") -1));
	if (installati < 7)
			if (GUI.Button(new Rect(Screen.width*0.195f, Screen.height*0.81f, Screen.width*0.035f, Screen.height*0.04f),"+", style3))
	{
	click(); 
	if (PlayerPrefs.GetInt("start_sterzo_sbloccato")>= PlayerPrefs.GetInt("start_sterzo")+1)
	       {
	       PlayerPrefs.SetInt ("start_sterzo", Mathf.Max (0, PlayerPrefs.GetInt ("start_sterzo") +1));
		   }
		}
		
	     }      
	// Slides the panel in once per garage visit, and entrata keeps the call from repeating on
	// later runs.
	if (statomenu.garage && !entrata && PlayerPrefs.GetInt("macchina",0) == 0 )
		{
		garagemenu.enterRight(0.3f);
		entrata = true;
		}
		else if (!statomenu.garage && entrata)
		{
		// On leaving, a colour or rim that is still locked goes back to the value Awake loaded,
		// not to the last owned choice made in the garage.
		garagemenu.exitRight(0.2f);
		entrata = false;
        if (colorescelto>PlayerPrefs.GetInt("start_colore_sbloccato"))
        colorescelto =coloreiniziale;
        if (cerchionescelto >PlayerPrefs.GetInt("start_cerchione_sbloccato"))
        cerchionescelto =cerchioneiniziale;
		
		}
	

	// Saved and applied on every run, so a preview shows on the car at once; Awake resets a locked
	// index saved here on the next load.
	PlayerPrefs.SetInt ("start_colore", colorescelto); 
	materiale.mainTexture=colori[colorescelto];
	PlayerPrefs.SetInt ("start_cerchione", cerchionescelto);
	materialecerchioni.mainTexture=coloricerchioni[cerchionescelto];
	}
	}
	// suono ding ====
	void ding()
	{
		// Success sound from the AudioSource on the Sole object, played after each purchase.
		GameObject.Find("Sole").GetComponent<AudioSource>().Play();
	}
}
