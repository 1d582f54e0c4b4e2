using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static: one class, one start, and each test loads its level.
public class GameTests
{
	/// <summary>
	/// The line written when Soundmanager plays the button clip from its own object.
	/// </summary>
	const string Button = "sound btn_sound from Soundmanager";
	static readonly StringWriter boot = new StringWriter();
	readonly StringWriter log = new StringWriter();

	static GameTests()
	{
		Console.SetOut(boot);
		Host.Start();
	}

	public GameTests() { Console.SetOut(log); }

	string[] Log()
	{
		string[] lines = log.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
		// Clearing the buffer makes each call return only what was written since the previous one.
		log.GetStringBuilder().Clear();
		return lines;
	}

	string[] Load(string level)
	{
		Application.LoadLevel(level);
		// One frame runs the pending load; the next runs Start on the new objects.
		Application.Frame();
		Application.Frame();
		return Log();
	}

	static GameObject Get(string path) => GameObject.all.First(g => Host.Path(g.transform) == path);

	[Fact]
	public void MenuButtonsPlayTheButtonSoundAndLoadTheirLevel()
	{
		string[] levels = { "Play_1", "Play_2", "EdutainmentDJ_Sea", "EdutainmentDJ_Halloween" };
		for (int i = 0; i < levels.Length; i++)
		{
			Load("Main");
			// Click1 to Click4 are expected to load the levels in the order of the array.
			Host.Run("call Main Click" + (i + 1));
			string[] lines = Log();
			Assert.Equal((Button, "level " + levels[i]), (lines.First(), lines.Last()));
		}
	}

	[Fact]
	public void InfoShowsThePanelAndHidesTheBannerUntilClosed()
	{
		Load("Main");
		Host.Run("call Main Info");
		Assert.True(Get("infor").activeInHierarchy);
		Assert.Equal(new[] { Button, "banner hidden" }, Log());
		Host.Run("call Main Info_Close");
		Assert.False(Get("infor").activeInHierarchy);
		Assert.Equal(new[] { Button, "banner shown" }, Log());
	}

	[Fact]
	public void QuitButtonAndEscapeEndTheGame()
	{
		foreach (string command in new[] { "call Main Quit", "key escape" })
		{
			Load("Main");
			// Reset on each round, since a quit from the previous command would otherwise pass the
			// check already.
			Application.hasQuit = false;
			Host.Run(command);
			Assert.True(Application.hasQuit);
		}
	}

	[Fact]
	public void AClickOnAnObjectLogsItsNameOncePerPress()
	{
		Load("Main");
		Host.Run("click 100 100");
		Host.Run("click 300 120");
		Host.Run("click 500 500");
		Assert.Equal(new[] { "snowman", "tree" }, Log());
	}

	[Fact]
	public void TheBannerIsShownOnceAndItsObjectStaysOneAcrossLoads()
	{
		// boot holds only what the static start printed, where the banner should appear once.
		Assert.Single(boot.ToString().Split(Environment.NewLine), "banner shown");
		Load("EdutainmentDJ_Sea");
		Assert.DoesNotContain("banner shown", Load("Main"));
		Assert.Single(GameObject.all, g => g.name == "admob");
	}

	// What a player sees and hears of melody button n once its door has had time to move.
	static string Look(int n)
	{
		Host.Run("wait 10");
		// The empty suffix looks at the button itself; ten frames of 0.1 give a tween of duration
		// 1 time to finish.
		return string.Join("; ", new[] { "", "/dark", "/light", $"/door_{n}", "/body/penguin_eye" }.Select(p => Host.State(Get("Melody" + n + p))));
	}

	[Fact]
	public void MelodyTapsStartEveryLayerInTimeThenToggleTheTappedOne()
	{
		Load("EdutainmentDJ_Sea");
		Host.Run("tap Melody2");
		Assert.Equal("audio melody2 playing looped volume 1, animation Melody2; hidden; shown; shown; sprite penguin_eye_open", Look(2));
		// The untapped layer is expected to be playing but muted, at volume 0.
		Assert.StartsWith("audio melody1 playing looped volume 0;", Look(1));
		Host.Run("tap Melody1");
		Assert.Equal("audio melody1 playing looped volume 1, animation Melody1; hidden; shown; shown; sprite penguin_eye_open", Look(1));
		Host.Run("tap Melody2");
		Assert.Equal("audio melody2 playing looped volume 0, animation Stop; shown; hidden; scale (0, 0, 0); sprite penguin_eye_close", Look(2));
	}

	[Fact]
	public void ADrumTapPlaysItAtHalfVolumeAndRestartsItsAnimation()
	{
		Load("EdutainmentDJ_Halloween");
		Host.Run("tap Drum1");
		Assert.Equal("audio drum1 playing volume 0.5, animation Drum1", Host.State(Get("Drum1")));
	}

	[Fact]
	public void HomeAndEscapeLeaveTheDJLevelForTheMenu()
	{
		Load("EdutainmentDJ_Sea");
		Host.Run("call DJ Home");
		Assert.Equal(new[] { Button, "level Main" }, Log());
		Load("EdutainmentDJ_Halloween");
		Host.Run("key escape");
		Assert.Equal(new[] { "level Main" }, Log());
	}

	[Fact]
	public void TrumpetTapsStepThroughFourSoundsAndSwingsThenStartOver()
	{
		Load("Play_1");
		Trumpet t = Get("Trumpet").GetComponent<Trumpet>();
		// Each step reads the clip, the swing's from and to angles on z, and the head's duration;
		// the fifth tap is expected to start over at trumpet1, swinging from -15.
		foreach (string step in new[] { "trumpet1 0 10 0.3", "trumpet2 10 -5 0.3", "trumpet3 -5 15 0.3", "trumpet4 15 -13 1.2", "trumpet1 -15 10 0.3" })
		{
			Host.Run("tap trumpet");
			Assert.Equal(step, $"{Log().Single().Split(' ')[1]} {t.trumpet.from.z} {t.trumpet.to.z} {t.trumpet_head.duration}");
		}
	}

	[Fact]
	public void AnimationEventsChangeAndReturnTheCharactersSprites()
	{
		Load("Play_2");
		// The fields are object, event stem, sprite object, changed suffix and returned suffix;
		// both Dingdong arms share the ArmChange and ArmReturn events.
		string[] events = { "Rudolf|Eye|rudolf_eye|2|1", "Rudolf|Nose|rudolf_nose|2|1", "Elf|Arm|elf_arm|2 height 66|1 height 88",
			"Dingdong|Arm|dingdong_leftarm|_down|_up", "Dingdong|Arm|dingdong_rightarm|_down|_up", "SnowMan|Eye|snowman_eye|2|1" };
		foreach (string[] w in events.Select(e => e.Split('|')))
		{
			Host.Run($"call {w[0]} {w[1]}Change");
			Assert.Equal($"sprite {w[2]}{w[3]}", Host.State(Get(w[2])));
			Host.Run($"call {w[0]} {w[1]}Return");
			Assert.Equal($"sprite {w[2]}{w[4]}", Host.State(Get(w[2])));
		}
	}
}
