/*
 * Flies along its own forward axis at 20 units per second, damages Moth-tagged objects it enters,
 * then destroys itself.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {
	private float speed=20;
	
	private int dmgAmount = 5;
	
	// Update is called once per frame
	void Update () {
		gameObject.transform.Translate(transform.forward*speed*Time.deltaTime,Space.World);
	}
	
	void OnTriggerEnter(Collider other){
		Debug.Log("Entering something hehehe: "+other.gameObject.tag);
		if(other.gameObject.tag=="Moth"){
			other.GetComponent<Health>().takeDmg(dmgAmount);
		}
		// Objects tagged Trigger let the bullet pass through.
		if(other.gameObject.tag!="Trigger")
		Destroy(gameObject);
	}
}
