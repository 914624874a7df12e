/*
 * Drives an enemy that acts only while the game runs and the player is within 45 units: it walks
 * forward, periodically picks a new heading or turns toward the player, and fires bullets at
 * random intervals of up to 2 seconds.
 */
using UnityEngine;

public class MothMan : MonoBehaviour {
	public CharacterController controller;
	private float actDistance = 45;
    public float behaviorTimer;
	public float behaviorStep;
	private float behaviorStepMax = 3;
    private float behaviorStepMin = .5f;
	private float MoveSpeed = 2f;
	private float shootTimer = 0;
	private float shootTime = 0;

	void FixedUpdate () {
		if(Player.Instance.GameRunning){
			if(Vector3.Distance(transform.position,Player.Instance.transform.position)<=actDistance){
			
			controller.Move(controller.transform.forward*MoveSpeed*Time.deltaTime);
			
			behaviorTimer+=Time.deltaTime;
			if(behaviorTimer>=behaviorStep){
				ChooseMoveDirection();
			}
			shootTimer+=Time.deltaTime;
			
			if(shootTimer>=shootTime){
				shootTime=Random.Range(0f,2f);
				shootTimer=0;
				if(Random.Range(0,100)>20){
				
				}
					FireBullet();
			}
			}
		}
	}


	
	
	/// <summary>
	/// With 70% odds it waits 0.5 to 3 seconds and turns randomly, resetting the timer; otherwise
	/// it faces the player without resetting the timer, so the roll repeats each physics step until
	/// a random turn wins.
	/// </summary>
	private void ChooseMoveDirection(){
		int behav = Random.Range(0,100);
		if(behav>=30){
			//RandomMovement
			behaviorStep=Random.Range(behaviorStepMin,behaviorStepMax);
			//Rotate to face direition
			float randomRotation=Random.Range(0,360);
			transform.RotateAround(transform.up,randomRotation);
			behaviorTimer=0;
		}else{
			//Charge at player
			transform.LookAt(new Vector3(Player.Instance.transform.position.x,transform.position.y,Player.Instance.transform.position.z));
			
		}
	}


	private void FireBullet(){
			GameObject Bull = Instantiate(Resources.Load("bullet")) as GameObject;
			Bull.transform.position = transform.position + transform.forward * 2;
			Bull.transform.rotation = transform.rotation;
			Bull.transform.LookAt(Player.Instance.gameObject.transform.position);

		}
}
