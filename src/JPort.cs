using UnityEngine;

/// <summary>
/// A checkpoint on the track. It gives a time bonus the first time it is taken in order, then
/// reports the pass to JFinish.
/// </summary>
public class JPort : MonoBehaviour 
{
	public JFinish finish;
	public int nr;
	public bool passed;
	public bool vera;
	JShowDirection segnatempo;
	

	void Start () 
	{
		//defining the class to use the again amount of time while driving, 
		//retrieving the function for that 
		segnatempo = GameObject.Find("DirectionDisplay").GetComponent<JShowDirection>();
	}

	void OnTriggerEnter(Collider colInfo)
	{
		if(colInfo.attachedRigidbody != finish.who )
			return;
				
		//method to define the restored amount of time when the player's car passes this port
		//while playing on the game track, for all versions of game track
		if(!passed && vera && finish.Target()==transform.position)
		{
			//defining the restored amount of time for the port passed 
			//while playing on the game track
			if(Application.loadedLevel==2 || Application.loadedLevel==5){
				segnatempo.valoretempo=segnatempo.valoretempo+13;
			}else if(Application.loadedLevel==3 || Application.loadedLevel==7){
				segnatempo.valoretempo=segnatempo.valoretempo+19;
			}else if(Application.loadedLevel==4  || Application.loadedLevel==8){
				segnatempo.valoretempo=segnatempo.valoretempo+11;
			}else if(Application.loadedLevel==6 ||   Application.loadedLevel==10){
				segnatempo.valoretempo=segnatempo.valoretempo+22;
			}else if(Application.loadedLevel==9 || Application.loadedLevel==11){
				segnatempo.valoretempo=segnatempo.valoretempo+20;
			}



			}


		
			// PassPort is called even with no bonus; it returns false for ports ahead of the
			// target, so they stay unpassed.
			passed = finish.PassPort(nr);
			
		
		
	}

}
