using UnityEngine;

public class Health : MonoBehaviour {
	
	public int hp;
	public GUITexture deads;

	// Use this for initialization
	void Start () {
		if(deads!=null){
			deads.enabled=false;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Subtracts without a floor, so hp can go negative; any value at or below zero counts as dead.
	/// </summary>
	public void takeDmg(int dmg){
		hp -= dmg;
		if (hp <= 0) {
			// Non-player objects are destroyed; the player instead stops the game and shows the
			// overlay once.
			if(gameObject != Player.Instance.gameObject){
				Destroy(this.gameObject);
			}else{
				// The enabled check keeps repeated hits after death from re-running the death
				// step.
				if(!deads.enabled){
						Player.Instance.GameRunning=false;
						deads.enabled=true;
				}
			}
		
		}
	}
}
