/*
 * In scene 0 this component draws a sliding garage menu for car 1, where the player buys and
 * installs engine, suspension and steering levels, buys color and rim textures, and unlocks the
 * car by paying or by sharing a Facebook feed post. In any other scene it only applies the
 * installed levels to the JCar component on the same object. All progress lives in PlayerPrefs:
 * each "_sbloccato" key counts purchased levels or the highest unlocked index, and the matching
 * plain key holds the installed level or the selected index. Awake checks the saved choices and
 * applies textures. Update and OnGUI decide whether the menu is drawn. garagemenuFunction is the
 * GUIArea body that handles drawing, purchases and saving, and Callback grants the car after a
 * share that is not cancelled.
 */
using UnityEngine;
using Facebook;
using System.Collections.Generic;
using Facebook.MiniJSON;

public class FB_car : MonoBehaviour
{
	/// <summary>
	/// Built with garagemenuFunction as its drawing body and anchored "right". It is created only
	/// in scene 0 and is rebuilt in Awake, OnEnable and OnDisable.
	/// </summary>
	private GUIArea garagemenu;
	private JCar valori;
	/// <summary>
	/// The carica component on "Main Camera". Its garage flag drives both menu visibility and the
	/// enter and exit handling. It is assigned only in scene 0, and only scene-0 code reads it.
	/// </summary>
	private carica statomenu;
	public GUISkin skin;
	public Texture[] previewcolori;
	public Texture[] colori;
	public Texture[] previewcerchioni;
	public Texture[] coloricerchioni;
	public Material materiale,materialecerchioni;
	private int currentActiveColore;
	/// <summary>
	/// Set on a failed purchase. tempo then counts repaint time until the message expires, and both
	/// are reset.
	/// </summary>
	private bool labelattivo;
	private float tempo;
	/// <summary>
	/// Live selection index into colori and previewcolori. coloreiniziale keeps the index validated
	/// in Awake so it can be restored if the player leaves the garage with a color still locked.
	/// The two rim fields work the same way.
	/// </summary>
	private int colorescelto;
	private int coloreiniziale;
	private int cerchionescelto;
	private int cerchioneiniziale;
	/// <summary>
	/// Set only in the car-unlock branch, so it keeps its last value between GUI passes.
	/// </summary>
	private int costomacchina;
	/// <summary>
	/// True while the menu is entered, so that enterRight and exitRight each fire once for every
	/// change of the garage flag.
	/// </summary>
	private bool entrata;
	public bool IncludeFeedProperties=false;
	/// <summary>
	/// Seconds since the garage was last active. Starting at 0.6 means OnGUI draws nothing until
	/// Update sees the garage open. After the garage closes, the menu is still drawn for 0.5 s.
	/// </summary>
	private float tempouscita=0.6f;
    public string FeedToId = string.Empty;
    public string FeedLink = string.Empty;
    public string FeedLinkName = string.Empty;
    public string FeedLinkCaption = string.Empty;
    public string FeedLinkDescription = string.Empty;
    public string FeedPicture = string.Empty;
    public string FeedMediaSource = string.Empty;
    public string FeedActionName = string.Empty;
    public string FeedActionLink = string.Empty;
    public string FeedReference = string.Empty;

    /// <summary>
    /// Stays empty. It is passed to FB.Feed only when IncludeFeedProperties is set; otherwise null
    /// is passed.
    /// </summary>
    private Dictionary<string, string[]> FeedProperties = new Dictionary<string, string[]>();
	
