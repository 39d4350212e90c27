/*
 * Drives the player's speed and a rail clatter sound from the trigger volumes this object passes
 * through. Start caches the EndlessRunnerPlayer on the same object, loads four clips and starts a
 * coroutine that keeps playing random ones. OnTriggerEnter reads a SpeedPoint from the entered
 * object, changes the player's Speed and the clatter volume, and derives the clatter gap from the
 * new speed. The sound coroutine re-reads sndRailVol and sndRailLoopTime on every cycle, so
 * trigger changes take effect on its next clip.
 */
using UnityEngine;
using System.Collections;

public class StoryEvents : MonoBehaviour {
	
	private bool event2Triggered = false;
	private Vector3 startPos = Vector3.zero;
	private Vector3 targetPos = Vector3.zero;
	private EndlessRunnerPlayer playerCam;
	
	private bool stillAccelerating = false;
	private bool stillDeAccelerating = false;
	private float speedA;
	private float speedB;
	private AudioClip sndLoop1;
	private AudioClip sndLoop2;
	private AudioClip sndLoop3;
	public float sndRailLoopTime = 0.2f;
	public float sndRailVol = 0.25f;
	private AudioClip[] sndRail;
	
	
	// Use this for initialization
	void Start () {
		startPos = Vector3.zero;
		targetPos = Vector3.zero;
		// Keeps the device screen from dimming while the ride plays.
		Screen.sleepTimeout = SleepTimeout.NeverSleep; 
		playerCam = GetComponent<EndlessRunnerPlayer>();
		Debug.Log("Load sound::");
		// The array is filled before LoopSoundRail starts at the next line, because that coroutine
		// picks a clip by random index into it.
		sndRail = new AudioClip[] { (AudioClip)Resources.Load("audio/RC-1 1"), (AudioClip)Resources.Load("audio/RC-1 2"),(AudioClip)Resources.Load("audio/RC-1 3"),(AudioClip)Resources.Load("audio/RC-1 4") };
		StartCoroutine(LoopSoundRail());
		Debug.Log("StartCoroutine sound::");
		
	}
	
	void Update(){

		if(stillAccelerating||stillDeAccelerating){
			// The ramp blends from speedA towards speedB with a factor of deltaTime / 4, and only
			// while one of the two flags is set.
			playerCam.Speed = Mathf.Lerp(speedA,speedB, Time.deltaTime / 4);
		}
	}

	/// <summary>
	/// The alpha steps up once every 0.1 s and stops before reaching finish: start 0, finish 1,
	/// step 0.25 gives 0, 0.25, 0.5 and 0.75.
	/// </summary>
	IEnumerator FadeInThisObject(GameObject objectInstance, float start, float finish, float step)
	{
		for (float f = start; f < finish;)
		{
			Color c = objectInstance.renderer.material.color;
			c.a = f;
			objectInstance.renderer.material.color = c;
			yield return new WaitForSeconds(0.1f);
			f += step;
		}
		
	}

	
	/// <summary>
	/// The alpha steps down and includes finish when it is hit exactly: start 1, finish 0, step 0.5
	/// gives 1, 0.5 and 0.
	/// </summary>
	IEnumerator FadeOutThisObject(GameObject objectInstance, float start, float finish, float step)
	{
		for (float f = start; f >= finish;)
		{
			Color c = objectInstance.renderer.material.color;
			c.a = f;
			objectInstance.renderer.material.color = c;
			yield return new WaitForSeconds(0.1f);
			f -= step;
		}
		
	}
	
	IEnumerator ShowThisObjectAfterTimeOut(GameObject ghostInstance, float secToWait)
	{
		yield return new WaitForSeconds(secToWait);
		ghostInstance.renderer.enabled = true;
	}

	
	IEnumerator LoopSoundRail()
	{
		while (true)
		{
			// Each clip plays at the current volume plus a random offset between -0.2 and 0.2.
			audio.PlayOneShot(sndRail[Random.Range(0, sndRail.Length)], sndRailVol + Random.Range(-0.2f, 0.2f));
			yield return new WaitForSeconds(sndRailLoopTime); 
			
		}
	}
	
	void Vibrate () 
	{
		
		Handheld.Vibrate ();
		
	}
	
