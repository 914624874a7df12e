/*
 * Blinks a GUI texture, toggling it once the current on or off phase reaches its duration.
 */
using UnityEngine;

public class FlashText : MonoBehaviour {
	public GUITexture image;
	public float onDuration;
	public float offDuration;

	private float timer;

	
	// Update is called once per frame
	void Update () {
		timer+=Time.deltaTime;
		if(image.enabled==true){
			if(timer>=onDuration){
				image.enabled=false;
				// Resetting to zero drops any frame overshoot.
				timer=0;
			}
		}else{
			if(timer>=offDuration){
				image.enabled=true;
				timer=0;
			}
		}
	}
}
