using UnityEngine;
using System.Collections;

/// <summary>
/// Counts laps through the ordered ports, tracks lap times and the track record, and at the end
/// pays out money and shows the finish menu. Levels 2 to 11 are the ten tracks; any other level
/// loads no record and gets no lap bonus.
/// </summary>
public class JFinish : MonoBehaviour 
{
	/// <summary>
	/// GUI skin holding the styles used by the race labels and the finish menu
	/// </summary>
	public GUISkin skin;

	/// <summary>
	/// plays the click sound of the buttons
	/// </summary>
	void click()
	{
		var soundman = GameObject.Find("CAMERE").GetComponent<AudioSource>();
		soundman.volume = 0.39f;
		soundman.Play();
	}


	/// <summary>
	/// variable of type GUIArea standard ( called GUIElement on Unity ) containing the finishmenu displayed
	/// when reachd the maximum lap with the player's car 
	/// </summary>
	private GUIArea finishmenu;

	/// <summary>
	/// sets up the finish menu, loads the record of the current track and links the ports to this finish
	/// </summary>
	// Use this for initialization
	void Start () 
	{
		//manager for the interstitial ads
		interstit = GameObject.Find("Analytics").GetComponent<gestorepubblcita>();


		//Initializing the finishmenu according to the GUIArea definition, with the "top" argument to start
		//its drawn calling the method finishmenuFunction
		finishmenu = new GUIArea(finishmenuFunction, new Vector2(1f, 1f), "top");
		//istruction to the menu to be hidden below the displayable screen 
		finishmenu.exitBottom(0.0f);

		//loading the correct record for the track played : for the race 1 load the record done in
		//this race by the player
		if(Application.loadedLevel==2){
			// The default of 0 means no record yet; the lap check treats a record of 0 as always
			// beaten.
			record= PlayerPrefs.GetFloat("recordpista1", 0f);
	    //for race 2
		}else if(Application.loadedLevel==3){
			record= PlayerPrefs.GetFloat("recordpista2", 0f);
	    //for race 3
		}else if(Application.loadedLevel==4){
			record= PlayerPrefs.GetFloat("recordpista3", 0f);
	    //for race 4
		}else if(Application.loadedLevel==5){
			record= PlayerPrefs.GetFloat("recordpista4", 0f);
	    //for race 5
		}else if(Application.loadedLevel==6){
			record= PlayerPrefs.GetFloat("recordpista5", 0f);
	    //for race 6
		}else if(Application.loadedLevel==7){
			record= PlayerPrefs.GetFloat("recordpista6", 0f);
	    //for race 7
		}else if(Application.loadedLevel==8){
			record= PlayerPrefs.GetFloat("recordpista7", 0f);
	    //for race 8
		}else if(Application.loadedLevel==9){
			record= PlayerPrefs.GetFloat("recordpista8", 0f);
	    //for race 9
		}else if(Application.loadedLevel==10){
			record= PlayerPrefs.GetFloat("recordpista9", 0f);
	    //for race 10
		}else if(Application.loadedLevel==11){
			record= PlayerPrefs.GetFloat("recordpista10", 0f);
		}
		
	    
		//searching automatically the car adressed in the code as macchina ( which means car in english ) and the class JCar
		car = GameObject.FindGameObjectWithTag("macchina").GetComponent<JCar>();
		//picking the car's rigidbody
		who = GameObject.FindGameObjectWithTag("macchina").rigidbody;

		//finding automatically the gameObject called DirectionDisplay started when  
		//the race start, and the class JShowDirection which was used to define again the amount
		//of time left
		segnatempo = GameObject.Find("DirectionDisplay").GetComponent<JShowDirection>();
		
		//every port gets a reference to this finish and its own index
	    for(int i = 0; i < ports.Length; i++)
		{
			// The array order is the order the ports must be passed, since each port's nr is its
			// index here.
			JPort p = ports[i];
			p.finish = this;
			p.nr = i;
		}
		
		
	}
	/// <summary>
	/// used to clean all the ports positions happened in the race untill the finish
	/// </summary>
	private void ClearPorts()
	{
		//every port is marked as not passed again
		foreach(JPort p in ports)
		{
			p.passed = false;
		}
				
		//the target goes back to the first port
		targetPort = 0;
		//based on the level of the game played this function adds the bonus time the player gets for
		//each lap completed
		if(Application.loadedLevel==2 || Application.loadedLevel==5){
			// Each lap adds time to the countdown; the amount depends on the level, with two
			// levels sharing each amount.
			segnatempo.valoretempo=segnatempo.valoretempo+13;
		}else if(Application.loadedLevel==3 || Application.loadedLevel==7){
			segnatempo.valoretempo=segnatempo.valoretempo+17;
		}else if(Application.loadedLevel==4  || Application.loadedLevel==8){
			segnatempo.valoretempo=segnatempo.valoretempo+11;
		}else if(Application.loadedLevel==6 ||   Application.loadedLevel==10){
			segnatempo.valoretempo=segnatempo.valoretempo+22;
		}else if(Application.loadedLevel==9 || Application.loadedLevel==11){
			segnatempo.valoretempo=segnatempo.valoretempo+19;
		}	
		
			

				
	}

