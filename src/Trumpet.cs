/*
 * Each press on the trumpet object advances a four-step cycle: it sets the rotation tween's z
 * angles, restarts the rotation and head scale tweens, and plays the matching clip. Start must run
 * first to register the press handler and get the AudioSource.
 */
using UnityEngine;

public class Trumpet : MonoBehaviour {
    public TweenRotation trumpet;
    public TweenScale trumpet_head;
    public AudioClip[] trumpetSound;
    private AudioSource audio;
    private int i;
    private bool isFirst=true;
	// Use this for initialization
	void Start () {
        UIEventListener.Get(trumpet.gameObject).onPress = OnPressTrumpet;
        audio = trumpet.gameObject.GetComponent<AudioSource>();
	}
	
	private void OnPressTrumpet(GameObject go,bool isDown)
    {
        if(isDown)
        {
            //超过次数从头循环
            if (i > 3)
                i = i - 4;
            // Step 0 starts from zero only on the very first press; later cycles start from -15.
            if(i==0)
            {
                if (isFirst)
                {
                    trumpet.from = Vector3.zero;
                    isFirst = false;
                }
                else
                {
                    trumpet.from = new Vector3(0,0,-15);
                }                
                trumpet.to = new Vector3(0, 0, 10);
                // The head scale duration set here also holds for steps 1 and 2, until step 3 sets
                // 1.2.
                trumpet_head.duration =0.3f;
            }
            else if(i==1)
            {
                trumpet.from = new Vector3(0, 0, 10);
                trumpet.to = new Vector3(0, 0, -5);
            }
            else if(i==2)
            {
                trumpet.from = new Vector3(0, 0, -5);
                trumpet.to = new Vector3(0, 0, 15);
            }
            else if(i==3)
            {
                trumpet.from = new Vector3(0, 0, 15);
                trumpet.to = new Vector3(0, 0, -13);
                trumpet_head.duration = 1.2f;
            }
            trumpet.ResetToBeginning();
            trumpet.PlayForward();
            trumpet_head.ResetToBeginning();
            trumpet_head.PlayForward();

            // Index i is read before it is incremented, so trumpetSound needs at least four clips.
            audio.clip = trumpetSound[i];
            i++;
            audio.Play();
        }
    }
}
