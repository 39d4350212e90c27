// Plays the Unity editor's part for one scene: builds it, runs ten seconds of frames at 30 a
// second and prints the ride once a second.
using UnityEngine;

var rider = Scene.Player(2);
Scene.Point("SpeedPoint1", 2, 5, true, 0.5f);
Scene.Point("SpeedPoint2", 15, -4, false, -1);
var body = Scene.Zombie(30);
var zombie = body.transform.parent;

new GameObject("GUI").AddComponent<iGUICode_Niagara1>();
Debug.Log("GUI code behind: " + iGUICode_Niagara1.getInstance().name);

for (int frame = 1; frame <= 300; frame++) {
	Engine.Tick(1f / 30);
	if (frame % 30 == 0)
		Debug.Log("t=" + frame / 30 + "s player z=" + rider.transform.position.z.ToString("0.0") + " Speed=" + rider.Speed
			+ " zombie z=" + zombie.position.z.ToString("0.0") + (body.IsPlaying("walk1") ? " walks" : " attacks"));
}
