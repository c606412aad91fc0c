/*
 * Sets the scene's time-of-day lighting once at load from two saved settings. Awake reads "orario"
 * (default 1) and, for values 0 to 3, rotates this object, sets its light's intensity, color and
 * flare, picks a skybox and switches the "luci notte" object, turning it on only for value 3.
 * "nebbia" (default 1) then picks one of three fog densities. Values outside those ranges leave
 * that part of the scene as authored.
 */
using UnityEngine;

public class orario : MonoBehaviour {
	
	

	
	public Flare giorno;
	public Flare notte;
	public Material skymattina;
	public Material skygiorno;
	public Material skytramonto;
	public Material skynotte;
	
	/// <summary>
	/// Rotate is relative, so each branch adds to the rotation the object already has in the scene
	/// rather than replacing it.
	/// </summary>
	void Awake () {

		//scegli a che ora lanciare il gioco
		if(PlayerPrefs.GetInt("orario", 1) == 0){            //mattina
			
			//rotazione magica
			transform.Rotate(8.224301f, 29.5206f, 196.0316f);
			
			//intensità
			light.intensity = 2f;
			
			//colore
			light.color = new Color(0.772f,0.478f,0.368f,1);
			
			//luce
			light.flare = giorno;
			
			//negozio non luminoso
			GameObject.Find("luci notte").SetActive(false);
			
			//skybox
			RenderSettings.skybox = skymattina;

		}    else if(PlayerPrefs.GetInt("orario", 1) == 1){       //giorno
			
			transform.Rotate(42.3801f, 180f, -3.099538e-07f);
			light.intensity = 1f;
			light.color = new Color(0.73f,0.717f,0.66f,1);
			light.flare = giorno;
			GameObject.Find("luci notte").SetActive(false);
			RenderSettings.skybox = skygiorno;
			
		}    else if(PlayerPrefs.GetInt("orario", 1) == 2){       //tramonto
			
			transform.Rotate(12.42291f, 103.4136f, 199.6883f);
			light.intensity = 1f;
			light.color = new Color(0.86f,0.65f,0.333f,1);
			light.flare = giorno;
			// Only the sunset and night branches set ambient light; morning and day keep the
			// scene's ambient color.
			RenderSettings.ambientLight = new Color(0.6314f,0.6314f,0.6314f,1);
			RenderSettings.skybox = skytramonto;
			GameObject.Find("luci notte").SetActive(false);
		
		}    else if(PlayerPrefs.GetInt("orario", 1) == 3){       //notte        
			
			transform.Rotate(324.4703f, 143.9586f, 175.5895f);
			light.intensity = 1f;
			light.color = new Color(0.302f,0.321f,0.321f,1);
			light.flare = notte;
			RenderSettings.ambientLight = new Color(0.031f,0.031f,0.031f,1);
			// GameObject.Find only returns active objects, so "luci notte" must be active when the
			// scene loads for any branch to reach it.
			GameObject.Find("luci notte").SetActive(true);
			RenderSettings.skybox = skynotte;
			
		}
		
		//scegli quanta nebbia c'è in base al tempo
		if(PlayerPrefs.GetInt("nebbia",1) == 0){
			
			//poca nebbia
			RenderSettings.fogDensity = .004f;
			
		}    else if(PlayerPrefs.GetInt("nebbia",1) == 1){
			
			//media nebbia
			RenderSettings.fogDensity = .009f;
			
		}    else if(PlayerPrefs.GetInt("nebbia",1) == 2){
			
			//molta nebbia
			RenderSettings.fogDensity = .013f;			
		}
		
	}

	
	
	void Update () {


	}

	

	
}
