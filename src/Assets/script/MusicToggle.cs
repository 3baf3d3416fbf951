/*
 * Mutes this object's audio source unless the stored music setting is 0.
 */
using UnityEngine;

public class MusicToggle : MonoBehaviour {

	void Start () {
		if(PlayerPrefs.GetInt("music")==0)
			GetComponent<AudioSource>().mute = false;
		else
			GetComponent<AudioSource>().mute = true;
	}
}
