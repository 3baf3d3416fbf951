/*
 * Unity component whose Start and Update callbacks have empty bodies.
 */
using UnityEngine;

public class ball_rot_menu : MonoBehaviour {
	void Start () {
	
	}
	void Update () {
	
	}
}