	/// <summary>
	/// Receives the feed dialog result. It parses result.Text as a JSON object, and when there is
	/// no "cancelled" key it adds one to macchina_sbloccato. That makes macchina_sbloccato &gt;=
	/// macchina, so garagemenuFunction switches from the unlock screen to customization.
	/// </summary>
	protected void Callback(FBResult result)
	{
		var dict=Json.Deserialize(result.Text) as Dictionary<string, object>;
		if(!dict.ContainsKey("cancelled")){
			PlayerPrefs.SetInt("macchina_sbloccato",PlayerPrefs.GetInt("macchina_sbloccato")+1);
		}
	}
    /// <summary>
    /// Opens a feed dialog filled from the inspector Feed* strings. Its outcome goes to Callback.
    /// </summary>
    private void CallFBFeed()
    {
        Dictionary<string, string[]> feedProperties = null;
        if (this.IncludeFeedProperties)
        {
            feedProperties = FeedProperties;
        }
        FB.Feed(
        	toId: FeedToId,
            link: FeedLink,
            linkName: FeedLinkName,
            linkCaption: FeedLinkCaption,
            linkDescription: FeedLinkDescription,
            picture: FeedPicture,
            mediaSource: FeedMediaSource,
            actionName: FeedActionName,
            actionLink: FeedActionLink,
            reference: FeedReference,
            properties: feedProperties,
            callback: Callback
        );
    }

