/*
 * While go is true, slides the object along x, then returns it to a shared start position and
 * stops.
 */
using UnityEngine;

public class Carrier :  MonoBehaviour {

    public bool go;

    void Start () {
	    
    }
	
    void Update () {
	    if(go) {
	      // Moves 9 units per second along the object's local x axis, whatever the frame rate.
	      transform.Translate(9f*Time.deltaTime,0,0);
	      if(transform.position.x > 15) {
	        transform.position = JumpAndCollision.carrierStartPos;
	        go = false;
	      }
	    }
    }


    
}
