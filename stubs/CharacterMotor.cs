// Stand-in for CharacterMotor from Unity's standard character assets: walks its object along
// inputMoveDirection at a fixed walking speed.
using UnityEngine;

public class CharacterMotor : MonoBehaviour {
	
	public Vector3 inputMoveDirection = Vector3.zero;
	float walkSpeed = 1f;
	
	void Update () {
		transform.position += inputMoveDirection * walkSpeed * Time.deltaTime;
	}
}
