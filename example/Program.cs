// Plays the Unity editor's part for one scene: builds it, runs ten seconds of frames at 30 a
// second and prints the ride once a second.
using UnityEngine;

var player = new GameObject("Player");
player.AddComponent<Collider>();
player.AddComponent<AudioSource>();
var rider = player.AddComponent<EndlessRunnerPlayer>();
rider.Speed = 2;
player.AddComponent<StoryEvents>();
Point("SpeedPoint1", 2, 5, true, 0.5f);
Point("SpeedPoint2", 15, -4, false, -1);

var zombie = new GameObject("Zombie");
zombie.transform.position = new Vector3(0, 0, 30);
zombie.transform.rotation = new Quaternion(0, 1, 0, 0);
zombie.AddComponent<CharacterMotor>();
zombie.AddComponent<ZombieFolow>();
var body = new GameObject("innerBody");
body.transform.parent = zombie.transform;
body.AddComponent<Animation>();

new GameObject("GUI").AddComponent<iGUICode_Niagara1>();
Debug.Log("GUI code behind: " + iGUICode_Niagara1.getInstance().name);

for (int frame = 1; frame <= 300; frame++) {
	Engine.Tick(1f / 30);
	if (frame % 30 == 0)
		Debug.Log("t=" + frame / 30 + "s player z=" + player.transform.position.z.ToString("0.0") + " Speed=" + rider.Speed
			+ " zombie z=" + zombie.transform.position.z.ToString("0.0") + (body.animation.IsPlaying("walk1") ? " walks" : " attacks"));
}

static void Point(string name, float z, float change, bool set, float volume) {
	var point = new GameObject(name);
	point.transform.position = new Vector3(0, 0, z);
	point.AddComponent<Collider>();
	var speedPoint = point.AddComponent<SpeedPoint>();
	speedPoint.ChangeSpeed = change;
	speedPoint.SetToSpeed = set;
	speedPoint.RailSoundVolume = volume;
}
