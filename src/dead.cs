using UnityEngine;

public class dead : MonoBehaviour {

	public GUITexture deads;


	public Health health;
	// Use this for initialization
	void Start () {
		// Hidden at start so the death overlay only shows once something enables it.
		deads.enabled=false;
	}
	
	// Update is called once per frame
	void Update () {

		if(health.hp<110){
		}
	
	}
}
