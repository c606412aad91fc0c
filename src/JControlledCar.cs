/*
 * Drives a JCar from player input. Each physics step, FixedUpdate turns the vertical axis or the
 * PlayerPrefs keys "accellera" and "direzione" (or the accelerometer) into accel, steer, torque
 * and drag. When automatic is set it also shifts gears, and it then passes the values to
 * HandleMotor. Update runs the start countdown, keeping the car frozen and its inputs zeroed until
 * semaforo reaches 0 and partito is set. Update also drives the skid marks and skid sound from the
 * yaw rate. Once finish.finito is set, FixedUpdate only slows a grounded car, and each bullet hit
 * takes two from the JShowDirection time value.
 */
using UnityEngine;
using System.Collections;

public class JControlledCar : JCar {

	public bool automatic = true;
	public float shiftDownRPM = 1500.0f;
	public float shiftUpRPM = 2700.0f;
	public float test;
	public float potenzamotore;
	private float tempofren;
	private float temposterz;
	private bool brake;
	public float accel;
	public float steer;
	public GameObject tracce;
	public GameObject luci;
	public GameObject retro;
	private JFinish finish;
	public bool partito;
	private float countdown;
	public float semaforo = 5f;
	public Vector3 lastposition;
	private bool urto;
	selezionatore selezionatore;
	void Awake()
	{
		selezionatore = GameObject.Find("CAMERE").GetComponent<selezionatore>();
		finish = GameObject.Find("finish").GetComponent<JFinish>();
		Time.timeScale = 1f;
		// potenzamotore keeps the inspector torque as the base value, because FixedUpdate
		// overwrites torque every step with multiples of it.
		potenzamotore = torque;
		sgomma = GameObject.Find("Sun").GetComponent<AudioSource>();
		StartCoroutine(girati ());
		// PlayerPrefs persist between runs, so the shared on-screen inputs are reset to neutral
		// before the race starts.
		PlayerPrefs.SetFloat("direzione",0f);
		PlayerPrefs.SetInt("accellera",0);
		segnatempo = GameObject.Find("DirectionDisplay").GetComponent<JShowDirection>();
	
	}
	IEnumerator girati()
	{
		yield return new WaitForEndOfFrame();
		transform.LookAt(GameObject.FindGameObjectWithTag("direzione").transform.position);
	}

