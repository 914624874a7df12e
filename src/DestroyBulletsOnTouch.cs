/*
 * Deletes Bullet-tagged objects touching this one, handling both solid collisions and trigger
 * overlaps to cover either collider setup.
 */
using UnityEngine;

public class DestroyBulletsOnTouch : MonoBehaviour {
	
	void OnCollisionEnter(Collision other){
		Debug.Log(other.collider.gameObject.tag);
		if(other.collider.gameObject.tag == "Bullet"){
			Destroy(other.collider.gameObject);
		}
	}

	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Bullet"){
			Destroy(other.gameObject);
		}
	}
}
