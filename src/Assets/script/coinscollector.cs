/*
 * Each frame, turns each raised spare or strike flag into one more saved coin, then lowers that
 * flag.
 */
using UnityEngine;

public class coinscollector : MonoBehaviour {

	public static bool getsparecoin;
	public static bool getstrikecoin;

	void Update () {
		if(getsparecoin){
			PlayerPrefs.SetInt("coins",PlayerPrefs.GetInt("coins")+1);
			getsparecoin = false;
		}
		if(getstrikecoin){
			PlayerPrefs.SetInt("coins",PlayerPrefs.GetInt("coins")+1);
			getstrikecoin = false;
		}
	}
}
