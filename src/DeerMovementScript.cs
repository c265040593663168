/*
 * When the scene starts, a coroutine with no delay stops each deer model's animation and tweens
 * the deer linearly through iTween to the movePos entry with the same index. doAlert is only ever
 * cleared, by startDeerRunning.
 */
using UnityEngine;
using System.Collections;

public class DeerMovementScript : MonoBehaviour {

	public Transform [] deers;
	public Vector3 [] movePos ;
	public Transform [] fleePoint;
	public bool doAlert=false;

	// Use this for initialization
	void Start () 
	{
		StartCoroutine (startMoving (0.0f));
	
	}

	IEnumerator startMoving(float delay)
	{
		yield return new WaitForSeconds (delay);
		// movePos is read at the index of each deer, so it needs at least as many entries as deers
		// or the loop throws partway through.
		for (int i =0; i< deers.Length; i++) {
			Transform deer = deers [i];
        
			// The Animation sits on the deer's first child, not on the moving transform.
			deer.GetChild (0).GetComponent<Animation> ().Stop ();


			Vector3 pos = movePos [i];
						
			// Distance is measured from each deer; at speed 2, a point 10 units away gives a 5
			// second tween.
			float distance = Vector3.Distance (deer.position, pos);		
			float speed = 2.0f;
			float durationTime = distance / speed;
			iTween.MoveTo (deer.gameObject, 
			               iTween.Hash (
					"position",												
					pos,					
					"time"	, durationTime,
					"easetype", iTween.EaseType.linear )
			               
			               );
		}
    
    }
  
	void startDeerRunning()
	{
		doAlert = false;
	}
    void gameOver()
    {
      
    }
}
