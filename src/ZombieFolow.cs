using UnityEngine;

public class ZombieFolow : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		walkTarget = GameObject.Find("Player");
		innerBody = GameObject.Find(this.name + "/innerBody");
		Debug.Log(this.name);
		motor = GetComponent<CharacterMotor>();
	}
	
	GameObject walkTarget;
	GameObject innerBody;
	CharacterMotor motor;
	// Update is called once per frame
	void Update () {
		// Within 2 units the zombie stops and, once an attack has played through, picks one of two at random.
		if( Mathf.Abs(Vector3.Distance(this.transform.position, walkTarget.transform.position)) < 2f){
			motor.inputMoveDirection = Vector3.zero;
			if(!innerBody.animation.IsPlaying("attack1") && !innerBody.animation.IsPlaying("attack2")){
				if(Random.Range(0,2)==0){
					innerBody.animation.Play("attack1");
				}else{
					innerBody.animation.Play("attack2");
				}
			}
		}else{
			innerBody.animation.Play("walk1");
			// Walks along its own facing, not toward the player.
			motor.inputMoveDirection = transform.rotation * Vector3.forward;
		}
	}
}
