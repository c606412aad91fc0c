using UnityEngine;
using System;

[Serializable]
[RequireComponent(typeof(CharacterController))]
public class FirstPersonControl : MonoBehaviour
{
	public		Joystick	sx;									// touch pad for character movement and rotation
	public		Joystick	dx;									// touch pad for character movement and rotation
	public		Joystick	accelleratore;					// gesture swipe area
	public		Joystick	freno;									// gesture swipe area
	public		Joystick	frenotilt;								// gesture swipe area
	public		Joystick	slidepad;								// gesture swipe area
	public		Joystick	slidejoy;								// gesture swipe area

	public		Transform	cameraPivot;					// first person camera
	public float	forwardSpeed	= 4f;			// units moved per second forward
	public float	backwardSpeed	= 1f;			// units moved per second backward
	public float	sidestepSpeed	= 1f;			// units moved per second sideways
	public float	jumpSpeed		= 8f;			// velocity added on jump
	public float 	inAirMultiplier	= 0.25f;		// diminish vertical power by this # when in air
	public Vector2	rotationSpeed	= new Vector2( 50f, 25f );	// speed of camera rotation

	public float		tiltPositiveYAxis	= 0.6f;		// config position
	public float		tiltNegativeYAxis	= 0.4f;		// config position
	public float		tiltXAxisMinimum	= 0.1f;		// config position

	/// <summary>
	/// Seconds the left or right pad has been held. Only one counts at a time, and both go back to
	/// zero when no steering pad is in use.
	/// </summary>
	public float		temposx				= 0.0f;
	public float		tempodx				= 0.0f;

	private Transform	thisTransform;		// cache transform Transform component
	private CharacterController character;	// cache CharacterController component
	private Vector3		cameraVelocity;		// velocity of camera
	private Vector3		velocity;			// current velocity
	private bool		canJump	= true;		// can the character jump? (in air or not)

	public void Start()
	{
		Input.multiTouchEnabled = true;

		// cache self Transform (not cached by default)
		thisTransform = GetComponent( typeof( Transform ) ) as Transform;

		// cache CharacterController (not cached by default)
		character = GetComponent( typeof( CharacterController ) ) as CharacterController;
		
		GameObject playerSpawn = GameObject.Find("PlayerSpawn");
        
		if (playerSpawn) thisTransform.position = playerSpawn.transform.position;

	}
	
	public void OnEndGame()
	{
		
		sx.Disable();
		dx.Disable();
		accelleratore.Disable();
		freno.Disable();
		slidepad.Disable();
		slidejoy.Disable();
		frenotilt.Disable();
		
		
		// Update stops, so the preferences keep whatever values were last written.
		enabled = false;
		
		
	}
	
	public void Update()
	{
		
		// determine horizontal velocity
		if (sx.IsFingerDown())
		{
			
			temposx = temposx + Time.deltaTime;
			// Clearing the other timer makes a change of side ramp up again from zero.
			tempodx = 0;
			
			// Lerp clamps its factor to 0..1, so full left is reached after about 0.67 s. After
			// 0.2 s the value is -0.3.
			PlayerPrefs.SetFloat("direzione", Mathf.Lerp(0, -1, temposx * 1.5f));
			
		}
		else if (dx.IsFingerDown())
		{
			
			temposx = 0;
			tempodx = tempodx + Time.deltaTime;
			
			// Right ramps faster and is full after about 0.57 s. After 0.2 s the value is 0.35.
			PlayerPrefs.SetFloat("direzione", Mathf.Lerp(0, 1, tempodx * 1.75f));
			
		}
		//se sterzo pad
		else if (slidejoy.IsFingerDown() && slidejoy.position.x!=0) PlayerPrefs.SetFloat("direzione", Mathf.Clamp((slidejoy.position.x) * 1.5f, -1, 1));
		else if (slidepad.IsFingerDown() && slidepad.position.x!=0) PlayerPrefs.SetFloat("direzione", Mathf.Clamp((slidepad.position.x) * 1.5f, -1, 1));
		else
		{
			// Also reached when a slider is touched at exactly x = 0, so that case counts as
			// centred.
			temposx = 0;
			tempodx = 0;
			
			PlayerPrefs.SetFloat("direzione", 0);
			
		}
		
		// Accelerate wins when it is held together with a brake pad.
		if (accelleratore.IsFingerDown()) PlayerPrefs.SetInt("accellera", 1);
		else if (freno.IsFingerDown() || frenotilt.IsFingerDown()) PlayerPrefs.SetInt("accellera", -1);
		else PlayerPrefs.SetInt("accellera", 0);
		
	}
}