	/// <summary>
	/// if the port is the target, return true, and the target moves to the next point. 
	/// return true if the port has already been passed, false if it is beyond the target
	/// or the race has not started. 
	/// </summary>
	public bool PassPort(int nr)
	{
		// Before the first crossing of the finish line no port counts, so a port passed during the
		// approach is not lost.
		if(!started)
			return false;
				
		if (targetPort == nr)
		{	
			// Ports must be hit strictly in order: a port ahead of the target returns false and
			// does not move it.
			targetPort = nr+1;
			return true;
		}
		
		// An already passed port still reports true, so passing it again leaves its passed flag
		// set.
		return nr < targetPort;
	}
	
	public Vector3 Target()
	{
		// Once every port is passed, the target becomes the finish line itself, which is what
		// JPort compares against.
		if(started && targetPort<ports.Length)
			return ports[targetPort].transform.position;
		else
			return transform.position;
	}

	/// <summary>
	/// starts the race on the first crossing of the finish line and counts a lap on every later
	/// crossing once all ports have been passed
	/// </summary>
	/// <param name='colInfo'>
	/// the collider entering the finish line
	/// </param>
	void OnTriggerEnter(Collider colInfo)
	{
		// Only the player's car rigidbody counts; other cars or loose objects crossing the line
		// are ignored.
		if(colInfo.attachedRigidbody != who )
			return;
	
		if(!started)
		{
			started = true;
			startTime = Time.time;
			// The first crossing starts the race and counts no lap.
			passTime = startTime;
		}
		else if(targetPort>=ports.Length)
		{
			// A crossing counts as a lap only after all ports are passed, so cutting the track or
			// reversing over the line adds nothing.
			ClearPorts();
			round ++;
			
			var t = Time.time;
			roundTime = t-passTime;
			passTime = t;
			//checking the best lap and the record of the track
			if(roundTime<bestTime || bestTime==0f)
			{
				// A bestTime of 0 means no lap yet, so the first full lap always becomes the best
				// lap.
				bestTime = roundTime;
				if(bestTime<record || record==0f){
				    // The new time is only flagged here; it is written to PlayerPrefs later, from
				    // the finish menu.
				    labelattivo=true;
					newrecord = true;
				}
			}

		}
	}
	
	
	/// <summary>
	/// formatting the time string to be m:ss.ff, as can be seen drawn in the controls display
	/// </summary>
	/// <param name='t'>
	/// the timer measured for the player and the race played in game
	/// </param>
	string FmtTime(float t)
	{
		// Example: t = 75.5 gives secs 15.5 and mins 1, shown as "1:15.50"; under ten seconds a
		// "0" is added, as in "1:05.20".
		t = Mathf.Round(t * 100f) / 100f;
		float secs = Mathf.Repeat(t, 60f);
		int mins = (int)(t/60f);
		
		return string.Empty+mins+":"+ (secs < 10 ? "0" : string.Empty) + secs.ToString("f2");
	
	}
	
