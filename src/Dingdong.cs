/*
 * Swaps both dingdong arm sprites between two poses. ArmChange sets the down pose and ArmReturn
 * sets the up pose.
 */
using UnityEngine;

public class Dingdong : MonoBehaviour {

	public GameObject LeftArm;
	public GameObject RightArm;

	public void ArmChange() {
		LeftArm.GetComponent<UISprite>().spriteName = "dingdong_leftarm_down";
		RightArm.GetComponent<UISprite>().spriteName = "dingdong_rightarm_down";
		
	}

	public void ArmReturn() {
		LeftArm.GetComponent<UISprite>().spriteName = "dingdong_leftarm_up";
		RightArm.GetComponent<UISprite>().spriteName = "dingdong_rightarm_up";
		
	}
}
