/*
 * Swaps the elf's arm sprite between two poses, with height 66 for elf_arm2 and 88 for elf_arm1.
 */
using UnityEngine;

public class Elf : MonoBehaviour {

	public GameObject Arm;
	UISprite sprite;

	public void ArmChange() {
		sprite = Arm.GetComponent<UISprite>();
		sprite.spriteName = "elf_arm2";
		sprite.height = 66;
	}

	public void ArmReturn() {
		sprite = Arm.GetComponent<UISprite>();
		sprite.spriteName = "elf_arm1";
		sprite.height = 88;
	}
}
