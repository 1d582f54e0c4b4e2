// The start, in the engine's place: it builds each level in code (the scenes are not in this
// repository), runs a frame for each command on standard input, and prints what changed.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// Keyed by object, so the new objects of a rebuilt level count as unseen even when their names
	/// repeat earlier ones.
	/// </summary>
	static readonly Dictionary<GameObject, string> shown = new Dictionary<GameObject, string>();

	public static void Main()
	{
		Start();
		Print();
		string line;
		// Stops at end of input, or once Application.Quit has set hasQuit; the frame that quit is
		// still printed first.
		while (!Application.hasQuit && (line = Console.ReadLine()) != null)
		{
			Run(line);
			Print();
		}
	}

	// Fills the level table, then loads Main and runs frames until its objects have had Start.
	internal static void Start()
	{
		Application.levels["Main"] = BuildMain;
		Application.levels["EdutainmentDJ_Sea"] = Application.levels["EdutainmentDJ_Halloween"] = BuildDJ;
		Application.levels["Play_1"] = Application.levels["Play_2"] = BuildPlay;
		Application.LoadLevel("Main");
		// The first frame has no behaviours yet and ends by running the pending load, which builds
		// Main and calls each Awake; the second frame runs Start and the first Update.
		Application.Frame();
		Application.Frame();
	}

	internal static void Run(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// The verb is joined to the word count, so "tap Melody2" becomes "tap2" and "call Main
		// Click1" becomes "call3"; a line with too many or too few words falls through to unknown
		// command, and an empty line gives an empty command.
		string command = w.Length == 0 ? "" : w[0] + w.Length;
		// Find skips hidden objects, so a tap or call on a hidden object reports it as missing.
		GameObject go = w.Length > 1 ? GameObject.Find(w[1]) : null;
		if ((command == "tap2" || command == "call3") && go == null)
			Console.WriteLine("no such object: " + w[1]);
		else if (command == "tap2")
			Application.Frame(() => { go.SendMessage("OnPress", true); go.SendMessage("OnPress", false); });
		else if (command == "call3")
			Application.Frame(() => go.SendMessage(w[2]));
		else if (command == "key2" && w[1] == "escape")
		{
			// Frame clears the key after Update, so it counts as pressed for this one frame only.
			Input.key = KeyCode.Escape;
			Application.Frame();
		}
		else if (command == "wait2" && int.TryParse(w[1], out int n))
			for (int i = 0; i < n; i++)
				Application.Frame();
		else if (command == "click3" && float.TryParse(w[1], out float x) && float.TryParse(w[2], out float y))
		{
			// Press and release go in separate frames because Frame resets both buttons to -1
			// after each Update; the mouse position stays set for later commands.
			Input.mousePosition = new Vector3(x, y, 0);
			Input.buttonDown = 0;
			Application.Frame();
			Input.buttonUp = 0;
			Application.Frame();
		}
		else
			Console.WriteLine("unknown command: " + line);
	}

	// A line for each object whose state, as a player sees or hears it, changed since the last print.
	static void Print()
	{
		foreach (GameObject g in GameObject.all)
		{
			string state = State(g);
			// An object seen before is printed when its state differs; a new one is printed only
			// when its state is not plainly "shown", so a freshly built door with scale (0, 0, 0)
			// is listed but a bare visible object is not.
			if (shown.TryGetValue(g, out string old) ? old != state : state != "shown")
				Console.WriteLine(Path(g.transform) + ": " + state);
			shown[g] = state;
		}
	}

	internal static string State(GameObject g)
	{
		// A hidden object reports only hidden, whatever its components hold.
		if (!g.activeInHierarchy)
			return "hidden";
		var parts = new List<string>();
		AudioSource a = g.GetComponent<AudioSource>();
		// A source with no clip, such as the trumpet horn, adds nothing.
		if (a?.clip != null)
			parts.Add($"audio {a.clip.name}{(a.isPlaying ? " playing" : "")}{(a.loop ? " looped" : "")} volume {a.volume}");
		if (g.GetComponent<Animator>()?.state is string s)
			parts.Add("animation " + s);
		if (g.GetComponent<UISprite>() is UISprite sprite)
			parts.Add($"sprite {sprite.spriteName}" + (sprite.height > 0 ? " height " + sprite.height : ""));
		if (!g.transform.localScale.Equals(Vector3.one))
			parts.Add("scale " + g.transform.localScale);
		if (!g.transform.localEulerAngles.Equals(Vector3.zero))
			parts.Add("rotation " + g.transform.localEulerAngles);
		return parts.Count > 0 ? string.Join(", ", parts) : "shown";
	}

	/// <summary>
	/// Builds the slash path from the root down, for example Melody1/body/penguin_eye.
	/// </summary>
	internal static string Path(Transform t) => t.parent == null ? t.name : Path(t.parent) + "/" + t.name;

	static GameObject Make(string name, Transform parent = null)
	{
		var g = new GameObject(name);
		g.transform.SetParent(parent);
		return g;
	}

	static AudioClip Clip(string name) => new AudioClip { name = name };

	static GameObject Sprite(string name, string sprite, int height = 0)
	{
		// Made at the root; callers that want it under another object reparent it afterwards.
		UISprite s = Make(name).AddComponent<UISprite>();
		s.spriteName = sprite;
		s.height = height;
		return s.gameObject;
	}

	static void BuildMain()
	{
		MainSceneController main = Make("Main").AddComponent<MainSceneController>();
		main.btn_sound = Clip("btn_sound");
		main.infor = Make("infor");
		main.infor.SetActive(false);
		main.camera = Make("Camera").AddComponent<Camera>();
		Make("admob").AddComponent<admob>();
		// A click hits when it lies within half the size of the center on x and y: 100,100 hits
		// snowman, 300,120 hits tree since 20*2 is within 80, and 500,500 hits nothing.
		foreach (var (name, x) in new[] { ("snowman", 100), ("tree", 300) })
		{
			BoxCollider c = Make(name).AddComponent<BoxCollider>();
			c.center = new Vector3(x, 100, 0);
			c.size = new Vector3(80, 80, 0);
		}
	}

	static void BuildDJ()
	{
		DJSceneController dj = Make("DJ").AddComponent<DJSceneController>();
		dj.btn_sound = Clip("btn_sound");
		// Each button's clip is its lowercased name, so Melody1 plays melody1.
		dj.Melody_obj = new[] { Melody(1), Melody(2), Melody(3) };
		dj.Drum_obj = new[] { Button("Drum1"), Button("Drum2") };
	}

	static GameObject Button(string name)
	{
		GameObject g = Make(name);
		g.AddComponent<AudioSource>().clip = Clip(name.ToLower());
		g.AddComponent<Animator>();
		return g;
	}

	static GameObject Melody(int n)
	{
		GameObject g = Button("Melody" + n);
		Make("dark", g.transform);
		GameObject door = Make("door_" + n, g.transform);
		// Starts shrunk to nothing, so its state shows scale (0, 0, 0) until the tween runs it
		// toward one.
		door.transform.localScale = Vector3.zero;
		door.AddComponent<TweenScale>().to = Vector3.one;
		Sprite("penguin_eye", "penguin_eye_close").transform.SetParent(Make("body", g.transform).transform);
		// Starts hidden while dark starts shown; a tapped melody is expected to swap the two.
		Make("light", g.transform).SetActive(false);
		return g;
	}

	static void BuildPlay()
	{
		Trumpet trumpet = Make("Trumpet").AddComponent<Trumpet>();
		// The horn gets a source but no clip, so State lists no audio for it; the sounds are given
		// to the Trumpet through trumpetSound.
		GameObject horn = Make("trumpet", trumpet.transform);
		horn.AddComponent<AudioSource>();
		trumpet.trumpet = horn.AddComponent<TweenRotation>();
		trumpet.trumpet_head = Make("trumpet_head", horn.transform).AddComponent<TweenScale>();
		// The head tween grows from 1 to 1.2 on x and y, keeping z at 1.
		trumpet.trumpet_head.from = Vector3.one;
		trumpet.trumpet_head.to = new Vector3(1.2f, 1.2f, 1);
		// Range(1, 4) yields 1 to 4, giving trumpet1 through trumpet4.
		trumpet.trumpetSound = Enumerable.Range(1, 4).Select(i => Clip("trumpet" + i)).ToArray();
		Rudolf rudolf = Make("Rudolf").AddComponent<Rudolf>();
		rudolf.Eye = Sprite("rudolf_eye", "rudolf_eye1");
		rudolf.Nose = Sprite("rudolf_nose", "rudolf_nose1");
		// Only the elf arm gets a height, 88, which its return event is expected to restore.
		Make("Elf").AddComponent<Elf>().Arm = Sprite("elf_arm", "elf_arm1", 88);
		Dingdong dingdong = Make("Dingdong").AddComponent<Dingdong>();
		dingdong.LeftArm = Sprite("dingdong_leftarm", "dingdong_leftarm_up");
		dingdong.RightArm = Sprite("dingdong_rightarm", "dingdong_rightarm_up");
		Make("SnowMan").AddComponent<SnowManEyes>().Eye = Sprite("snowman_eye", "snowman_eye1");
	}
}
