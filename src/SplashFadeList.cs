/*
 * Plays a splash sequence and then loads the NextScene level. Each texture in fadeList fades in,
 * stays, then fades out, one after another, using the matching FadeTime entry. timerCurrent holds
 * the phase (0 fade in, 1 stay, 2 fade out) and fadeCurrent the texture index, so Timer needs at
 * least as many entries as fadeList.
 */
using UnityEngine;

public class SplashFadeList : MonoBehaviour {
	public GUITexture[] fadeList;
	public FadeTime[] Timer;
	
	private int fadeCurrent;
	private int timerCurrent;
	private float timer;
	private bool completed;
	public string NextScene;
	void Awake(){
		for(int i = 0;i<fadeList.Length;i++){
			// All textures start fully transparent so none shows before its turn.
			fadeList[i].color = new Color(fadeList[i].color.r,fadeList[i].color.g,fadeList[i].color.b,0);
		}
	}

	// Update is called once per frame
	void Update () {
		if(completed){
			Application.LoadLevel(NextScene);
		}else if (timerCurrent == 1) {
						timer += Time.deltaTime;
						if (timer >= Timer[fadeCurrent].stay) {
								timerCurrent++;
								timer = 0;
						}
				} else if (timerCurrent == 0) {//fadeIn
						// Each frame, alpha rises by deltaTime divided by fadeIn; with fadeIn 2 it
						// takes about 2 seconds to reach 1, then it is clamped.
						fadeList [fadeCurrent].color = new Color (fadeList [fadeCurrent].color.r, fadeList [fadeCurrent].color.g, fadeList [fadeCurrent].color.b, fadeList [fadeCurrent].color.a + Time.deltaTime / Timer[fadeCurrent].fadeIn);
						if (fadeList [fadeCurrent].color.a >= 1) {
								fadeList [fadeCurrent].color = new Color (fadeList [fadeCurrent].color.r, fadeList [fadeCurrent].color.g, fadeList [fadeCurrent].color.b, 1);
								timerCurrent++;
						}
				} else if (timerCurrent == 2) {//fadeOut
			fadeList [fadeCurrent].color = new Color (fadeList [fadeCurrent].color.r, fadeList [fadeCurrent].color.g, fadeList [fadeCurrent].color.b, fadeList [fadeCurrent].color.a - Time.deltaTime/Timer[fadeCurrent].fadeOut);
						if (fadeList [fadeCurrent].color.a <= 0) {
								fadeList [fadeCurrent].color = new Color (fadeList [fadeCurrent].color.r, fadeList [fadeCurrent].color.g, fadeList [fadeCurrent].color.b, 0);
								timerCurrent++;
				
								if (timerCurrent > 2) {
										timerCurrent = 0;
										fadeCurrent++;
					
					// After the last texture's fade out, completed makes the next frame load
					// NextScene.
					if(fadeCurrent>fadeList.Length-1){
						completed=true;
					}
								}
						}
				}
	}
}

[System.Serializable]
public class FadeTime{
	public float fadeIn;
	public float stay;
	public float fadeOut;

	public void Set(float fadeIn,float stay,float fadeOut){
		this.fadeIn=fadeIn;
		this.stay=stay;
		this.fadeOut=fadeOut;
	}
}