	AudioSource sgomma;
	float volumesgomma = 0.35f;
	float angular;
	float tempoground;
	float temposgomma;
	int randomiz;
	JShowDirection segnatempo;
	void Update()
	{
		// Yaw rate is scaled by 20, so the threshold of 12 below means about 0.6 rad/s of spin.
		angular = Mathf.Abs(this.rigidbody.angularVelocity.y * 20f);

		if (!grounded || selezionatore.pausa)
		{
			sgomma.Stop();
			tempoground = 0;

		}
		else
		{

			// Counts unbroken ground time; the skid effects need 0.8 s of it, so a brief landing
			// does not trigger them.
			tempoground += Time.deltaTime;
		}
		// With the "sfx" preference at 0, only the skid marks react; otherwise the playing sound
		// decides when the marks show.
		if (PlayerPrefs.GetInt("sfx",1) == 0)
		{
			if (angular > 12f && tempoground > 0.8f && CurrentSpeed > 30f && temposterz >= 0.85f)
			{
				tracce.SetActive(true);
			}
			else
			{
				tracce.SetActive(false);
			}
		}

		else
		{
			if (!sgomma.isPlaying && angular > 12f && tempoground > 0.8f && CurrentSpeed > 30f && temposterz >= 0.85f)
			{
			
				sgomma.Play ();
				// Random.Range on ints excludes its upper bound, so each skid fades over 2, 3 or 4
				// seconds.
				randomiz = Random.Range(2,5);
			
			}
		

			if (sgomma.isPlaying)
			{
			
				temposgomma += Time.deltaTime;
				// For example, with randomiz 4, after 1 s the volume is 0.35 * 0.75 ≈ 0.26, and it
				// reaches 0 at 4 s.
				volumesgomma = 	Mathf.Lerp (.35f,0f,temposgomma / randomiz);
				sgomma.volume = volumesgomma;
				tracce.SetActive(true);
		
			}
			else 
			{
				temposgomma = 0;
				tracce.SetActive(false);
			}

		}
		

		// test is 1 at standstill and falls linearly to 0 at a scaled speed of 240, but is held at
		// 0.16 or more; a scaled speed of 120 gives 0.5.
		test = Mathf.Clamp(Mathf.InverseLerp(240f,0f,CurrentSpeed * velocitamax),.16f,1);
		if (!partito)
		{
			countdown += Time.deltaTime;
			// Counts down from 5 in whole steps; Mathf.RoundToInt rounds half to even, so semaforo
			// reaches 0 once countdown passes 4.5 s.
			semaforo = Mathf.RoundToInt(5f - countdown); 
			
			
			accel = 0;
			steer = 0;
			// Until the start, horizontal position and yaw are frozen while vertical motion stays
			// free.
			this.rigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationY;
			luci.SetActive(false);
			retro.SetActive(false);
			if (semaforo <= 0)
			{
				partito = true;
				this.rigidbody.constraints = RigidbodyConstraints.None;
			}
			
		}
		
	}
	void LateUpdate()
	{
		if (!urto)
		{
			// lastposition follows the car only while no bullet contact is active; any collision
			// exit clears urto.
			lastposition = transform.position;
		}

	}
	void FixedUpdate()
	{

		if (!finish.finito)
		{
			var accelerator = Input.GetAxis("Vertical");
			if (grounded)
			{
			
				// Full throttle applies only below 60 * velocitamax * potenzamotore / 1000; for
				// example, velocitamax 1 and potenzamotore 1500 give 90. Above that speed, the
				// next branch zeroes torque and accel.
				if ((accelerator > 0 || PlayerPrefs.GetInt("accellera") > 0) && this.rigidbody.velocity.magnitude <= 60 * velocitamax * (potenzamotore/1000))
				{

					tempofren = 0;
					luci.SetActive(false);
					retro.SetActive(false);
					accel = 1.0f * moltiplicatoreaccel;
					this.rigidbody.drag = 0;
					torque = potenzamotore * velocitamax;
				
				}
				else if ((accelerator > 0 || PlayerPrefs.GetInt("accellera") > 0) && this.rigidbody.velocity.magnitude > 60 * velocitamax * (potenzamotore/1000))
				{

					tempofren = 0;
					luci.SetActive(false);
					retro.SetActive(false);
					accel = 0f * moltiplicatoreaccel;
					this.rigidbody.drag = 0;

					torque = 0;
				
				}
				else if ((accelerator < 0 || PlayerPrefs.GetInt("accellera") < 0) && CurrentGear != 0)
				{
					luci.SetActive(true);
					retro.SetActive(false);
					tempofren += Time.deltaTime;
					// Holding the brake ramps accel from -0.45 to -0.8 over 3 s.
					accel = Mathf.Lerp(-0.45f * moltiplicatoreaccel, -0.8f * moltiplicatoreaccel, tempofren / 3f);
					// Braking drag rises with speed: 0.7 at standstill (test 1) and 1.12 at test
					// 0.16. Braking also uses 4.5 times the base torque.
					this.rigidbody.drag = Mathf.Lerp(1.2f,0.7f,test);
					torque = potenzamotore* velocitamax * 4.5f;
				
				}
				else if ((accelerator < 0 || PlayerPrefs.GetInt("accellera") < 0) && CurrentGear == 0)
				{
					// In gear 0, the brake input becomes full negative accel with the reverse
					// light on.
					retro.SetActive(true);
					luci.SetActive(false);
					tempofren = 0;	
					accel = - 1f * moltiplicatoreaccel;
					this.rigidbody.drag = 0.2f;
					torque = potenzamotore * velocitamax;
				
				}
				else
				{
					retro.SetActive(false);
					luci.SetActive(false);
					tempofren = 0;
					accel = 0;
					this.rigidbody.drag = 0.2f;
					torque = potenzamotore * velocitamax;	
				}
			
			}
			else
			{
				retro.SetActive(false);
				luci.SetActive(false);
				tempofren = 0;
				// While airborne, accel is a small negative value and drag is 0.5.
				accel = -0.2f * moltiplicatoreaccel;
				this.rigidbody.drag = 0.5f;
				torque = potenzamotore * velocitamax;
			}
		
			this.rigidbody.angularDrag = Mathf.Lerp(0.5f,1f,test);
			if (PlayerPrefs.GetInt("controlli",0) == 0)
			{
				// Steering blends from 1.75 to 3.5 times the tilt as test * tempofren / 2 grows,
				// so holding the brake at low speed sharpens turns. The result is then scaled by
				// the sensitivity (default 1.9) and clamped to ±1; a tilt of 0.2 without braking
				// gives 0.35 * 1.9 = 0.665.
				steer = Mathf.Clamp(Mathf.Lerp(Input.acceleration.normalized.x * 1.75f,Input.acceleration.normalized.x * 3.5f,test * tempofren/2f) * PlayerPrefs.GetFloat("sensitivity",1.9f),-1,1f);
			}
			else if (PlayerPrefs.GetInt("controlli",0) == 1)
			{
				steer = Mathf.Clamp(Mathf.Lerp(PlayerPrefs.GetFloat("direzione") * 1.75f,PlayerPrefs.GetFloat("direzione")* 3.5f,test * tempofren/2f) * PlayerPrefs.GetFloat("sensitivity",1.9f),-1,1f);
			}
			else if (PlayerPrefs.GetInt("controlli",0) == 2 || PlayerPrefs.GetInt("controlli",0) == 3)
			{
				// Modes 2 and 3 blend over a wider range, from the input divided by 1.5 up to 7
				// times it.
				steer = Mathf.Clamp(Mathf.Lerp(PlayerPrefs.GetFloat("direzione")/1.5f,PlayerPrefs.GetFloat("direzione")*7f,test * tempofren/2f) * PlayerPrefs.GetFloat("sensitivity",1.9f),-1,1f);
			}
		
			if (steer >= .4f || steer <= -.4f)
			{
			
				// temposterz climbs from 0.4 by a third per second of hard steering, so it reaches
				// the 0.85 skid threshold after 1.35 s.
				temposterz += Time.deltaTime/3;
				temposterz = Mathf.Clamp(temposterz,.4f,1);
			}
			else
			{
				temposterz = .4f;
			
			}
			// The else-if chain allows at most one shift per step. It first checks dropping from
			// gear 1 to 0 when braking below 10, then leaving gear 0 on throttle, then the RPM
			// thresholds.
			if (automatic && CurrentGear == 1 && (PlayerPrefs.GetInt("accellera") < 0 || Input.GetAxis("Vertical") < 0) && CurrentSpeed <= 10f)
			{
				ShiftDown();
			}
			else  if (automatic && CurrentGear == 0 && accel > 0){
				ShiftUp();
			}
			else if (automatic && MotorRPM > shiftUpRPM  && accel > 0){
				ShiftUp();
			}
			else if (automatic && MotorRPM < shiftDownRPM && CurrentGear > 1 ){
				ShiftDown();
			}
			if (automatic && CurrentGear == 0){
				// In gear 0, the sign of accel is flipped before HandleMotor sees it.
				accel = -accel;
			}
			if (brake){
				accel = -1;
			}
		}else
		{
			// After the finish, a grounded car gets slight negative accel, no steering, drag 2.2
			// and 5.5 times the torque; an airborne car keeps its last values.
			if (grounded)
			{
				accel = -0.2f;
				steer = 0;
				this.rigidbody.drag = 2.2f;
				torque = potenzamotore * velocitamax * 5.5f;
			}
		
		}
		// This call runs every physics step, including during the countdown and after the finish.
		HandleMotor(steer, accel, test, temposterz,finish);
	}

	void OnCollisionEnter(Collision collision) 
	{
		// The penalty applies only while the "CONTROLLI" sound is not playing, so hits during that
		// clip do not stack.
		if (collision.collider.gameObject.CompareTag("Bullet") && !(GameObject.Find("CONTROLLI").GetComponent<AudioSource>().isPlaying))
		{
			urto = true;
			GameObject.Find("CONTROLLI").GetComponent<AudioSource>().Play();
			segnatempo.valoretempo =  segnatempo.valoretempo - 2;
		}
		
		
	}

	void OnCollisionExit(Collision collision) 
	{
		urto = false;
	}
}