	void OnTriggerEnter (Collider otherObj) 
	{
		// Entering any trigger clears both ramp flags, which stops the blending in Update.
		stillAccelerating = stillDeAccelerating = false;
		
		string temp = otherObj.gameObject.ToString().Trim();

		// GameObject.ToString holds the object's name, so this matches any object whose name
		// contains SpeedPoint.
		if(temp.IndexOf("SpeedPoint")>-1){
			SpeedPoint spd = otherObj.gameObject.GetComponent<SpeedPoint>();
			Debug.Log("TRIGGERED_Enter::"+temp);
			// A negative RailSoundVolume leaves the current clatter volume unchanged.
			if(spd.RailSoundVolume>-1){
				sndRailVol = spd.RailSoundVolume;
			}
			
			// With Speed 3 and ChangeSpeed 2, SetToSpeed gives 2; otherwise the result is 5.
			if(spd.SetToSpeed){
				playerCam.Speed = spd.ChangeSpeed;
			}else{
				playerCam.Speed += spd.ChangeSpeed;
			}
			// Speed 5 gives a 0.2 s gap between clatter clips, speed 7 or more hits the 0.07 floor.
			sndRailLoopTime = 0.7f - playerCam.Speed / 10;
			if(sndRailLoopTime<0.07f) sndRailLoopTime = 0.07f;
			// Only speeds below -1 push the gap past the 0.8 s ceiling.
			if(sndRailLoopTime>0.8f) sndRailLoopTime = 0.8f;
			
		}
			
	}
	
	/// <summary>
	/// Matches exact object names and sets fixed speeds, gaps and volumes for each.
	/// </summary>
	void OnTriggerEnter_OLD (Collider otherObj) 
	{
		stillAccelerating = stillDeAccelerating = false;

		string temp = otherObj.gameObject.ToString().Trim();
		if(temp == "SpeedPoint1 (UnityEngine.GameObject)"){
			Debug.Log("TRIGGERED_Enter::"+temp);
		
			sndRailLoopTime = 0.1f;

			playerCam.Speed = 5;

		}
		
		if(temp =="SpeedPoint2_A (UnityEngine.GameObject)"){
			Debug.Log("TRIGGERED_Enter::"+temp);
			sndRailLoopTime = 0.3f;
			playerCam.Speed = 3;
		}
		
		if(temp == "SpeedPoint2_B (UnityEngine.GameObject)"){
			Debug.Log("TRIGGERED_Enter::"+temp);
			
			playerCam.Speed = 2;
			
		}
		
		if(temp == "SpeedPoint2_C (UnityEngine.GameObject)"){
			Debug.Log("TRIGGERED_Enter::"+temp);

			playerCam.Speed = 1;
			
		}
		
		if(temp == "SpeedPoint2_D (UnityEngine.GameObject)"){
			Debug.Log("TRIGGERED_Enter::"+temp);
		
			sndRailLoopTime = 0.5f;

			playerCam.Speed = 0.15f;
			
		}
		
		if(temp == "SpeedPoint3_A (UnityEngine.GameObject)"){
			Debug.Log("TRIGGERED_Enter::" + temp);

			sndRailVol = 1.5f;
			sndRailLoopTime = 0.075f;


			playerCam.Speed = 5;

		}
		
		if(temp == "SpeedPoint3_B (UnityEngine.GameObject)"){
			Debug.Log("TRIGGERED_Enter::"+temp);
			playerCam.Speed = 10;
			
		}
		
		if(temp =="SpeedPoint3_C (UnityEngine.GameObject)"){
			Debug.Log("TRIGGERED_Enter::"+temp);
			
			playerCam.Speed = 20;
			
		}
		
		if(temp =="SpeedPoint3_D (UnityEngine.GameObject)"){
			Debug.Log("TRIGGERED_Enter::"+temp);
			
			playerCam.Speed = 25;
			
		}
		
		if(temp =="SpeedPoint4_A (UnityEngine.GameObject)"){
			Debug.Log("TRIGGERED_Enter::"+temp);
			playerCam.Speed = 20;
		}
		
		if(temp =="SpeedPoint4_B (UnityEngine.GameObject)"){
			Debug.Log("TRIGGERED_Enter::"+temp);

			playerCam.Speed = 15;
		}

		if(temp =="SpeedPoint4_C (UnityEngine.GameObject)"){
			
			sndRailVol = 0.25f;
			sndRailLoopTime = 0.3f;

			Debug.Log("TRIGGERED_Enter::"+temp);
			
			playerCam.Speed = 5.5f;
		}
	}
	
	
	void OnTriggerExit (Collider otherObj) 
	{

	}
}
