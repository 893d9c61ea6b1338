/*
 * Stretches a GUITexture on Awake into a screen-sized overlay. The scale factors are computed as
 * in the other placing scripts, but the inset here is taken straight from Screen.width and
 * Screen.height.
 */
using System;
using UnityEngine;

[Serializable]
public class Place_Panel : MonoBehaviour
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

		Rect pixInsh = GetComponent<GUITexture>().pixelInset;
		// The offsets are half the screen, using integer division, so the rect is centered on the
		// texture's anchor; a 1025-pixel width gives x = -512 and width 1025.
		pixInsh.x = -(Screen.width / 2);
		GetComponent<GUITexture>().pixelInset = pixInsh;

		Rect pixInsh1 = GetComponent<GUITexture>().pixelInset;
		pixInsh1.y = -(Screen.height / 2);
		GetComponent<GUITexture>().pixelInset = pixInsh1;

		Rect pixInsh2 = GetComponent<GUITexture>().pixelInset;
		pixInsh2.width = Screen.width;
		GetComponent<GUITexture>().pixelInset = pixInsh2;

		Rect pixInsh3 = GetComponent<GUITexture>().pixelInset;
		pixInsh3.height = Screen.height;
		GetComponent<GUITexture>().pixelInset = pixInsh3;

		Color color = GetComponent<GUITexture>().color;
		// Only the alpha is lowered, to 0.1, keeping the existing tint.
		color.a = 0.1f;
		GetComponent<GUITexture>().color = color;
	}

	public virtual void Main()
	{
	}
}
