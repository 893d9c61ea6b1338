/*
 * Plays an intro movie at startup, then shows the menu and removes itself. Start hides the view
 * joystick and view camera before playback; the other methods toggle the tagged pads and the two
 * cameras.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Movie_Start : MonoBehaviour
{
	public Transform LevelDOCK;

	public GameObject menucam;

	public GameObject viewcam;

	public string enable;

	public string disable;

	public GameObject Menu;

	public GameObject DOME;

	public virtual void Awake()
	{

		Screen.orientation = ScreenOrientation.LandscapeLeft;
		Screen.fullScreen = true;
	}

	public virtual IEnumerator Start()
	{

		disableViewControl();
		disableVIEWCam();
		// Playback uses a white background and can be cancelled by input.
		Handheld.PlayFullScreenMovie("Stockroom.mp4", Color.white, FullScreenMovieControlMode.CancelOnInput);
		yield return new WaitForSeconds(0.1f);
		// The follow-up step is started by method name, so renaming CoroutineMobileVideoDone must
		// be matched here.
		StartCoroutine("CoroutineMobileVideoDone");
	}

	public virtual void CoroutineMobileVideoDone()
	{

		Menu.SetActiveRecursively(true);
		// Destroying the object takes this component with it, so the startup sequence runs once.
		UnityEngine.Object.Destroy(gameObject);
	}

	public virtual void enableViewControl()
	{

		// Requires an object tagged VIEW_Control carrying Joystick and GUITexture components; both
		// are toggled together so the pad's input and its image switch as one.
		GameObject pad = GameObject.FindGameObjectWithTag("VIEW_Control");
		pad.GetComponent<Joystick>().enabled = true;
		pad.GetComponent<GUITexture>().enabled = true;
	}


	public virtual void disableViewControl()
	{

		GameObject pad = GameObject.FindGameObjectWithTag("VIEW_Control");
		pad.GetComponent<Joystick>().enabled = false;
		pad.GetComponent<GUITexture>().enabled = false;
	}

	public virtual void enableFireControl()
	{

		GameObject pad = GameObject.FindGameObjectWithTag("FIRE_Control");
		pad.GetComponent<Joystick>().enabled = true;
		pad.GetComponent<GUITexture>().enabled = true;
	}

	public virtual void disableFireControl()
	{

		GameObject pad = GameObject.FindGameObjectWithTag("FIRE_Control");
		pad.GetComponent<Joystick>().enabled = false;
		pad.GetComponent<GUITexture>().enabled = false;
	}

	public virtual void enableVIEWCam()
	{

		viewcam.SetActiveRecursively(true);
	}

	public virtual void disableVIEWCam()
	{

		viewcam.SetActiveRecursively(false);
	}

	public virtual void enableMENUCam()
	{

		menucam.SetActiveRecursively(true);
	}

	public virtual void disableMENUCam()
	{

		menucam.SetActiveRecursively(false);
	}

	public virtual void Main()
	{
	}
}
