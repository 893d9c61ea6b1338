/*
 * Locks landscape, plays the intro movie full screen, cancelable by input, then after a short wait
 * asks for the step that shows Menu.
 */
using System;
using UnityEngine;

[Serializable]
public class IntroScreen : MonoBehaviour
{
	public GameObject Menu;
	public virtual System.Collections.IEnumerator Start ()
	{
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		Handheld.PlayFullScreenMovie("Stockroom.mp4", Color.white, FullScreenMovieControlMode.CancelOnInput);
		yield return new WaitForSeconds(0.1f);
		
		StartCoroutine("CoroutineMobileVideoDone");
	}

	public virtual void  CoroutineMobileVideoDone ()
	{
		Menu.SetActiveRecursively(true);
	}
}
