/*
 * Drives the title screen. Each Click method plays a sound, starts a coroutine that shows a video
 * ad on about one visit in four, and loads a scene. Info and Info_Close toggle the info panel and
 * the banner ad in opposite directions. On a left click, Update raycasts from the assigned camera
 * and logs the hit object. It latches ispress until the button is released, so one click logs
 * once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainSceneController : MonoBehaviour {

	public GameObject infor;

	public AudioClip btn_sound;

	public Camera camera;
	
	bool isPlaying;
	bool ispress;
	Vector3 startposition;
	Vector3 endposition;

	// Use this for initialization
	void Start () {

		UnityEngine.Advertisements.Advertisement.Initialize("YOUR_GAME_ID");
	}


	IEnumerator CloseResult_Co()
	{

		// Integer Range excludes the upper bound, so r is 0 to 3 and equals 1 with chance 1/4.
		int r = Random.Range(0,4);			//4번에 한번 광고 플레이
		if(r == 1)
		{
			// Polls once per frame until the video placement is ready, then shows it.
			while (!UnityEngine.Advertisements.Advertisement.IsReady("video"))
				yield return null;
			UnityEngine.Advertisements.Advertisement.Show("video");
		}
		else
			yield return null;

	}




	public void Click1() {
		Soundmanager.PlayVoice(btn_sound);
		// The coroutine runs on admob.instance rather than on this component, and the scene load
		// is requested right after it starts.
		admob.instance.StartCoroutine(CloseResult_Co());
		Application.LoadLevel("Play_1");
	}

	public void Click2() {
		Soundmanager.PlayVoice(btn_sound);
		admob.instance.StartCoroutine(CloseResult_Co());
		Application.LoadLevel("Play_2");
	}

	public void Click3() {
		Soundmanager.PlayVoice(btn_sound);
		admob.instance.StartCoroutine(CloseResult_Co());
		Application.LoadLevel("EdutainmentDJ_Sea");
	}

	public void Click4() {
		Soundmanager.PlayVoice(btn_sound);
		admob.instance.StartCoroutine(CloseResult_Co());
		Application.LoadLevel("EdutainmentDJ_Halloween");
	}

	// Update is called once per frame
	void Update () {

		if (Input.GetKeyDown(KeyCode.Escape))
			Application.Quit();

		if (Input.GetMouseButtonDown(0)){
			if (ispress == false)
			{
				RaycastHit hit;

				Ray ray = camera.ScreenPointToRay(Input.mousePosition);

				if (Physics.Raycast (ray, out hit)) 
				{
					ispress = true;
					Debug.Log (hit.transform.name);
				}
								
			}
			
    	} 
    	else if(ispress == true &&Input.GetMouseButtonUp (0)){   
        	ispress=false;

    	} 
	}

	public void Info() {
		Soundmanager.PlayVoice(btn_sound);
		infor.SetActive(true);
		admob.bannerView.Hide();
	}

	public void Info_Close() {
		Soundmanager.PlayVoice(btn_sound);
		infor.SetActive(false);
		admob.bannerView.Show();
	}
	
	public void Quit() {
		Soundmanager.PlayVoice(btn_sound);
		Application.Quit();
	}
}
