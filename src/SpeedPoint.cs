using UnityEngine;

// Marks a track trigger that changes the rider's speed (see StoryEvents.OnTriggerEnter).
public class SpeedPoint : MonoBehaviour {
	
	public float ChangeSpeed = 0f;
	// True sets the speed to ChangeSpeed; false adds ChangeSpeed to it.
	public bool SetToSpeed = false;
	// -1 keeps the current rail sound volume.
	public float RailSoundVolume = -1f;
}
