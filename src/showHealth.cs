using UnityEngine;

public class showHealth : MonoBehaviour {
	public GUITexture full;
	public GUITexture mid;
	public GUITexture dead;

	// Use this for initialization
	void Start () {
		mid.enabled=false;
		this.dead.enabled=false;	
	}
	
	// Update is called once per frame
	void Update () {
		// Reads the Health on this same object every frame.
		int hp = ((Health)gameObject.GetComponent("Health")).hp;
		// Below 70 the mid image replaces full; below 30 dead replaces mid. Each switch happens
		// once.
		if(hp<70&&!mid.enabled&&!dead.enabled){
			mid.enabled=true;
			full.enabled=false;
		}
		if(hp<30&&!this.dead.enabled){
			mid.enabled=false;
			this.dead.enabled=true;
		}
	}
}
