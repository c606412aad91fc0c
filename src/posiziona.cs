using UnityEngine;

//script che posiziona gli assi del posteriore in base allo schermo

public class posiziona : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		// Aspect ratio picks one of three x offsets; y and z stay fixed. For example, 1920/1080 is
		// about 1.78, which takes the first branch, and 1024/768 is about 1.33, which takes the
		// last.
		if((float)Screen.width/(float)Screen.height>=1.6f)
		{
			transform.localPosition=new Vector3(1.243498f,-0.03225183f,1.648527f);
		}
		else if((float)Screen.width/(float)Screen.height<1.6f && (float)Screen.width/(float)Screen.height>=1.34f)
		{
			// Ratios from 1.34 up to but not including 1.6, for example 1280/800 = 1.6 falls in
			// the branch above.
			transform.localPosition=new Vector3(1.383183f,-0.03225183f,1.648527f);
		}
		else if((float)Screen.width/(float)Screen.height<1.34f)
		{
			transform.localPosition=new Vector3(1.000505f,-0.03225183f,1.648527f);
		}
	
	

	}
}
