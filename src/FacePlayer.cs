using UnityEngine;

public class FacePlayer : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Uses this object's own y, so it turns only around the vertical axis and never tilts
		// toward the player.
		transform.LookAt(new Vector3(Player.Instance.gameObject.transform.position.x,transform.position.y,Player.Instance.gameObject.transform.position.z));
	}
}
