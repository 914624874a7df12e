using UnityEngine;

public class PressSpaceToLoadGame : MonoBehaviour {
public bool play_intro;
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Space)){
		// The flag picks whether space opens the intro or goes straight to the game.
		if(!play_intro){
				Application.LoadLevel("game");
			}else{
				Application.LoadLevel("intro");
			}
		}
	}
}
