/*
 * Shows a full-screen splash image while the next level streams in, then fades to black and loads
 * it. The first run always uses Image1 and sets the partita flag; later runs pick an image at
 * random, and two of the images carry a link that a tap opens. alpha is the opacity of a black
 * overlay. Update lowers it from 1 to reveal the image, then raises it once loading is done and
 * loads level mappa+2.
 */
using UnityEngine;

public class splashscreen : MonoBehaviour {

	
public Texture2D Image1;
public Texture2D Image2;
public Texture2D Image3;
	
	private Texture2D inImage;
	
	/// <summary>
	/// Minimum seconds between alpha steps; lastInterval holds the time of the last step.
	/// </summary>
	private float  updateInterval = 0.006f;
	private double lastInterval; 
	
	private float timeToLaunch;
	private float progress;
	private bool loaded;
	private bool fadeout;
	
	
	private float alpha;
	private Texture2D fadeDot;
	
	private int loadingBar;
	
	private string url;
	
	private int rand;
		
void Start(){
		
		if(PlayerPrefs.GetInt("partita",0)==0){
		
			inImage= Image1;
			url="";
			PlayerPrefs.SetInt("partita",1);
		
		}
		else
		{
	
		// Range with ints excludes the upper bound, giving 1 to 100: 70 values pick Image1, 15
		// pick Image2 and 15 pick Image3.
		rand=Random.Range(1,101);
		
			if(rand<=70)
			{
				inImage= Image1;
				url="";
			}
			else if(rand>70 && rand<=85)
			{
				inImage= Image2;
		url="https://play.google.com/store/apps/details?id=com.examplestudio.gameone";
				
			}
			else if(rand>85)
			{
				inImage= Image3;
		url="https://play.google.com/store/apps/details?id=com.examplestudio.gametwo";
				
			}
		}
		// The fades use Time.deltaTime and the launch wait uses timeSinceLevelLoad, both scaled
		// time, so a zero time scale would freeze the splash.
		Time.timeScale=1;
	
	  lastInterval = Time.timeSinceLevelLoad;
	  timeToLaunch =Time.timeSinceLevelLoad;
	  
	  loaded=false;
	  fadeout=false;
	  
	  progress=0;
	  
	  alpha=1;
		
	  // A one-pixel black texture, stretched over the screen and tinted by alpha, forms the fade
	  // overlay.
	  fadeDot = new Texture2D(1, 1);
      fadeDot.SetPixel(0, 0, Color.black);
      fadeDot.Apply();

}
	
	void Update(){
		
		progress = Application.GetStreamProgressForLevel(PlayerPrefs.GetInt("mappa")+2);
		
		float timeNow = Time.timeSinceLevelLoad;
		
		// Leaving needs the level fully streamed and at least 10 seconds on screen.
		if(progress>=1f && Time.timeSinceLevelLoad>timeToLaunch+10f && !loaded ){
			loaded=true;
		}
		
		if(loaded){
			if(fadeout)
			{
				// The fade back to black runs only after a finished fade-in has set fadeout.
				if(alpha<1f && timeNow > lastInterval + updateInterval){
					alpha+=Time.deltaTime;
					lastInterval=timeNow;
				}
				
				
				if(alpha>=1f){
					Application.LoadLevel(PlayerPrefs.GetInt("mappa")+2);
				}
			}
		}	
		else if(!loaded)
		{
			if(alpha>0f && timeNow > lastInterval + updateInterval){
					
					alpha-=Time.deltaTime;
					lastInterval = timeNow;
			}
			
					if(alpha<=0f){
				
						fadeout=true;
				}
		}	
	}

	
	void OnGUI(){
		
		// A full-screen invisible button opens the chosen link, if there is one, on any tap.
		if(url!="" && GUI.Button(new Rect(0,0,Screen.width,Screen.height),""))
		{
			Application.OpenURL(url);
		}
		
		if (inImage != null) {
			
			
			
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),inImage);
		
		 		
				if(alpha > 0f)
					{	
						// The previous GUI color is restored after drawing, so the alpha does not
						// tint later GUI drawing.
						var c = GUI.color;
						var color = GUI.color;
						color.a = alpha;
						GUI.color = color;
						 
						GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), fadeDot);
						GUI.color = c;
					}
			
		}
		
		else  {
			Debug.LogError(this.ToString() + ": Splash-Image is null! Please, select a texture.");
		}
		}    
}
