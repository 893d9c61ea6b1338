/*
 * Sizes and places a GUITexture once, on Awake, from the screen resolution relative to a 1920x1080
 * reference. Width divided by 1920 lands in GUIsF.y and height divided by 1080 in GUIsF.x, and the
 * inset uses those factors.
 */
using System;
using UnityEngine;

[Serializable]
public class GUITexturePlacingFire : MonoBehaviour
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

	public virtual void Awake()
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

		// Each inset field is read, changed and written back, because pixelInset returns a Rect
		// copy. At 960x540 both factors are 0.5, giving x 857.5, y 92.5 and a 100 by 100 square.
		Rect pixInsh = GetComponent<GUITexture>().pixelInset;
		pixInsh.x = Screen.width - 205 * GUIsF.x;
		GetComponent<GUITexture>().pixelInset = pixInsh;

		Rect pixInsh1 = GetComponent<GUITexture>().pixelInset;
		pixInsh1.y = 185 * GUIsF.y;
		GetComponent<GUITexture>().pixelInset = pixInsh1;

		Rect pixInsh2 = GetComponent<GUITexture>().pixelInset;
		pixInsh2.width = 200f * GUIsF.x;
		GetComponent<GUITexture>().pixelInset = pixInsh2;

		Rect pixInsh3 = GetComponent<GUITexture>().pixelInset;
		pixInsh3.height = 200 * GUIsF.x;
		GetComponent<GUITexture>().pixelInset = pixInsh3;


	}

	public virtual void Main()
	{
	}
}
