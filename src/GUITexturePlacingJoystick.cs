using System;
using UnityEngine;

[Serializable]
public class GUITexturePlacingJoystick : MonoBehaviour
{
	public float guiRatioy;

	public float guiRatiox;

	public float sWidth;

	public float sHeigth;

	public Vector3 GUIsF;

	public GUISkin SKIN;

	public float xfactor;

	public float yfactor;

	public float xposition;

	public float yposition;

	public float xdistance;

	public float ydistance;

	public float xspace;

	public int xdistancefact;

	public int ydistancefact;

	public float buttonxsize;

	public float buttonysize;

	/// <summary>
	/// Recomputed every frame, so the stick follows resolution and orientation changes.
	/// </summary>
	public virtual void Update()
	{

		sWidth = Screen.width;
		xposition = sWidth / 12;

		sHeigth = Screen.height;

		buttonxsize = sWidth / xfactor;
		buttonysize = sWidth / yfactor;

		xdistance = sWidth / xdistancefact;
		ydistance = sHeigth / ydistancefact;

		guiRatioy = sWidth / 1920;
		guiRatiox = sHeigth / 1080;
		GUIsF = new Vector3(guiRatiox, guiRatioy, 1);

		float ResPOSX;
		// The x offset scales with GUIsF.y (width) while size scales with GUIsF.x (height). At
		// 1280x720 both are 0.667: inset at 146.7, 146.7, size 133.3.
		ResPOSX = 220f * GUIsF.y;
		Rect pixInsh = GetComponent<GUITexture>().pixelInset;
		pixInsh.x = ResPOSX;
		GetComponent<GUITexture>().pixelInset = pixInsh;

		float ResPOSY;
		ResPOSY = 220 * GUIsF.y;
		Rect pixInsh1 = GetComponent<GUITexture>().pixelInset;
		pixInsh1.y = ResPOSY;
		GetComponent<GUITexture>().pixelInset = pixInsh1;

		float ResPOSX2;
		ResPOSX2 = 200f * GUIsF.x;
		Rect pixInsh2 = GetComponent<GUITexture>().pixelInset;
		pixInsh2.width = ResPOSX2;
		GetComponent<GUITexture>().pixelInset = pixInsh2;

		float ResPOSY2;
		ResPOSY2 = 200f * GUIsF.x;
		Rect pixInsh3 = GetComponent<GUITexture>().pixelInset;
		pixInsh3.height = ResPOSY2;
		GetComponent<GUITexture>().pixelInset = pixInsh3;
	}

	public virtual void Main()
	{
	}
}