	/// <summary>
	/// Plays the AudioSource on the "Plane" object, which is looked up by name and only in scene 0.
	/// </summary>
	void click(){	
		if(Application.loadedLevel==0){
			GameObject.Find("Plane").GetComponent<AudioSource>().Play();
		}
	}
	/// <summary>
	/// A fresh GUIArea replaces the old one and is moved out with a delay of 0, so no state from
	/// the previous area carries over.
	/// </summary>
	void OnDisable(){
		if(Application.loadedLevel==0){
			garagemenu=new GUIArea(garagemenuFunction,new Vector2(1,1),"right");
			garagemenu.exitRight(0);
		}		
	}
	/// <summary>
	/// A fresh area enters with argument 0.3f each time the component is enabled in scene 0.
	/// </summary>
	void OnEnable(){
		if(Application.loadedLevel==0){
			garagemenu=new GUIArea(garagemenuFunction,new Vector2(1,1),"right");
			garagemenu.enterRight(0.3f);
		}
	}	
	void Awake(){
		if(Application.loadedLevel==0){
			garagemenu=new GUIArea(garagemenuFunction,new Vector2(1,1),"right");
			garagemenu.exitRight(0);
		}
		// A saved color is kept only if it does not exceed the highest unlocked index; otherwise
		// the choice falls back to index 0. Example: FB_colore 3 with FB_colore_sbloccato 1 gives
		// colorescelto 0. The else-if is just the complement.
		if(PlayerPrefs.GetInt("FB_colore",0)<=PlayerPrefs.GetInt("FB_colore_sbloccato",0)){
			colorescelto=PlayerPrefs.GetInt("FB_colore",0);
			coloreiniziale=colorescelto;
		}else if (PlayerPrefs.GetInt("FB_colore",0)>PlayerPrefs.GetInt("FB_colore_sbloccato",0)){
			colorescelto=0;
			coloreiniziale=colorescelto;
		}	
		// Same check for rims against FB_cerchione_sbloccato.
		if(PlayerPrefs.GetInt("FB_cerchione",0)<=PlayerPrefs.GetInt("FB_cerchione_sbloccato",0)){
			cerchionescelto=PlayerPrefs.GetInt("FB_cerchione",0);
			cerchioneiniziale=cerchionescelto;
		}else if (PlayerPrefs.GetInt("FB_cerchione",0)>PlayerPrefs.GetInt("FB_cerchione_sbloccato",0)){
			cerchionescelto=0;
			cerchioneiniziale=cerchionescelto;
		}
		// Outside scene 0, each installed level adds a fixed step. Example: FB_sterzo 2 gives
		// 17.5+2.5=20, FB_susp 1 gives 20+45=65, and FB_motore 3 gives 1020+120=1140.
		if(Application.loadedLevel!=0){
			valori=GetComponent<JCar>();
			valori.maxSteerAngle=17.5f+1.25f*PlayerPrefs.GetInt("FB_sterzo",0);
			valori.dampers=20+45*PlayerPrefs.GetInt("FB_susp",0);
			valori.torque=1020+40*PlayerPrefs.GetInt("FB_motore",0);
		}else{
			statomenu=GameObject.Find("Main Camera").GetComponent<carica>();
		}
		// Runs in every scene, so the indices must fall inside colori and coloricerchioni.
		materiale.mainTexture=colori[colorescelto];
		materialecerchioni.mainTexture=coloricerchioni[cerchionescelto];
	}
	/// <summary>
	/// While the garage is open with car 1 selected, tempouscita is pinned to 0; otherwise it grows
	/// each frame.
	/// </summary>
	void Update(){
		if(Application.loadedLevel==0){
			if(statomenu.garage&&PlayerPrefs.GetInt("macchina")==1){
				tempouscita=0;
			}else{
				tempouscita+=Time.deltaTime;
			}
		}
	}
	void OnGUI(){
		if(tempouscita<0.5f){
			garagemenu.displayGUI();
		}
	}
	private void garagemenuFunction(){
		//GUI area and automatic layout begins here
		GUI.skin=skin;
		GUIStyle labell=skin.GetStyle("menulabel");
		GUIStyle labell2=skin.GetStyle("Label");
		GUIStyle buttonn=skin.GetStyle("Button");
		GUIStyle boxx=skin.GetStyle("Box");
		GUIStyle labell3=skin.GetStyle("menulabel2");
		GUIStyle slider=skin.GetStyle("baseslider");
		GUIStyle slider2=skin.GetStyle("topslider");
		GUIStyle slider3=skin.GetStyle("baseslider2");
		GUIStyle slider4=skin.GetStyle("topslider2");
		// Font sizes scale with screen width using integer division. Example: a width of 1200
		// gives labels size 20 and buttons and boxes size 24.
		labell.fontSize=Screen.width/60;
		labell2.fontSize=Screen.width/60;
		labell3.fontSize=Screen.width/60;
		buttonn.fontSize=Screen.width/50;
		boxx.fontSize=Screen.width/50;
		// Everything below, including enter and exit handling and saving the selections, runs only
		// in scene 0 with car 1 selected.
		if(Application.loadedLevel==0&&PlayerPrefs.GetInt("macchina")==1){
		// The "not enough money" message stays for 1.5 s. OnGUI can run several times per frame, so
		// the timer advances on the repaint alone.
		if(labelattivo){
		if(Event.current.type==EventType.Repaint) tempo=tempo+Time.deltaTime;
		if(tempo<1.5f){
			GUI.Label(new Rect(Screen.width*0.4f,Screen.height*0.35f,Screen.width*0.5f,Screen.height*0.5f),"not enough money",labell);
		}else{
			tempo=0;
			labelattivo=false;
		}}
		// These stat labels are fixed text and do not change with upgrades.
		GUI.Label(new Rect(Screen.width*0.26f,Screen.height*0.33f,Screen.width*0.5f,Screen.height*0.1f),"steering: 3.5",labell2);
		GUI.Label(new Rect(Screen.width*0.26f,Screen.height*0.38f,Screen.width*0.5f,Screen.height*0.1f),"speed: 4",labell2);
		GUI.Label(new Rect(Screen.width*0.26f,Screen.height*0.43f,Screen.width*0.5f,Screen.height*0.1f),"acceleration: 4",labell2);
		GUI.Label(new Rect(Screen.width*0.26f,Screen.height*0.48f,Screen.width*0.5f,Screen.height*0.1f),"stability: 2.5",labell2);
		GUI.Label(new Rect(Screen.width*0.26f,Screen.height*0.53f,Screen.width*0.5f,Screen.height*0.1f),"grip: 2.5",labell2);
		GUI.Label(new Rect(0,Screen.height*0.005f,Screen.width*0.23f,Screen.height*0.5f),"upgrades",labell3);
		// Total installed levels across the three upgrades. Every "+" button is hidden once this
		// total reaches 7, and each upgrade can be bought up to 4 levels.
		int install=PlayerPrefs.GetInt("FB_motore")+PlayerPrefs.GetInt("FB_sterzo")+PlayerPrefs.GetInt("FB_susp");
		GUI.Label(new Rect(0,Screen.height*0.55f,Screen.width*0.23f,Screen.height*0.34f),"installed  "+install+" / 7",labell3);
		// The car counts as owned when macchina_sbloccato >= macchina, and only then is
		// customization shown.
		if(PlayerPrefs.GetInt("macchina_sbloccato")>=PlayerPrefs.GetInt("macchina")){
		//colori
		GUI.Label(new Rect(Screen.width*0.06f,Screen.height*0.79f,Screen.width*0.5f,Screen.height*0.1f),"colors",labell);
		colorescelto=GUI.SelectionGrid(new Rect(Screen.width*0.25f,Screen.height*0.87f,Screen.width*0.65f,Screen.height*0.12f),colorescelto,previewcolori,6);
		//cerchioni
		GUI.Label(new Rect(Screen.width*0.05f,Screen.height*0.02f,Screen.width*0.5f,Screen.height*0.1f),"rims",labell);
		cerchionescelto=GUI.SelectionGrid(new Rect(Screen.width*0.25f,Screen.height*0.1f,Screen.width*0.65f,Screen.height*0.15f),cerchionescelto,previewcerchioni,5);
		// Only the next locked color, one past the highest unlocked index, can be bought, so
		// colors unlock in order. Example: with FB_colore_sbloccato 2, the price and buy button
		// appear only when index 3 is selected.
		if(colorescelto==PlayerPrefs.GetInt("FB_colore_sbloccato")+1){
		GUI.Label(new Rect(Screen.width*0.55f,Screen.height*0.79f,Screen.width*0.5f,Screen.height*0.1f),"cost: 7000",labell);
		if(GUI.Button (new Rect(Screen.width*0.91f,Screen.height*0.91f,Screen.width*0.08f,Screen.height*0.07f),"buy",buttonn)){
			// The purchase succeeds only if "soldi" covers the price. A failure plays click and
			// starts the 1.5 s message.
			if(PlayerPrefs.GetInt("soldi")>=7000){
				PlayerPrefs.SetInt("soldi",PlayerPrefs.GetInt("soldi")-7000);
				PlayerPrefs.SetInt("FB_colore_sbloccato",PlayerPrefs.GetInt("FB_colore_sbloccato")+1);
				ding();
			}else{
				click();labelattivo=true;
			}
		}}
		// Same sequential unlock for rims, at 10000 each.
		if(cerchionescelto==PlayerPrefs.GetInt("FB_cerchione_sbloccato")+1){
		GUI.Label(new Rect(Screen.width*0.55f,Screen.height*0.02f,Screen.width*0.5f,Screen.height*0.1f),"cost: 10000",labell);
		if(GUI.Button (new Rect(Screen.width*0.91f,Screen.height*0.14f,Screen.width*0.08f,Screen.height*0.07f),"buy",buttonn)){
			if(PlayerPrefs.GetInt("soldi")>=10000){
				PlayerPrefs.SetInt("soldi",PlayerPrefs.GetInt("soldi")-10000);
				PlayerPrefs.SetInt("FB_cerchione_sbloccato",PlayerPrefs.GetInt("FB_cerchione_sbloccato")+1);
				ding();
			}else{
				click();labelattivo=true;
			}
		}	
		}
		// The price rises 8000 for each engine level bought: 12000, 20000, 28000, 36000. The buy
		// button disappears at 4.
		int costomotore=12000+8000*PlayerPrefs.GetInt("FB_motore_sbloccato");		
		GUI.Label(new Rect(0,Screen.height*0.045f,Screen.width*0.23f,Screen.height*0.04f),"engine ",labell);
		GUI.Label(new Rect(0,Screen.height*0.085f,Screen.width*0.23f,Screen.height*0.03f),"",slider);
		// The top bar is drawn one full bar width to the left of this offset, so its right edge
		// lands at level/4 of the bar. Example: width 1000 and level 1 puts it from -172.5 to
		// 57.5.
		float sliderfacebookmotore=Screen.width*0.23f*PlayerPrefs.GetInt("FB_motore_sbloccato")/4;
		GUI.Label (new Rect(sliderfacebookmotore-Screen.width*0.23f,Screen.height*0.09f,Screen.width*0.23f,Screen.height*0.02f),"",slider2);
		if (PlayerPrefs.GetInt("FB_motore_sbloccato")<4 && GUI.Button( new Rect (Screen.width*0.015f, Screen.height*0.125f, Screen.width*0.2f, Screen.height*0.055f), "buy ("+costomotore+")",buttonn)) {
			if(PlayerPrefs.GetInt("soldi")>=costomotore){
				PlayerPrefs.SetInt("soldi",PlayerPrefs.GetInt("soldi")-costomotore);
				PlayerPrefs.SetInt("FB_motore_sbloccato",PlayerPrefs.GetInt("FB_motore_sbloccato")+1);
				ding();
			}else{
				click();labelattivo=true;
			}
		}	
		// Suspension prices: 6000, 12000, 18000, 24000.
		int costosospensioni=6000+6000*PlayerPrefs.GetInt("FB_susp_sbloccato");		
		GUI.Label(new Rect(0,Screen.height*0.2f,Screen.width*0.23f,Screen.height*0.04f),"suspensions ",labell);
		GUI.Label(new Rect(0,Screen.height*0.24f,Screen.width*0.23f,Screen.height*0.03f),"",slider);
		float sliderfacebooksusp=Screen.width*0.23f*PlayerPrefs.GetInt("FB_susp_sbloccato")/4;
		GUI.Label (new Rect(sliderfacebooksusp-Screen.width*0.23f,Screen.height*0.245f,Screen.width*0.23f,Screen.height*0.02f),"",slider2);
		if (PlayerPrefs.GetInt("FB_susp_sbloccato")<4 && GUI.Button( new Rect (Screen.width*0.015f,  Screen.height*0.28f, Screen.width*0.2f, Screen.height*0.055f), "buy ("+costosospensioni+")",buttonn)) {
			if(PlayerPrefs.GetInt("soldi")>=costosospensioni){
				PlayerPrefs.SetInt("soldi",PlayerPrefs.GetInt("soldi")-costosospensioni);
				PlayerPrefs.SetInt("FB_susp_sbloccato",PlayerPrefs.GetInt("FB_susp_sbloccato")+1);
				ding();
			}else{
				click();labelattivo=true;
			}
		}	
		// Steering prices: 10000, 17000, 24000, 31000.
		int costosterzo=10000+7000*PlayerPrefs.GetInt("FB_sterzo_sbloccato");		
		GUI.Label(new Rect(0,Screen.height*0.35f,Screen.width*0.23f,Screen.height*0.04f),"steering ",labell);
		GUI.Label(new Rect(0,Screen.height*0.39f,Screen.width*0.23f,Screen.height*0.03f),"",slider);
		float sliderfacebooksterzo=Screen.width*0.23f*PlayerPrefs.GetInt("FB_sterzo_sbloccato")/4;
		GUI.Label (new Rect(sliderfacebooksterzo-Screen.width*0.23f,Screen.height*0.395f,Screen.width*0.23f,Screen.height*0.02f),"",slider2);
		if (PlayerPrefs.GetInt("FB_sterzo_sbloccato")<4 && GUI.Button( new Rect (Screen.width*0.015f,  Screen.height*0.43f, Screen.width*0.2f, Screen.height*0.055f), "buy ("+costosterzo+")",buttonn)) {
			if(PlayerPrefs.GetInt("soldi")>=costosterzo){
				PlayerPrefs.SetInt("soldi",PlayerPrefs.GetInt("soldi")-costosterzo);
				PlayerPrefs.SetInt("FB_sterzo_sbloccato",PlayerPrefs.GetInt("FB_sterzo_sbloccato")+1);
				ding();
			}else{
				click();labelattivo=true;
			}
		}	
		// The installed-level bars use the same geometry as the purchased-level bars, with the
		// second pair of slider styles.
		float spostamento=Screen.width*0.23f*PlayerPrefs.GetInt("FB_motore")/4;
		GUI.Label(new Rect(0,Screen.height*0.59f,Screen.width*0.23f,Screen.height*0.04f),"engine ",labell);
		GUI.Label(new Rect(0,Screen.height*0.63f,Screen.width*0.23f,Screen.height*0.03f),"",slider3);
		GUI.Label (new Rect(spostamento-Screen.width*0.23f,Screen.height*0.635f,Screen.width*0.23f,Screen.height*0.02f),"",slider4);
		// "-" never drops the level below 0, because Mathf.Max clamps it.
		if(GUI.Button (new Rect (Screen.width*0.005f,Screen.height*0.59f,Screen.width*0.035f,Screen.height*0.04f),"-",buttonn)){
			click();
			PlayerPrefs.SetInt("FB_motore",Mathf.Max(0,PlayerPrefs.GetInt("FB_motore")-1));
		}
		// "+" raises the installed level only when more levels are bought than installed; the
		// click sound plays either way.
		if(install<7&&GUI.Button (new Rect (Screen.width*0.195f,Screen.height*0.59f,Screen.width*0.035f,Screen.height*0.04f),"+",buttonn)){
			click();	
			if(PlayerPrefs.GetInt("FB_motore_sbloccato")>=PlayerPrefs.GetInt("FB_motore")+1){
			PlayerPrefs.SetInt("FB_motore",Mathf.Max(0,PlayerPrefs.GetInt("FB_motore")+1));
			}
		}
		float spostamento2=Screen.width*0.23f*PlayerPrefs.GetInt("FB_susp")/4;
		GUI.Label(new Rect(0,Screen.height*0.7f,Screen.width*0.23f,Screen.height*0.04f),"suspension ",labell);
		GUI.Label(new Rect(0,Screen.height*0.74f,Screen.width*0.23f,Screen.height*0.03f),"",slider3);
		GUI.Label (new Rect(spostamento2-Screen.width*0.23f,Screen.height*0.745f,Screen.width*0.23f,Screen.height*0.02f),"",slider4);
		if(GUI.Button (new Rect (Screen.width*0.005f,Screen.height*0.7f,Screen.width*0.035f,Screen.height*0.04f),"-",buttonn)){
			click();
			PlayerPrefs.SetInt("FB_susp",Mathf.Max(0,PlayerPrefs.GetInt("FB_susp")-1));
		}
		if(install<7&&GUI.Button (new Rect (Screen.width*0.195f,Screen.height*0.7f,Screen.width*0.035f,Screen.height*0.04f),"+",buttonn)){
			click();	
			if(PlayerPrefs.GetInt("FB_susp_sbloccato")>=PlayerPrefs.GetInt("FB_susp")+1){
			PlayerPrefs.SetInt("FB_susp",Mathf.Max(0,PlayerPrefs.GetInt("FB_susp")+1));
			}
		}
		float spostamento3=Screen.width*0.23f*PlayerPrefs.GetInt("FB_sterzo")/4;
		GUI.Label(new Rect(0,Screen.height*0.81f,Screen.width*0.23f,Screen.height*0.04f),"steering ",labell);
		GUI.Label(new Rect(0,Screen.height*0.85f,Screen.width*0.23f,Screen.height*0.03f),"",slider3);
		GUI.Label (new Rect(spostamento3-Screen.width*0.23f,Screen.height*0.855f,Screen.width*0.23f,Screen.height*0.02f),"",slider4);
		if(GUI.Button (new Rect (Screen.width*0.005f,Screen.height*0.81f,Screen.width*0.035f,Screen.height*0.04f),"-",buttonn)){
			click();
			PlayerPrefs.SetInt("FB_sterzo",Mathf.Max(0,PlayerPrefs.GetInt("FB_sterzo")-1));
		}
		if(install<7&&GUI.Button (new Rect (Screen.width*0.195f,Screen.height*0.81f,Screen.width*0.035f,Screen.height*0.04f),"+",buttonn)){
			click();	
			if(PlayerPrefs.GetInt("FB_sterzo_sbloccato")>=PlayerPrefs.GetInt("FB_sterzo")+1){
				PlayerPrefs.SetInt("FB_sterzo",Mathf.Max(0,PlayerPrefs.GetInt("FB_sterzo")+1));
			}
		}
		}else if(PlayerPrefs.GetInt("macchina_sbloccato")+1==PlayerPrefs.GetInt("macchina")){
			if(PlayerPrefs.GetInt("macchina")==1){
				costomacchina=70000;
			}else if(PlayerPrefs.GetInt("macchina")==2){
				costomacchina=95000;
			}else if(PlayerPrefs.GetInt("macchina")==3){
				costomacchina=110000;
			}else if(PlayerPrefs.GetInt("macchina")==4){
				costomacchina=140000;
			}
			// Paying raises macchina_sbloccato exactly as a completed share does in Callback.
			if(GUI.Button (new Rect (Screen.width*0.35f,Screen.height*0.85f,Screen.width*0.2f,Screen.height*0.1f),"buy ("+costomacchina+")",buttonn)){
				if(PlayerPrefs.GetInt("soldi")>=costomacchina){
					PlayerPrefs.SetInt("soldi",PlayerPrefs.GetInt("soldi")-costomacchina);
					PlayerPrefs.SetInt("macchina_sbloccato",PlayerPrefs.GetInt("macchina_sbloccato")+1);
					ding();
				}else{
					click();labelattivo=true;
				}
			}
			
			GUI.Label(new Rect(Screen.width*0.5f,Screen.height*0.75f,Screen.width*0.2f,Screen.height*0.1f),"please help us to get noticed. \nshare our game on facebook to get this car for free",labell);
			GUI.Label(new Rect(Screen.width*0.5f,Screen.height*0.85f,Screen.width*0.2f,Screen.height*0.1f),"or",labell);
			// Before login, this button requests the "email,publish_actions" permissions. Once
			// logged in, the same spot shows a share button that opens the feed dialog.
			if (!FB.IsLoggedIn) {
				if (GUI.Button (new Rect (Screen.width*0.65f, Screen.height*0.85f, Screen.width*0.2f, Screen.height*0.1f), "facebook \nlogin",buttonn)) {
					click();
					FB.Login ("email,publish_actions");
				}
			}
			else
			{
				if (GUI.Button (new Rect (Screen.width*0.65f, Screen.height*0.85f, Screen.width*0.2f, Screen.height*0.1f), "facebook \nshare",buttonn)) {
					click();
					CallFBFeed();
				}
			}
		}else if(PlayerPrefs.GetInt("macchina_sbloccato")+1>PlayerPrefs.GetInt("macchina")){
			GUI.Label(new Rect(Screen.width*0.55f,Screen.height*0.85f,Screen.width*0.2f,Screen.height*0.1f),"buy ("+costomacchina+")",boxx);
		}	
		// The menu slides in once when the garage opens. When the garage closes, it slides out and
		// any color or rim selection still locked reverts to the Awake value.
		if(statomenu.garage&&!entrata&&PlayerPrefs.GetInt("macchina",0)==1){
			garagemenu.enterRight(0.3f);
			entrata=true;
		}else{if(!statomenu.garage && entrata){garagemenu.exitRight(0.2f);entrata=false;
			if(colorescelto>PlayerPrefs.GetInt("FB_colore_sbloccato")){colorescelto=coloreiniziale;}
			if(cerchionescelto>PlayerPrefs.GetInt("FB_cerchione_sbloccato")){cerchionescelto=cerchioneiniziale;}
		}}
		
		// Selections are saved on every pass, so a locked pick is written until it is reverted.
		// Awake filters it again on the next load.
		PlayerPrefs.SetInt("FB_colore",colorescelto);
		materiale.mainTexture=colori[colorescelto];
		
		PlayerPrefs.SetInt("FB_cerchione",cerchionescelto);
		materialecerchioni.mainTexture=coloricerchioni[cerchionescelto];
		}
	}
	/// <summary>
	/// Plays the AudioSource on "Sole" after each successful purchase.
	/// </summary>
	void ding(){GameObject.Find("Sole").GetComponent<AudioSource>().Play();}
}
