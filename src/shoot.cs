using System;
using UnityEngine;

//Bullet Script - Simple

[Serializable]
public class shoot : MonoBehaviour
{

	//Create a variable for our bullet and bullet spawn
	public Transform projectile;
	public Transform shootSpawn;
	public int clips = 5;//'clips', only createing 5 clips.
	public int clipSize = 4;//'clipSize', Bullets in one clip.
	public int ammo;//'ammo', the amount of ammo that the player has.
	public int TexSize = 16;//'TexSize', the size of the ammo (bullet)Texture.
	public Texture2D bulletTex;
	public virtual void Start ()
	{//This function sets ammo to clipSize.
		
		// The first clip is free, so the total is clipSize * (clips + 1) = 24 shots.
		ammo = clipSize;//'ammo', if ammo is full.
		
	}
	
	public virtual void Update ()
	{//This function instantiates the prefab assigned to 'projectile' into the shootSpawn point.
		if (Input.GetButtonDown("Fire1"))//'if',this statement runs the code only if the player has pressed binded key.
		{
			// With no ammo, a press reloads instead of firing, so each empty clip costs one press.
			if (ammo > 0)
			{// if the player has ammo left, it will fire.
				Transform newBullet;// A local (private) variable that is created and destroyed within the function 'Instantiate'.
				newBullet = (Transform)Instantiate(projectile, shootSpawn.position, shootSpawn.rotation);//This function instantiates the local bullets.
				
				ammo--;//'ammo' is decreased by 1.
				
			}
			else//If the player doesn't have ammo left, it will reload.
				Reload();
		}
	}
	public virtual void  Reload (){//Reload function.
		// With no clips left, presses do nothing at all.
		if (clips > 0) //'if',this statement runs the code only if the 'clips' has some variable left.
		{
			clips--;//'clips' will decreased by 1.
			ammo = clipSize;//This 'ammo' will be refilled.
			
		}
	}
	
	public virtual void OnGUI ()
	{//This function is for all the GUI elements that we need to display.
		
		// Width TexSize * ammo crops the 64-wide image. Full ammo, 4 * 16, shows all of it, and 0
		// hides it.
		GUI.BeginGroup(new Rect(5, 5, TexSize * ammo, 53));//This function puts a panel on the screen to enable flexible layouting.
		GUI.DrawTexture(new Rect(0, 0, 64, 53), bulletTex, ScaleMode.ScaleToFit);//This function displays the rocket image.
		GUI.EndGroup();//This function closes the top function with its content.
		GUI.Label(new Rect(5, 5, 200, 50), string.Empty + clips);//This function shows up how many clips we have left.
	}
}