	public JPort[] ports;			// Set these in the inspector. 

	/// <summary>
	/// The payout is counted once, guarded by conteggio; without the guard the money would be added
	/// to PlayerPrefs every frame.
	/// </summary>
	void Update()
	{
		//if the race has ended , the display count 
		//the car the meters loged while driving and the time left untill the end of the race
        if(finito && !conteggio){
			// Example: 300 distance units and 4 seconds left give 200 + 4*75 = 500 money. Negative
			// time left counts as 0.
			distanza=Mathf.RoundToInt(car.TotalDistance/1.5f);
			tempo=Mathf.Max(0, segnatempo.temporimasto);
			soldi= distanza + tempo*75;
			PlayerPrefs.SetInt("soldi",PlayerPrefs.GetInt("soldi")+soldi);
			conteggio= true;
			//the race is over: the touch pads stop
			GameObject.Find("CONTROLLI").SendMessage("OnEndGame");
			
		}
		
	}

	public Rigidbody who;			// The object being counted
	public bool finito;		//a boolean value signaling if the race has ended 
	public int round;				// Counter of the laps completed
	public int maxround=6;			//max number of laps of the race
	
	private bool started;
	private float startTime;		// Remember the game time the race started
	/// <summary>
	/// Starts at 1 so it is not zero before the first lap is timed.
	/// </summary>
	private float roundTime=1;		// Timer to measure that one-round
	private float bestTime;			// the best lap time
	private float passTime;
	public bool perso;
	
	private int targetPort;
	JShowDirection segnatempo;
	private JCar car;
	private int soldi;
	private bool conteggio;
	private int distanza;
	private int tempo;
	private float record;
	private bool labelattivo;
	private bool labelattivo2;
	private float timer;
	private float timer2;
	private bool newrecord;
	
	private float tempofine;	//time at the end of the race
	public bool mostrato;


	#region Leaderboard
	//load and save the record of each race on the game for the selected leaderboard of map
	private int recorleaderboard;	
	#endregion
	
	#region Interstitials
	//defining if the interstital ads are shown for the race
	private bool adsCaricato;
	//class of the manager for the interstitials
	gestorepubblcita interstit;
	#endregion

	#region Facebook
	/// <summary>
	/// logs the answer of the facebook post of the track record
	/// </summary>
	void LogCallback(FBResult response)
	{
		Debug.Log(response.Text);
	}
	
	/// <summary>
	/// Waits for the end of the frame so ReadPixels captures the finished frame, menu included.
	/// </summary>
	System.Collections.IEnumerator TakeScreenshot()
	{
		yield return new WaitForEndOfFrame();
		
		var width = Screen.width;
		var height = Screen.height;
		var tex = new Texture2D(width, height, TextureFormat.RGB24, false);
		// Read screen contents into the texture
		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		tex.Apply();
		
		
		byte[] screenshot = tex.EncodeToPNG();
		Destroy(tex);
		
		var wwwForm = new WWWForm();
		wwwForm.AddBinaryData("image", screenshot, "InteractiveConsole.png");
		//selective text sharing on facebook
		wwwForm.AddField("message", "Try to beat this " + FmtTime(bestTime)+"\nin "+Application.loadedLevelName +" if you can! \nhttps://play.google.com/store/apps/details?id=com.garlano.offroadrally");

		
		FB.API("me/photos", Facebook.HttpMethod.POST, LogCallback, wwwForm);
		//noticing in game the record is shared ad the facebook graph on the player's page
		labelattivo2=true;
	}  
	#endregion
	
