// Replacement for SmoothFollow, the follow camera of Unity's Standard Assets: only its target, which the game
// sets; the game turns the camera off at its start.
using UnityEngine;

public class SmoothFollow : MonoBehaviour {

	public static Transform target;
}
