using UnityEngine;

public class EndlessRunnerPlayer : MonoBehaviour {
	
	public float Speed = 0f;
	
	// Moves forward along its own rotation, Speed units a second.
	void Update () {
		transform.position += transform.rotation * Vector3.forward * Speed * Time.deltaTime;
	}
}