	void OnGUI()
	{
		//styles of the skin used by the labels in game 
		var stile = skin.GetStyle("label");
		var stile4 = skin.GetStyle("scrittefinali");
		var stile2 = skin.GetStyle("scritteingame");
		var stile3 = skin.GetStyle("menulabel");

		//dimension of the text based on the screen resolution
		stile2.fontSize = Screen.width/45;
		stile.fontSize = Screen.width/40;
		stile4.fontSize = Screen.width/35;


		//if  the player break his record
		if(labelattivo){
			// The "new record" banner stays for 3 seconds, then the timer resets and the label
			// turns off.
			stile3.fontSize = Screen.width/18;

			// OnGUI runs several times per frame, so the timer grows on the repaint alone.
			if(Event.current.type==EventType.Repaint) timer+=Time.deltaTime;

			if(timer<3f){
			GUI.Label(new Rect(Screen.width * 0.25f, Screen.height * 0.04f, 
			                   Screen.width * 0.5f, Screen.height * 0.5f), "new record", stile3);
			}else{
				timer=0;
				labelattivo=false;
			}



		}


		// This local shadows the tempo field that holds the seconds left for the payout.
		float tempo = Time.time;

		//display of the time the player take to complete the lap 
		if (started && round!=maxround&& !finito) 
		{

			GUI.Label (new Rect (Screen.width*0.01f, Screen.height * 0.02f, Screen.width * 0.35f,
			                         Screen.height * 0.25f), 
			           "lap  " + (round + 1) + " / "+maxround,
			           stile2);

			GUI.Label (new Rect (Screen.width*0.44f, Screen.height * 0.02f, Screen.width * 0.35f,
			                         Screen.height * 0.25f), 
			           FmtTime (tempo - passTime),
			           stile2);

			GUI.Label (new Rect (Screen.width*0.8f, Screen.height * 0.02f, Screen.width * 0.35f,
			                         Screen.height * 0.25f), 
			           "race time",
			           stile2);
			
			GUI.Label (new Rect (Screen.width*0.85f, Screen.height * 0.08f, Screen.width * 0.35f,
			                         Screen.height * 0.25f), 
			           FmtTime (tempo - startTime),
			           stile2);

			if (bestTime > 0) 
			{

				GUI.Label (new Rect (Screen.width*0.01f, Screen.height * 0.08f, Screen.width * 0.35f,
				                          Screen.height * 0.25f), 
				            "best:  " + FmtTime (bestTime),
				            stile2);
			}
		}
		else if (started && round==maxround){
			// The race ends here, inside OnGUI, once the lap count reaches maxround; Update then
			// counts the payout on its next frame.
			finito=true;
		}
		
		#region FrontEnd_and_Common
		if(finito)
		{
			
			finishmenu.displayGUI();
			// tempofine grows once per frame, on the repaint, so 2.6 and 4 are seconds.
			if(Event.current.type==EventType.Repaint) tempofine += Time.deltaTime;
			if(tempofine>=2.6f && !mostrato)
			{
				// The menu slides in only once, after a short delay, and the ad waits for this
				// through mostrato.
				finishmenu.enterBottom(0.15f);
				mostrato=true;
				
				
			}
			//silence after the end of the race
			if(tempofine>=4f)
			{
				// The car sound stops after the delay and is stopped again on every later call.
				GameObject.FindGameObjectWithTag("macchina").GetComponent<AudioSource>().Stop();
			}
			
		}
		#endregion

				
	}//end end of OnGUI()


