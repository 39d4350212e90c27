/*
 * xUnit tests that build scenes with Scene, advance them by calling Engine.Tick at 1/30 of a
 * second a frame, and check what the scripts do. The constructor clears the Engine and sends
 * console output into a StringWriter, so tests can parse logged clip plays. xUnit makes a new
 * instance for each test, so each test starts with an empty scene.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests {
	EndlessRunnerPlayer rider;
	StoryEvents story;
	StringWriter log = new StringWriter();

	public GameTests() {
		Engine.Clear();
		Console.SetOut(log);
		rider = Scene.Player(0);
		story = rider.GetComponent<StoryEvents>();
	}

	/// <summary>
	/// Runs seconds times 30 frames, so Run(1) is 30 ticks; a fractional product rounds up, as in
	/// Run(1.5), which is 45 ticks.
	/// </summary>
	void Run(float seconds) { for (int i = 0; i < seconds * 30; i++) Engine.Tick(1f / 30); }

	// A point just ahead of the rider, reached on the next frame.
	void Point(string name, float change, bool set, float volume) {
		// The point starts 0.5 ahead, less than the two 0.5 radii added together, so the rider's
		// collider overlaps it within that single Tick.
		Scene.Point(name, rider.transform.position.z + 0.5f, change, set, volume);
		Engine.Tick(1f / 30);
	}

	[Fact]
	public void SpeedPointsSetOrAddSpeedAndSetTheClatterGap() {
		rider.Speed = 2;
		Point("SpeedPoint1", 5, true, 0.5f);
		Assert.Equal((5f, 0.5f), (rider.Speed, story.sndRailVol));
		Assert.Equal(0.2f, story.sndRailLoopTime, 4);
		var z = rider.transform.position.z;
		Run(1);
		Assert.Equal(z + 5, rider.transform.position.z, 1);
		Point("SpeedPoint2_A", 3, false, -1);
		Assert.Equal((8f, 0.5f, 0.07f), (rider.Speed, story.sndRailVol, story.sndRailLoopTime));
		// Rock also carries a SpeedPoint, so the unchanged values show that its name decides
		// whether it counts.
		Point("Rock", 1, true, 0.9f);
		Assert.Equal((8f, 0.5f, 0.07f), (rider.Speed, story.sndRailVol, story.sndRailLoopTime));
	}

	[Fact]
	public void RailClatterPlaysRandomClipsEveryGap() {
		Screen.sleepTimeout = 0;
		Run(3);
		var plays = log.ToString().Split('\n').Where(l => l.StartsWith("PlayOneShot ")).Select(l => l.Split(' ')).ToList();
		Assert.InRange(plays.Count, 14, 16);
		Assert.All(plays, p => Assert.Matches("^RC-1 [1-4]$", p[1] + " " + p[2]));
		Assert.True(plays.Select(p => p[2]).Distinct().Count() > 1);
		Assert.All(plays, p => Assert.InRange(float.Parse(p[3]), 0.05f, 0.45f));
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
	}

	[Fact]
	public void ZombieWalksAlongItsFacingThenStopsAndAttacks() {
		var animation = Scene.Zombie(4);
		var zombie = animation.transform.parent;
		Run(1);
		Assert.True(animation.IsPlaying("walk1"));
		// Scene.Zombie's rotation turns Vector3.forward into (0,0,-1), so one second at the stub
		// motor's walking speed of 1 takes z from 4 to 3.
		Assert.Equal(3f, zombie.position.z, 1);
		Run(2);
		var z = zombie.position.z;
		var attacks = new string[600];
		for (int i = 0; i < 600; i++) {
			Engine.Tick(1f / 30);
			attacks[i] = animation.IsPlaying("attack1") ? "attack1" : animation.IsPlaying("attack2") ? "attack2" : "";
		}
		// Each one-second attack plays through before the next is picked.
		Assert.InRange(attacks.Zip(attacks.Skip(1)).Count(p => p.First != p.Second), 1, 20);
		Assert.DoesNotContain("", attacks);
		Assert.Equal(z, zombie.position.z);
	}

	[Fact]
	public void GuiInstanceIsTheWokenCodeBehind() {
		var gui = new GameObject("GUI").AddComponent<iGUICode_Niagara1>();
		Assert.Same(gui, iGUICode_Niagara1.getInstance());
	}
}
