using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests {
	GameObject player;
	EndlessRunnerPlayer rider;
	StoryEvents story;
	StringWriter log = new StringWriter();

	public GameTests() {
		Engine.Clear();
		Console.SetOut(log);
		player = new GameObject("Player");
		player.AddComponent<Collider>();
		player.AddComponent<AudioSource>();
		rider = player.AddComponent<EndlessRunnerPlayer>();
		story = player.AddComponent<StoryEvents>();
	}

	void Run(float seconds) { for (int i = 0; i < seconds * 30; i++) Engine.Tick(1f / 30); }

	void Point(string name, float change, bool set, float volume) {
		var point = new GameObject(name);
		point.transform.position = player.transform.position + Vector3.forward * 0.5f;
		point.AddComponent<Collider>();
		var speedPoint = point.AddComponent<SpeedPoint>();
		speedPoint.ChangeSpeed = change; speedPoint.SetToSpeed = set; speedPoint.RailSoundVolume = volume;
		Engine.Tick(1f / 30);
	}

	[Fact]
	public void SpeedPointsSetOrAddSpeedAndSetTheClatterGap() {
		rider.Speed = 2;
		Point("SpeedPoint1", 5, true, 0.5f);
		Assert.Equal((5f, 0.5f), (rider.Speed, story.sndRailVol));
		Assert.Equal(0.2f, story.sndRailLoopTime, 4);
		var z = player.transform.position.z;
		Run(1);
		Assert.Equal(z + 5, player.transform.position.z, 1);
		Point("SpeedPoint2_A", 3, false, -1);
		Assert.Equal((8f, 0.5f, 0.07f), (rider.Speed, story.sndRailVol, story.sndRailLoopTime));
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
		var zombie = new GameObject("Zombie");
		zombie.transform.position = new Vector3(0, 0, 4);
		zombie.transform.rotation = new Quaternion(0, 1, 0, 0);
		zombie.AddComponent<CharacterMotor>();
		zombie.AddComponent<ZombieFolow>();
		var body = new GameObject("innerBody");
		body.transform.parent = zombie.transform;
		var animation = body.AddComponent<Animation>();
		Run(1);
		Assert.True(animation.IsPlaying("walk1"));
		Assert.Equal(3f, zombie.transform.position.z, 1);
		Run(2);
		var z = zombie.transform.position.z;
		bool attack1 = false, attack2 = false;
		for (int i = 0; i < 30; i++) {
			Engine.Tick(1f / 30);
			attack1 |= animation.IsPlaying("attack1");
			attack2 |= animation.IsPlaying("attack2");
		}
		Assert.True(attack1 && attack2);
		Assert.Equal(z, zombie.transform.position.z);
	}

	[Fact]
	public void GuiInstanceIsTheWokenCodeBehind() {
		var gui = new GameObject("GUI").AddComponent<iGUICode_Niagara1>();
		Assert.Same(gui, iGUICode_Niagara1.getInstance());
	}
}