	private void finishmenuFunction()
	{


		var stile = skin.GetStyle("menulabel2");
		var stile0 = skin.GetStyle("fb");
		var stile3 = skin.GetStyle("label");
		var stileFinito = skin.GetStyle("scrittefinali");
		var stile2 = skin.GetStyle("scritteingame");
		var menuzone = skin.GetStyle("menulabel");
		var buttone = skin.GetStyle("Button");

		//text size of the labels set based the screen resolution
		stile3.fontSize = Screen.width/40;
		stileFinito.fontSize = Screen.width/35;
		buttone.fontSize = Screen.width/60;
		stile0.fontSize = Screen.width/60;

		if(finito)
		{

			//showing the interstitial ad once the finish menu is shown 
			if(!adsCaricato && mostrato)
			{
				// adsCaricato makes the interstitial show once per race.
				interstit.MostraAds();
				adsCaricato=true;
			}
			

			// newrecord is never cleared, so while the menu is shown this block saves the record
			// and reports the score on every GUI call.
			if(newrecord==true)
			{
				#region Leaderboard

				//saving the record of the player and reporting it to the leaderboard
				//of the track race
				if(Application.loadedLevel==2){
					PlayerPrefs.SetFloat("recordpista1",bestTime);
					record=PlayerPrefs.GetFloat("recordpista1");
					// Leaderboard scores are whole milliseconds: 75.5 s gives 75500.
					recorleaderboard = Mathf.FloorToInt(record*1000);
					// The score is reported only when the stored "loggato" flag is 1; the result
					// of the report is ignored.
					if(PlayerPrefs.GetInt("loggato",0)==1){
						UnityEngine.Social.ReportScore(recorleaderboard, "LEADERBOARD_ID_TRACK_1",  (bool success) => {} );             
						
					}
				}else if(Application.loadedLevel==3){
					PlayerPrefs.SetFloat("recordpista2",bestTime);
					record=PlayerPrefs.GetFloat("recordpista2");
					recorleaderboard = Mathf.FloorToInt(record*1000);
					if(PlayerPrefs.GetInt("loggato",0)==1){
						UnityEngine.Social.ReportScore(recorleaderboard, "LEADERBOARD_ID_TRACK_2",  (bool success) => {} );             
					}
				}else if(Application.loadedLevel==4){
					PlayerPrefs.SetFloat("recordpista3",bestTime);
					record=PlayerPrefs.GetFloat("recordpista3");
					recorleaderboard = Mathf.FloorToInt(record*1000);
					if(PlayerPrefs.GetInt("loggato",0)==1){
						UnityEngine.Social.ReportScore(recorleaderboard, "LEADERBOARD_ID_TRACK_3",  (bool success) => {} );             
					}
				}else if(Application.loadedLevel==5){
						PlayerPrefs.SetFloat("recordpista4",bestTime);
						// This read has a default of 900, unlike the other tracks; it was just
						// written, so the default has no effect here.
						record=PlayerPrefs.GetFloat("recordpista4",900.0f);
						recorleaderboard = Mathf.FloorToInt(record*1000);
						if(PlayerPrefs.GetInt("loggato",0)==1){
							UnityEngine.Social.ReportScore(recorleaderboard, "LEADERBOARD_ID_TRACK_4",  (bool success) => {} );             
					}
				}else if(Application.loadedLevel==6){
					PlayerPrefs.SetFloat("recordpista5",bestTime);
					record=PlayerPrefs.GetFloat("recordpista5");
					recorleaderboard = Mathf.FloorToInt(record*1000);
					if(PlayerPrefs.GetInt("loggato",0)==1){
						UnityEngine.Social.ReportScore(recorleaderboard, "LEADERBOARD_ID_TRACK_5",  (bool success) => {} );             
						
					}
				}else if(Application.loadedLevel==7){
					PlayerPrefs.SetFloat("recordpista6",bestTime);
					record=PlayerPrefs.GetFloat("recordpista6");
					recorleaderboard = Mathf.FloorToInt(record*1000);
					if(PlayerPrefs.GetInt("loggato",0)==1){
						UnityEngine.Social.ReportScore(recorleaderboard, "LEADERBOARD_ID_TRACK_6",  (bool success) => {} );             
						
					}
				}else if(Application.loadedLevel==8){
					PlayerPrefs.SetFloat("recordpista7",bestTime);
					record=PlayerPrefs.GetFloat("recordpista7");
					recorleaderboard = Mathf.FloorToInt(record*1000);
					if(PlayerPrefs.GetInt("loggato",0)==1){
						UnityEngine.Social.ReportScore(recorleaderboard, "LEADERBOARD_ID_TRACK_7",  (bool success) => {} );             
						
					}
				}else if(Application.loadedLevel==9){
					PlayerPrefs.SetFloat("recordpista8",bestTime);
					record=PlayerPrefs.GetFloat("recordpista8");
					recorleaderboard = Mathf.FloorToInt(record*1000);
					if(PlayerPrefs.GetInt("loggato",0)==1){
						UnityEngine.Social.ReportScore(recorleaderboard, "LEADERBOARD_ID_TRACK_8",  (bool success) => {} );             
						
					}
				}else if(Application.loadedLevel==10){
					PlayerPrefs.SetFloat("recordpista9",bestTime);
					record=PlayerPrefs.GetFloat("recordpista9");
					recorleaderboard = Mathf.FloorToInt(record*1000);
					if(PlayerPrefs.GetInt("loggato",0)==1){
						UnityEngine.Social.ReportScore(recorleaderboard, "LEADERBOARD_ID_TRACK_9",  (bool success) => {} );             
						
					}
				}else if(Application.loadedLevel==11){
					PlayerPrefs.SetFloat("recordpista10",bestTime);
					record=PlayerPrefs.GetFloat("recordpista10");
					recorleaderboard = Mathf.FloorToInt(record*1000);
					if(PlayerPrefs.GetInt("loggato",0)==1){
						UnityEngine.Social.ReportScore(recorleaderboard, "LEADERBOARD_ID_TRACK_10",  (bool success) => {} );             
										
					}
				}
				#endregion
				
			}

			//the fondaments of the finish menu of every race of the game
			stile2.fontSize = Screen.width/30;

			

			GUI.Box (new Rect (Screen.width*0.225f, Screen.height*0f,
			                       Screen.width*0.55f,  Screen.height*1f), 
			         string.Empty,
			         stile);
		
		               
			if(labelattivo2){
				menuzone.fontSize = Screen.width/38;
				GUI.Label(new Rect(Screen.width * 0.58f, Screen.height* -0.1f, 
				                   Screen.width * 0.5f, Screen.height * 0.5f), "record shared", menuzone);
			}
			
			#region FinalMenu

			// With no finished lap, a fixed zero string is shown in place of a formatted time.
			if(bestTime>0)
			{
				GUI.Label(new Rect(Screen.width * 0.27f, Screen.height* -0.15f, 
			       Screen.width * 0.5f, Screen.height * 0.5f), "best lap", stile3);

				GUI.Label(new Rect(Screen.width * 0.23f, Screen.height* 0.07f,
				    Screen.width * 0.5f, Screen.height * 0.5f), FmtTime(bestTime), stileFinito);

			}
			else
			{
				GUI.Label(new Rect(Screen.width * 0.27f, Screen.height* -0.15f, 
				                   Screen.width * 0.5f, Screen.height * 0.5f), "best lap", stile3);
				
				GUI.Label(new Rect(Screen.width * 0.23f, Screen.height* 0.07f, 
				                   Screen.width * 0.5f, Screen.height * 0.5f), "0:00:00", stileFinito);
				
			}                    

			
			GUI.Label(new Rect(Screen.width * 0.27f, Screen.height* -0.05f, 
			                   Screen.width * 0.5f, Screen.height * 0.5f), "your record", stile3);


			// record shows the stored value loaded in Start, or the new one once it has been saved
			// above.
			GUI.Label(new Rect(Screen.width * 0.23f, Screen.height* 0.17f, 
			                   Screen.width * 0.5f, Screen.height * 0.5f), FmtTime(record), stileFinito);


			//displaying the new record happened, in the finish menu of the race
			if(newrecord){
				GUI.Label(new Rect(Screen.width * 0.42f, Screen.height* 0.22f, 
				                   Screen.width * 0.5f, Screen.height * 0.5f), "new record", stile2);
			}


			GUI.Label(new Rect(Screen.width * 0.27f, Screen.height* 0.29f, 
			                   Screen.width * 0.46f, Screen.height * 0.5f), Application.loadedLevelName, stile2);


			GUI.Label(new Rect(Screen.width * 0.69f, Screen.height* 0.12f, 
				               Screen.width * 0.5f, Screen.height * 0.5f), "$", stile3);


			GUI.Label(new Rect(Screen.width * 0.27f, Screen.height* 0.19f, 
			                   Screen.width * 0.5f, Screen.height * 0.5f), "distance", stile3);



			GUI.Label(new Rect(Screen.width * 0.23f, Screen.height* 0.41f, 
			                   Screen.width * 0.5f, Screen.height * 0.5f), string.Empty+distanza, stileFinito);

			GUI.Label(new Rect(Screen.width * 0.27f, Screen.height* 0.29f, 
			                   Screen.width * 0.5f, Screen.height * 0.5f), "saved time (x75)", stile3);
			

			
			// tempo is whole seconds left before the x75 multiplier, not the money from them.
			GUI.Label(new Rect(Screen.width * 0.23f, Screen.height* 0.51f, 
			                   Screen.width * 0.5f, Screen.height * 0.5f), string.Empty+tempo, stileFinito);

			GUI.Label(new Rect(Screen.width * 0.27f, Screen.height* 0.39f, 
			                   Screen.width * 0.5f, Screen.height * 0.5f), "gained money", stile3);
			
						

			
			GUI.Label(new Rect(Screen.width * 0.23f, Screen.height* 0.61f, 
			                   Screen.width * 0.5f, Screen.height * 0.5f), string.Empty+soldi, stileFinito);

			GUI.Label(new Rect(Screen.width * 0.27f, Screen.height* 0.52f, 
				               Screen.width * 0.5f, Screen.height * 0.5f), "total money", stile3);
			
			
			GUI.Label(new Rect(Screen.width * 0.23f, Screen.height* 0.74f, 
			                   Screen.width * 0.5f, Screen.height * 0.5f), string.Empty+PlayerPrefs.GetInt("soldi"), stileFinito);

			// Level 0 is loaded for the menu, and level 1 for "reload", not the current track.
			if(GUI.Button(new Rect(Screen.width*0.25f, Screen.height*0.85f,
				                       Screen.width*0.15f,  Screen.height*0.1f), 
				         												"menu", buttone))
			   { click(); 
					//caricamento del menu
					Application.LoadLevel(0);
					
					}
			if(GUI.Button(new Rect(Screen.width*0.425f, Screen.height*0.85f,
			                       Screen.width*0.15f,  Screen.height*0.1f), 
			              												"reload", buttone))
			{ click();
				//reload the same level
				Application.LoadLevel(1);
				
			}
			if(GUI.Button(new Rect(Screen.width*0.6f, Screen.height*0.85f,
			                       Screen.width*0.15f,  Screen.height*0.1f), 
			              												"quit", buttone))
			{ click();
				//load the infos for the quit of the game : exiting the game
				Application.LoadLevel("quitscreen");

			}


			if (!FB.IsLoggedIn) 
			{
				if(GUI.Button(new Rect(Screen.width*0.77f, Screen.height*0.03f,
				                       Screen.width*0.12f,  Screen.height*0.09f),
				              												  "login", stile0))
				{ click(); 
						// The publish permission is needed for the photo post made by the share
						// button.
						FB.Login("email,publish_actions");
						
					}
			}
			else
			{
				if(GUI.Button(new Rect(Screen.width*0.77f, Screen.height*0.03f,
					                       Screen.width*0.12f,  Screen.height*0.09f), 
				              												"share", stile0))
				{ click(); StartCoroutine(TakeScreenshot()); }
				
			}
							

			#endregion
			
			#region LabelsGUI
			// perso is set outside this class and picks the message shown when time ran out.
			if(!perso)
			{
				GUI.Label(new Rect(Screen.width * 0.27f, Screen.height* 0.002f, 
				                   Screen.width * 0.5f, Screen.height * 0.5f), "congratulations", stile2);
			}
			else
			{
				GUI.Label(new Rect(Screen.width * 0.29f, Screen.height* 0.1f * 0.05f, 
				                   Screen.width * 0.5f, Screen.height * 0.5f), "     time is up", stile2);

			}
			#endregion		

		}
		
	}
	
}
