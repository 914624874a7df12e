/*
 * Holds the player reference that other scripts read through Instance and fires bullets while
 * Space is held. Once GameRunning turns false, it freezes control and reloads the game scene on
 * Space.
 */
using UnityEngine;

public class Player : MonoBehaviour {
	public static Player Instance;
	public bool GameRunning=true;
		public static float bulletInterval = 1;
		private float bulletIntervalTimer = bulletInterval;
	
		public MouseLook ml;
		public MouseLook ml2;
	void Awake() {
		Instance = this;
	}
	
	// Update is called once per frame
	void Update () {
		if(GameRunning){
			Movement();
			if(Input.GetKey(KeyCode.Space)){
				FireBullet();
			}else if(Input.GetKeyUp(KeyCode.Space)){
					// Releasing Space refills the timer so the next press fires immediately.
					bulletIntervalTimer=bulletInterval;
			}
			
		}else{
			((CharacterMotor) gameObject.GetComponent("CharacterMotor")).canControl=false;
			ml.enabled=false;
			ml2.enabled=false;
			if(Input.GetKeyDown(KeyCode.Space)){
				Application.LoadLevel("game");
			}
		}

	}


	private void Movement(){

	
		if(Input.GetKey(KeyCode.Q)){
	
		}else if(Input.GetKey(KeyCode.E)){
	
		}
	
	}

	private void FireBullet(){
		bulletIntervalTimer += Time.deltaTime;
		// With bulletInterval 1, holding the key fires at the press and then roughly once every
		// second.
		if (bulletIntervalTimer >= bulletInterval) {
			bulletIntervalTimer = 0;
			GameObject Bull = Instantiate(Resources.Load("bullet")) as GameObject;
			Bull.transform.position = transform.position + transform.forward * 2;
			Bull.transform.rotation = transform.rotation;

		}
	}
}
