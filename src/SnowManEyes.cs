/*
 * Switches the Eye object's UISprite between two snowman eye sprite names, one per method.
 */
using UnityEngine;

public class SnowManEyes : MonoBehaviour
{
    public GameObject Eye;

    public void EyeChange()
    {
        Eye.GetComponent<UISprite>().spriteName = "snowman_eye2";
    }
    public void EyeReturn()
    {
        Eye.GetComponent<UISprite>().spriteName = "snowman_eye1";
    }
}
