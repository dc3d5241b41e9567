/*
 * Checks small components one at a time: the menu sparkle, fly demo and pointer, the animators of
 * previews and icons, the battle HUD's FPS and device labels, hit effects, the FillerBar,
 * TouchHandler callbacks driven by the mouse, and an EnemyDO JSON round trip. Battle enters the
 * first environment with Random seeded, so its random choices repeat from run to run. Time moves
 * by Engine.Step frames of Engine.FixedStep seconds each.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SmallPartsTests
{
	/// <summary>
	/// Takes the first scene object with that exact name and throws when there is none, so a
	/// missing object fails the test.
	/// </summary>
	static Transform Find(string name) => Engine.SceneObjects.First(g => g.name == name).transform;

	// Into the battle, with the randomness fixed.
	static TestHost Battle()
	{
		TestHost host = new TestHost();
		// Seeded after the host starts and before the battle loads, so spawns and shots repeat.
		UnityEngine.Random.InitState(2);
		host.Run("tap MainMenu OnPlayPressed", "wait 0.1", "tap EpisodeMenu OnEnvironmentSelected 0", "wait 1");
		Assert.Equal("Gameplay", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		return host;
	}

	[Fact]
	public void MenuSparkleFlyDemoAndPointerMove()
	{
		using TestHost host = new TestHost();
		string shown = "Sparkle [Untagged] active\n  position (0, 0, 0) rotation (0, 0, 0) scale (1, 1, 1)\n  image - color (1, 1, 1, 1) fill 1";
		Assert.Contains(shown + "\n", host.Run("show Sparkle").Replace("\r", ""));
		// At 0.2 s the sparkle is hidden, and after 2 s more it is shown again with the same
		// transform and colour.
		Assert.Contains(shown + " (hidden)\n", host.Run("wait 0.2", "show Sparkle").Replace("\r", ""));
		Assert.Contains(shown + "\n", host.Run("wait 2", "show Sparkle").Replace("\r", ""));
		Transform fly = Find("FlyDemo"), pointer = Find("Pointer"), cam = Camera.main.transform;
		// The bounds start inverted, low above high, so the first step sets both ends.
		float zLo = 1, zHi = -1, yLo = 9, yHi = -9;
		for (int i = 0; i < 200; i++)
		{
			Engine.Step();
			// The fly demo moves along local z only; x and y sum to 0 on every step.
			Assert.Equal(0, fly.localPosition.x + fly.localPosition.y);
			zLo = Mathf.Min(zLo, fly.localPosition.z); zHi = Mathf.Max(zHi, fly.localPosition.z);
			yLo = Mathf.Min(yLo, pointer.localPosition.y); yHi = Mathf.Max(yHi, pointer.localPosition.y);
			// The pointer keeps facing the camera, within 2 degrees, while it bobs.
			Assert.InRange(Vector3.Angle(pointer.forward, cam.position - pointer.position), 0, 2);
		}
		// Over 200 steps, about 6.7 s at the default 1/30 s step, the fly demo swings z across
		// −1..1 and the pointer's y across 0..5.
		Assert.InRange(zLo, -1, -0.99f); Assert.InRange(zHi, 0.99f, 1);
		Assert.InRange(yLo, 0, 0.01f); Assert.InRange(yHi, 4.99f, 5);
	}

	[Fact]
	public void PreviewsAndIconsDriveTheirAnimators()
	{
		using TestHost host = new TestHost();
		string shown = host.Run("wait 1.1", "show TroopPreview", "show HeavyPreview", "show ToyIcon", "show CavalryIcon", "show GreekIcon");
		// Timer and Attack may hold either value at 1.1 s, so only their presence is matched.
		Assert.Matches("TroopPreview .*\n.*\n  animator Timer=(True|False)", shown.Replace("\r", ""));
		Assert.Matches("HeavyPreview .*\n.*\n  animator Type=1 Run=False Attack=(True|False)", shown.Replace("\r", ""));
		// Three matches in all: the icons showing Type=1 plus GreekIcon showing Attack=True.
		Assert.Equal(3, Regex(shown, "Icon .*\n.*\n  animator Type=1\n") + Regex(shown, "GreekIcon .*\n.*\n  animator Attack=True\n"));
		// RunAnimation clears GreekIcon's Attack flag briefly: it is false at 0.9 s and true again
		// by 1.1 s.
		Assert.Contains("animator Attack=False", host.Run("tap GreekIcon RunAnimation", "wait 0.9", "show GreekIcon"));
		Assert.Contains("animator Attack=True", host.Run("wait 0.2", "show GreekIcon"));
	}

	static int Regex(string s, string p) => System.Text.RegularExpressions.Regex.Matches(s.Replace("\r", ""), p).Count;

	[Fact]
	public void BattleHudCountsFramesShowsDeviceAndHitEffectsGoAfterTheirSeconds()
	{
		using TestHost host = Battle();
		// The expected device text is built from the same SystemInfo properties the label uses.
		Assert.Contains(string.Format("DeviceInfo: ShaderLevel: {0} / FillRate: {1} / V-Ram: {2} / CPUs: {3} / ",
			SystemInfo.graphicsShaderLevel, SystemInfo.graphicsPixelFillrate, SystemInfo.graphicsMemorySize, SystemInfo.processorCount), host.Run("show"));
		GameObject effect = null;
		// Steps up to 600 frames, about 20 s, until the first hit effect appears.
		for (int i = 0; i < 600 && !effect; i++) { Engine.Step(); effect = GameObject.Find("HitEffect(Clone)"); }
		// The effect is unparented and carries destroyAfter, which removes it between 1.4 s and
		// 1.6 s after it is found.
		Assert.True(effect && effect.transform.parent == null && effect.GetComponent<destroyAfter>());
		Engine.Run(1.4f);
		Assert.True(effect);
		Engine.Run(0.2f);
		Assert.False(effect);
		// Parses the number after the 6-character "FPS : " prefix of the single label that has it.
		int Fps() => int.Parse(GUI.Labels.Single(l => l.StartsWith("FPS : ")).Substring(6));
		// At 1/30 s steps each 1.1 s window reports 30 or 31, so the counter counts frames per
		// second of game time.
		for (int i = 0; i < 3; i++) { Engine.Run(1.1f); Assert.InRange(Fps(), 30, 31); }
		try
		{
			// At 0.1 s steps the count falls to 10 or 11. The finally puts the default step back
			// because Engine's setting outlives the test.
			Engine.FixedStep = 0.1f;
			Engine.Run(2.5f);
			Assert.InRange(Fps(), 10, 11);
		}
		finally { Engine.FixedStep = 1f / 30f; }
	}

	[Fact]
	public void FillerBarFillsByRangeClampsReadsItsTextAndInverts()
	{
		using TestHost host = Battle();
		FillerBar bar = Object.FindObjectOfType<FillerBar>();
		// With min 50 and max 250, a value v fills (v − 50) / 200: 100 gives 0.25, while 300
		// clamps to 1 and 0 clamps to 0.
		bar.min = 50; bar.max = 250;
		string Scale(string arg, string text = "100%")
		{
			bar.valueText.text = text;
			// Row 3 of the show output is the transform line. Numeric calls made while min < max
			// are given 2.1 s to reach their scale; the other calls get 0.1 s.
			return host.Run("tap BattleProgressBar updateBar" + arg, "wait " + (bar.min < bar.max && arg.Length > 0 && arg != " true" ? "2.1" : "0.1"), "show BattleProgressBar").Split('\n')[3];
		}
		Assert.Contains("scale (1, 1, 1)", Scale(" 300"));
		Assert.Contains("scale (0, 1, 1)", Scale(" 0"));
		Assert.Contains("scale (0.25, 1, 1)", Scale(" 100"));
		// With no argument the bar reads valueText: "150%" gives (150 − 50) / 200 = 0.5.
		Assert.Contains("scale (0.5, 1, 1)", Scale("", "150%"));
		// With true the fill is inverted: "260" clamps to 1 and inverts to 0, and "100%" gives 1 −
		// 0.25 = 0.75.
		Assert.Contains("scale (0, 1, 1)", Scale(" true", "260"));
		Assert.Contains("scale (0.75, 1, 1)", Scale(" true", "100%"));
		// With max equal to min the range is empty. Every call form then leaves the scale at the
		// 0.75 set by the previous call.
		bar.max = 50;
		foreach (string arg in new[] { " 80", "", " true" })
			Assert.Contains("scale (0.75, 1, 1)", Scale(arg, "200%"));
	}

	/// <summary>
	/// Records each TouchHandler callback as text. Awake sets the long-press time to 0.5 s.
	/// </summary>
	class Touch : TouchHandler
	{
		public List<string> Events = new List<string>();
		void Awake() { touchLongTriggTime = 0.5f; }
		protected override void OnTouchStart(Vector3 p, ScreenTouchType t) { Events.Add("start " + p.x); }
		protected override void OnTouchMoved(Vector3 p, Vector3 d, float duration, ScreenTouchType t) { Events.Add("moved " + p.x + " " + d.x + " " + t); }
		protected override void OnTouchLong() { Events.Add("long"); }
		protected override void OnTouchEnd(Vector3 p, float duration, ScreenTouchType t) { Events.Add("end " + p.x + " " + t); }
	}

	[Fact]
	public void TouchHandlerGivesStartMovedLongAndEndFromTheMouse()
	{
		using TestHost host = new TestHost();
		Touch touch = new GameObject("Touch").AddComponent<Touch>();
		host.Run("mouse 100 50 down", "wait 0.4", "mouse 115 50 down", "wait 0.2", "mouse 110 50 down", "wait 0.5", "mouse 110 50 up", "wait 0.1");
		// The long callback arrives once 0.5 s have passed since the press, between the two moves,
		// and later events carry TouchLong. Each moved event carries the change in x since the
		// previous position.
		Assert.Equal(new[] { "start 100", "moved 115 15 TouchNormal", "long", "moved 110 -5 TouchLong", "end 110 TouchLong" }, touch.Events);
		touch.Events.Clear();
		host.Run("mouse 100 50 down", "wait 0.1", "mouse 125 50 down", "wait 0.6", "mouse 100 50 down", "wait 0.1", "mouse 100 50 up", "wait 0.1");
		// Here the press moves 25 units after only 0.1 s and still turns long, so moving does not
		// cancel the long press.
		Assert.Equal(new[] { "start 100", "moved 125 25 TouchNormal", "long", "moved 100 -25 TouchLong", "end 100 TouchLong" }, touch.Events);
	}

	[Fact]
	public void EnemyDOCopiesEveryValueAndJsonReadsItBack()
	{
		EnemyDO a = new EnemyDO { type = EnemyDO.Type.Tank, health = 1, fireDamage = 2, fireRate = 3, moveSpeed = 4, stopDistance = 5, recycleDelay = 6 };
		EnemyDO b = new EnemyDO();
		// Object to JSON and back, then copyValues into a blank instance; every non-const field
		// must come through unchanged.
		b.copyValues(JsonController.GetValueFromJSON<EnemyDO>(JsonController.GetJSONFromObject(a)));
		foreach (var f in typeof(EnemyDO).GetFields().Where(f => !f.IsLiteral))
			Assert.Equal(f.GetValue(a), f.GetValue(b));
	}
}
