// Builds the objects of the ride scene as the Unity editor would; the example and the tests use it.
using UnityEngine;

public static class Scene {

	public static EndlessRunnerPlayer Player(float speed) {
		var player = new GameObject("Player");
		player.AddComponent<Collider>();
		player.AddComponent<AudioSource>();
		var rider = player.AddComponent<EndlessRunnerPlayer>();
		rider.Speed = speed;
		player.AddComponent<StoryEvents>();
		return rider;
	}

	public static void Point(string name, float z, float change, bool set, float volume) {
		var point = new GameObject(name);
		point.transform.position = new Vector3(0, 0, z);
		point.AddComponent<Collider>();
		var speedPoint = point.AddComponent<SpeedPoint>();
		speedPoint.ChangeSpeed = change;
		speedPoint.SetToSpeed = set;
		speedPoint.RailSoundVolume = volume;
	}

	// A zombie at z facing the player at the origin; returns the Animation of its innerBody.
	public static Animation Zombie(float z) {
		var zombie = new GameObject("Zombie");
		zombie.transform.position = new Vector3(0, 0, z);
		zombie.transform.rotation = new Quaternion(0, 1, 0, 0);
		zombie.AddComponent<CharacterMotor>();
		zombie.AddComponent<ZombieFolow>();
		var body = new GameObject("innerBody");
		body.transform.parent = zombie.transform;
		return body.AddComponent<Animation>();
	}
}
