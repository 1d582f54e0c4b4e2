/*
 * Runs a DJ pad screen where melody buttons fade looping tracks in and out of a shared mix, drum
 * buttons fire one-shot hits, and Escape or Home goes back to the Main scene. Start registers
 * press handlers on every listed button and caches each Animator under the button's GameObject
 * name. Each button therefore needs a unique name and an Animator state with that same name.
 */
using System.Collections.Generic;
using UnityEngine;

public class DJSceneController : MonoBehaviour
{
	public GameObject[] Melody_obj;
	public GameObject[] Drum_obj;
	public AudioClip btn_sound;

	private TweenScale ts;

	/// <summary>
	/// Keyed by GameObject name, so Add throws if any two melody or drum buttons share a name.
	/// </summary>
	Dictionary<string, Animator> Anim_Dic = new Dictionary<string, Animator>();

	void Start()
	{
		foreach (GameObject g in Melody_obj)
		{
			UIEventListener.Get(g).onPress = OnPressMelody;
			Anim_Dic.Add(g.name, g.GetComponent<Animator>());
		}
		foreach (GameObject g in Drum_obj)
		{
			UIEventListener.Get(g).onPress = OnPressDrum;
			Anim_Dic.Add(g.name, g.GetComponent<Animator>());
		}
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("Main");
		}
	}

	void OnPressMelody(GameObject go, bool isDown)
	{
		// Release events (isDown false) are ignored, and each press picks its branch from the
		// source's playing state and volume.
		if (isDown)
		{
			// A silent source means the melody set has not started yet. Every track starts
			// together at volume 0 so the loops stay in step, then only the pressed one is made
			// audible.
			if (go.GetComponent<AudioSource>().isPlaying == false)
			{
				for (int i = 0; i < Melody_obj.Length; i++)
				{
					Melody_obj[i].GetComponent<AudioSource>().loop = true;
					Melody_obj[i].GetComponent<AudioSource>().Play();
					Melody_obj[i].GetComponent<AudioSource>().volume = 0;
				}
				go.GetComponent<AudioSource>().volume = 1;

				Anim_Dic[go.name].Play(go.name);

				foreach (Transform t in go.transform)
				{
					if (t.name == "dark")							//버튼이 눌려지면 버튼의 dark 비활성화
					{
						t.gameObject.SetActive(false);
					}
					else if (t.name.Split('_')[0] == "door")		//버튼이 눌려지면 오두막 활성화
					{
						// Matches any child whose name before the first underscore is door, for
						// example door_left. Its tween is reset and replayed from the start.
						ts = t.GetComponent<TweenScale>();
						ts.ResetToBeginning();
						ts.PlayForward();
					}
					else if (t.name == "body")						//버튼이 눌려지면 오두막안에 있는 펭귄의 눈이 깜빡이는 스프라이트
					{
						foreach (Transform f in t)
						{
							if (f.name == "penguin_eye")
							{
								f.GetComponent<UISprite>().spriteName = "penguin_eye_open";
							}
						}
					}
					//해당 버튼의 light 오브젝트 (라이트 이미지) 활성화
					if (t.name == "light")
					{
						t.gameObject.SetActive(true);
					}
				}
			}
			else if (go.GetComponent<AudioSource>().volume > 0)
			{
				// The track is playing and audible, so a press mutes it without stopping it, which
				// keeps it in sync, and reverses every visual.
				go.GetComponent<AudioSource>().volume = 0;

				Anim_Dic[go.name].SetTrigger("Stop");

				foreach (Transform t in go.transform)
				{
					if (t.name == "dark")
					{
						t.gameObject.SetActive(true);
					}
					else if (t.name.Split('_')[0] == "door")
					{
						ts = t.GetComponent<TweenScale>();
						ts.PlayReverse();
					}
					else if (t.name == "body")
					{
						foreach (Transform f in t)
						{
							if (f.name == "penguin_eye")
							{
								f.GetComponent<UISprite>().spriteName = "penguin_eye_close";
							}
						}
					}
					//해당 버튼의 light 오브젝트 (라이트 이미지) 비활성화
					if (t.name == "light")
					{
						t.gameObject.SetActive(false);
					}
				}
			}
			else
			{
				// The track is playing but muted, so a press unmutes it and replays the visuals
				// forward. The door tween is not reset here, so it moves on from where the reverse
				// left it.
				go.GetComponent<AudioSource>().volume = 1;
				Anim_Dic[go.name].Play(go.name);

				foreach (Transform t in go.transform)
				{
					if (t.name == "dark")
					{
						t.gameObject.SetActive(false);
					}
					else if (t.name.Split('_')[0] == "door")
					{
						ts = t.GetComponent<TweenScale>();
						ts.PlayForward();
					}
					else if (t.name == "body")
					{
						foreach (Transform f in t)
						{
							if (f.name == "penguin_eye")
							{
								f.GetComponent<UISprite>().spriteName = "penguin_eye_open";
							}
						}
					}
					//해당 버튼의 light 오브젝트 (라이트 이미지) 활성화
					if (t.name == "light")
					{
						t.gameObject.SetActive(true);
					}
				}
			}
		}
	}

	void OnPressDrum(GameObject go, bool isDown)
	{
		if (isDown)
		{
			//드럼 볼륨 50%
			go.GetComponent<AudioSource>().volume = 0.5f;
			// Play restarts the clip on each press. Animator.Play with layer -1 and time 0
			// restarts the state named after the button.
			go.GetComponent<AudioSource>().Play();

			Anim_Dic[go.name].Play(go.name, -1, 0.0f);

			Debug.Log("Onpress " + go.name);
		}
	}
	public void Home()
	{
		Soundmanager.PlayVoice(btn_sound);
		UnityEngine.Application.LoadLevel("Main");
	}
}
