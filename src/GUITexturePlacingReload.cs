/*
 * Rebuilds a GUITexture's pixel inset every frame from the current resolution, scaled against a
 * 1920x1080 reference so the layout follows resolution changes. The inspector values offsetx and
 * offsety set the position, and every inset field is scaled by the height ratio GUIsF.x.
 */
using System;
using UnityEngine;

[Serializable]
public class GUITexturePlacingReload : MonoBehaviour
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

	public int xdist;

	public int ypos;

	public int ydistancefact;

	public float buttonxsize;

	public float buttonysize;

	public float offsetx;

	public float offsety;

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
		// x counts back from the screen width; at 1280x720 with offsetx 300 the factor is 2/3, so
		// x is 1280 - 200 = 1080.
		pixInsh.x = Screen.width - offsetx * GUIsF.x;
		GetComponent<GUITexture>().pixelInset = pixInsh;

		Rect pixInsh1 = GetComponent<GUITexture>().pixelInset;
		pixInsh1.y = offsety * GUIsF.x;
		GetComponent<GUITexture>().pixelInset = pixInsh1;

		// The panel is 256 by 70 reference pixels.
		Rect pixInsh2 = GetComponent<GUITexture>().pixelInset;
		pixInsh2.width = 256f * GUIsF.x;
		GetComponent<GUITexture>().pixelInset = pixInsh2;

		Rect pixInsh3 = GetComponent<GUITexture>().pixelInset;
		pixInsh3.height = 70 * GUIsF.x;
		GetComponent<GUITexture>().pixelInset = pixInsh3;
	}

	public virtual void Main()
	{
	}
}
