/*
 * Enables the GunJoystick on this object one second after the scene starts.
 */
using UnityEngine;
using System.Collections;

public class TimedJoyStickActive : MonoBehaviour {

	void Start () {
	StartCoroutine(SetJoyStick());
	}
	
	IEnumerator SetJoyStick(){
		yield return new WaitForSeconds(1.0f);

		GetComponent<GunJoystick>().enabled = true;

	}
	
	void Update () {
	
	}
}
