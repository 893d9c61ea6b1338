/*
 * Draws the assigned texture as a 32-pixel square with its top-left corner at screen center.
 */
using System;
using UnityEngine;

[Serializable]
public class CrosshairDisplay : MonoBehaviour
{
	public Texture AIMTexture;

	public virtual void OnGUI()
	{
		if (!AIMTexture){
			return;
        }

		GUI.DrawTexture(new Rect(Screen.width / 2, Screen.height / 2, 32, 32), AIMTexture);
	}

	public virtual void Main()
	{
	}
}
