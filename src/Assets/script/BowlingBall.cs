/*
 * Moves the ball sideways by device tilt once flicked, and sets Controller.touched on its first
 * hit on a pin or the end trigger.
 */
using UnityEngine;

public class BowlingBall : MonoBehaviour {

	private bool touch = false;

	void Start () {
	
	}

	void Update () {
		if(Controller.flick && PlayerPrefs.GetInt("tilt")==1){
			transform.Translate(Input.acceleration.x*3,0,0);
		}
	}

	void OnCollisionEnter(Collision other){
		if(other.collider.name.Contains("pin") && !touch){
			touch = true;
			Controller.touched = true;
			// The hit sound plays only when the stored sound setting is 0.
			if(PlayerPrefs.GetInt("sound")==0)
				Camera.main.gameObject.SendMessage("hit_pin");
		}
	}
	void OnTriggerEnter(Collider other){
		if(other.GetComponent<Collider>().name.Equals("end") && !touch){
			print("touched"+Controller.touched);
			print("end");
			touch = true;
			Controller.touched = true;

			print("touched"+Controller.touched);
		}
	}
}
