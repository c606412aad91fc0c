/*
 * Points this transform at the finish target relative to the car's heading and counts a 50-second
 * time limit down from Start. Moving away from the target for over 2 s shows "wrong way". OnGUI
 * draws the countdown from 3 to 1, the remaining time or the warning. On timeout it marks the race
 * finished and lost, and while paused it pauses the track audio.
 */
using UnityEngine;

public class JShowDirection : MonoBehaviour {

	GameObject target;
	JControlledCar car;
	Vector3 v;
	float differenza;
	public GUIStyle direzione;
	float distanzainiz;
	float distanza;
	float tempo;
	float timer;
	JFinish finish;
	public int temporimasto;
	public int valoretempo;
	selezionatore selezionatore;
	void Start () {
		selezionatore = GameObject.Find("CAMERE").GetComponent<selezionatore>();
		finish = GameObject.Find("finish").GetComponent<JFinish>();
		valoretempo = 50;
		target = GameObject.FindGameObjectWithTag("macchina");
		car = target.GetComponent<JControlledCar>();
		v = finish.Target() - car.transform.position;
		distanzainiz = Vector3.Distance(finish.Target(),car.transform.position);
		
	
	}
	void Update () {
		timer += Time.deltaTime;
		// The timer runs from Start, countdown included; bullet hits lower valoretempo and so cut
		// the remaining time.
		temporimasto = valoretempo - Mathf.RoundToInt(timer);
		v = finish.Target() - car.transform.position;
		v.y = 0.0f;
		// Within about 0.32 units horizontally, the direction is left unchanged.
		if (v.sqrMagnitude < 0.1)
			return;
		
		// Multiplying by the inverse car rotation makes the arrow point relative to where the car
		// faces.
		transform.rotation = Quaternion.LookRotation(v) * Quaternion.Inverse(car.transform.rotation);
		distanza = Vector3.Distance(finish.Target(),car.transform.position);
		// differenza is the frame's drop in distance times 100; a negative value means the car
		// moved away, and standing still resets tempo.
		differenza =  (distanzainiz - distanza) * 100;
		distanzainiz = distanza;
		if (differenza < 0)
			tempo += Time.deltaTime;
		else
			tempo = 0;

	}

	void OnGUI () {
		
		if (!selezionatore.pausa)
		{
			// The countdown label shows only for semaforo values of 3, 2 and 1.
			if (!car.partito && !finish.finito && car.semaforo <= 3 && car.semaforo > 0)
			{
				direzione.fontSize = Screen.width / 6;
				GUI.Label (new Rect (Screen.width * 0.25f,Screen.height * 0.4f,Screen.width * 0.5f,Screen.height * .5f),"" + car.semaforo, direzione);
				if (!GameObject.Find("CAMERA PISTA").GetComponent<AudioSource>().isPlaying)
				{
					GameObject.Find("CAMERA PISTA").GetComponent<AudioSource>().Play();
				}
			}
			
			else if (car.partito && !finish.finito)
			{
				direzione.fontSize = Screen.width / 25;
				GUI.Label (new Rect (Screen.width * 0.25f,Screen.height * 0.1f,Screen.width * 0.5f,Screen.height * .5f),"" + Mathf.Max(0,temporimasto), direzione);
			}
			
			if (tempo > 2f  && !finish.finito)
			{
				direzione.fontSize = Screen.width / 25;
				GUI.Label (new Rect (Screen.width * 0.25f,Screen.height * 0.25f,Screen.width * 0.5f,Screen.height * .5f),"wrong way", direzione);
			}
			// Running out of time ends a run not yet over as lost. This is checked only while not paused.
			if (temporimasto <= 0 && !finish.finito)
			{
				finish.finito = true;
				finish.perso = true;
			}
		}
		else
		{
			if (GameObject.Find("CAMERA PISTA").GetComponent<AudioSource>().isPlaying)
			{
				GameObject.Find("CAMERA PISTA").GetComponent<AudioSource>().Pause();
			}
		}
	}
}
