/*
 * Switches Rudolf's eye and nose sprites on their own between variant 2 and variant 1. Each Change
 * method is paired with a Return method.
 */
using UnityEngine;

public class Rudolf : MonoBehaviour {

	public GameObject Eye;
	public GameObject Nose;

	public void EyeChange() {
		Eye.GetComponent<UISprite>().spriteName = "rudolf_eye2";
		
	}

	public void EyeReturn() {
		Eye.GetComponent<UISprite>().spriteName = "rudolf_eye1";
		
	}

	public void NoseChange() {
		Nose.GetComponent<UISprite>().spriteName = "rudolf_nose2";
		
	}
	
	public void NoseReturn() {
		Nose.GetComponent<UISprite>().spriteName = "rudolf_nose1";
		
	}
}
