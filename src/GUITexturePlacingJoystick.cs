/*
 * Rebuilds a GUITexture's pixel inset every frame from the current resolution, scaled against a
 * 1920x1080 reference, so a resolution change is picked up on the next Update. The inset offset is
 * 220 reference pixels on both axes, scaled by the width ratio in GUIsF.y.
 */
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

		Rect pixInsh = GetComponent<GUITexture>().pixelInset;
		pixInsh.x = 220f * GUIsF.y;
		GetComponent<GUITexture>().pixelInset = pixInsh;

		Rect pixInsh1 = GetComponent<GUITexture>().pixelInset;
		pixInsh1.y = 220 * GUIsF.y;
		GetComponent<GUITexture>().pixelInset = pixInsh1;

		// Width and height use the height ratio GUIsF.x; at 1280x720 the offsets come to about
		// 146.7 and the square to about 133.3.
		Rect pixInsh2 = GetComponent<GUITexture>().pixelInset;
		pixInsh2.width = 200f * GUIsF.x;
		GetComponent<GUITexture>().pixelInset = pixInsh2;

		Rect pixInsh3 = GetComponent<GUITexture>().pixelInset;
		pixInsh3.height = 200f * GUIsF.x;
		GetComponent<GUITexture>().pixelInset = pixInsh3;
	}

	public virtual void Main()
	{
	}
}
