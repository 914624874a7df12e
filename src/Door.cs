using UnityEngine;

public class Door : MonoBehaviour {
	public bool Rising;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Rising){
			// Rising moves the door up while the flag is set; y is capped at 3.
			gameObject.transform.Translate(transform.up*2.5f*Time.deltaTime);
			if (gameObject.transform.position.y>3.0f){
				gameObject.transform.position=new Vector3(gameObject.transform.position.x,3,gameObject.transform.position.z);
			}
		}else{
			// Returns toward y = -0.1 at 2.5 units per second, then snaps exactly to it.
			if (gameObject.transform.position.y>-0.1f){
				gameObject.transform.Translate(transform.up*-2.5f*Time.deltaTime);
			}else{
				gameObject.transform.position=new Vector3(gameObject.transform.position.x,-0.1f,gameObject.transform.position.z);
			}
		}
	}

	/// <summary>
	/// Any collider tagged "Moth" entering the trigger switches the door's direction.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag=="Moth"){
			Rising=true;
		}
	}
	
	void OnTriggerExit(Collider other){
		if(other.gameObject.tag=="Moth"){
			Rising=false;
		}
	}

}
