/*
 * Drives a four-missile launcher: Awake sizes GUI values from the screen, OnGUI shows a rocket
 * strip cut to bulletCount, and Update reads tagged joystick controls each frame. The view stick
 * tilts the weapon, fire launches from the slot matching bulletCount, and reload refills to four.
 * Firing, the empty click and reloading share timer, so each holds off the others for delay
 * seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class zaltaNixMissileLauncher : MonoBehaviour
{

	public float guiRatioy;
	public float guiRatiox;
	public float sWidth;
	public float sHeigth;
	public Vector3 GuiScale;
	public GUISkin SKIN ;
	public float rocketWidth = 12.5f;
	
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
	public GUISkin ShootbuttonSKIN ;
	public Texture BulletTexture;

// Variables Set Bullet Big Screen

	public Texture2D AmmoTexture;
	public float posX  = 0;
	public float posY = 0;
	public float posXBG  = 0;
	public float posYBG = 0;

	// if you have 20 bullets in one texturform then the max bullet is 20
	private int maxbullet = 4;

	private int bulletCount = 4;


	

	public int Reloadbuttonxpos;
	public int Reloadbuttonypos;
	public int Reloadbuttonxsize;
	public int Reloadbuttonysize;

	private float nextReloadTime ;




	
	public Transform Missile;
	public Transform MissileSlot1;
	public Transform MissileSlot2;
	public Transform MissileSlot3;
	public Transform MissileSlot4;

	public Light muzzleFlashLight;
	public AudioClip fireSound;
	public AudioClip reloadSound;
	public AudioClip emty_ammo;

	public Transform Weapon;

	public float delay = 0.500f; 
	private float timer ;
	
	public float tiltAngleX = 60.0f;
	public float tiltAngleY  = 30.0f;
	public float smooth = 1.0f;
	
	public float range = 100.0f;
	public float fireRate = 0.05f;
	public float force  = 10.0f;
	public float damage = 5.0f;
	public int bulletsPerClip = 40;
	public int clips = 20;
	public float reloadTime = 0.5f;
	
	private ParticleEmitter hitParticles;
	private int bulletsLeft;
	private float nextFireTime;
	private int m_LastFrameShot = -1;

	public float offsetx;
	public float offsety;

	public virtual void Awake () 
	{
		sWidth = Screen.width;
		xposition =sWidth/12;
		sHeigth=Screen.height;
		
		// Float division, so a zero factor gives infinity rather than an exception; the same holds
		// for the distance factors below.
		buttonxsize = sWidth /(xfactor);
		buttonysize = sWidth /(yfactor);
		
		xdistance=sWidth /xdistancefact;
		ydistance=sHeigth / ydistancefact;
		
		// guiRatioy comes from width and guiRatiox from height, and GuiScale.x is guiRatiox, so
		// the GUI sizes follow screen height: a 540 pixel high screen gives 0.5.
		guiRatioy= sWidth /1920;
		guiRatiox= sHeigth /1080;
		GuiScale=new Vector3(guiRatiox,guiRatioy,1);
		
		offsetx = 300;
		offsety = 222;	
		
		
	}

	public virtual void Start ()
	{
		timer = Time.time + delay;
		// Counts whole rockets across the texture, truncating: a 256 wide texture at 12.5 gives
		// 20.
		maxbullet = (int)(BulletTexture.width / rocketWidth);
		bulletCount = 4;
	}

	public virtual void OnGUI()
	{
		//	DRAW BULLETS

		GUI.skin = ShootbuttonSKIN;
		// The group width of bulletCount rockets clips the texture so only that many show; at
		// scale 1 with three rockets it is 37.5 pixels wide.
		GUI.BeginGroup(new Rect(Screen.width - (offsetx *GuiScale.x)*2,Screen.height - offsety*GuiScale.x,bulletCount*rocketWidth*GuiScale.x,61*GuiScale.x)  );
		GUI.DrawTexture(new Rect(0,0,256 *GuiScale.x,61 *GuiScale.x),BulletTexture);
		
		GUI.EndGroup();
	}

	public virtual void Update () 
	{		
		// Found by tag every frame; this local hides the Weapon field, and a missing tag throws
		// here.
		Transform Weapon = GameObject.FindGameObjectWithTag("WEAPON").transform;
		GameObject FireButtonHolder = GameObject.FindGameObjectWithTag("FIRE_Control");
		GameObject moveControllerHolder  = GameObject.FindGameObjectWithTag("VIEW_Control");
		GameObject MagBButtonHolder  = GameObject.FindGameObjectWithTag("RELOAD_Control");
        
		Joystick fireButton = FireButtonHolder.GetComponent<Joystick>();
		Joystick moveController = moveControllerHolder.GetComponent<Joystick>();
		Joystick reloadButton = MagBButtonHolder.GetComponent<Joystick>();

		// Stick x turns about Y and stick y about X, inverted: an x of 0.5 with tiltAngleX 60 aims
		// 30 degrees.
		float tiltAroundY  = moveController.position.x * tiltAngleX;
		float tiltAroundX = -moveController.position.y * tiltAngleY;

		
		Quaternion target = Quaternion.Euler(tiltAroundX, tiltAroundY, 0);
		// Each frame closes part of the gap to the target, so a higher smooth turns faster.
		Weapon.rotation = Quaternion.Slerp(Weapon.rotation, target,Time.deltaTime * smooth);
		
		if (fireButton.tapCount >= 1)
		{
			// The count picks the slot: 4 fires from slot 1, 3 from slot 2, 2 from slot 3, 1 from
			// slot 4.
			if(bulletCount == 4)
				{
							if (timer < Time.time)
							{	
								// Resetting timer blocks fire, empty and reload actions for delay
								// seconds, 0.5 by default.
								timer = Time.time + delay;
								bulletCount--;
								Instantiate(Missile, MissileSlot1.transform.position,MissileSlot1.transform.rotation);
							
								EnableMuzzleFlashLight();
								Invoke("DisableMuzzleFlashLight", 0.05f);
								GetComponent<AudioSource>().PlayOneShot(fireSound);								
							}
				}
			else
			if(bulletCount == 3)
			{
							if (timer < Time.time)
							{
								timer = Time.time + delay;
								bulletCount--;
								Instantiate(Missile, MissileSlot2.transform.position,MissileSlot2.transform.rotation);
							
								EnableMuzzleFlashLight();
								Invoke("DisableMuzzleFlashLight", 0.05f);
								GetComponent<AudioSource>().PlayOneShot(fireSound);
							}
			}
			else
			if(bulletCount == 2)
			{
							if (timer < Time.time)
							{
								timer = Time.time + delay;
								bulletCount--;
								Instantiate(Missile, MissileSlot3.transform.position,MissileSlot3.transform.rotation);
							
								EnableMuzzleFlashLight();
								Invoke("DisableMuzzleFlashLight", 0.05f);
								GetComponent<AudioSource>().PlayOneShot(fireSound);									
							}
			}
			else
			if(bulletCount == 1 )
			{
							if (timer < Time.time)
							{
								timer = Time.time + delay;
								bulletCount--;
								Instantiate(Missile, MissileSlot4.transform.position,MissileSlot4.transform.rotation);
							
								EnableMuzzleFlashLight();
								Invoke("DisableMuzzleFlashLight", 0.05f);
								GetComponent<AudioSource>().PlayOneShot(fireSound);
							}
			}
			else
			if(bulletCount <= 0)
			{
				if (timer < Time.time)
				{
					timer = Time.time + delay;
					// With no rockets left, holding fire plays the empty sound once per delay.
					GetComponent<AudioSource>().PlayOneShot(emty_ammo);
				}
			}
		}
		
		if(reloadButton.tapCount >= 1 )
		{
			// Shares the firing timer, so a reload right after a shot waits out delay.
			if (timer < Time.time)
			{
				timer = Time.time + delay;
				Reload();
			}
		}
		
	}
	// Enable Muzzle Flash
	public virtual void EnableMuzzleFlashLight ()
	{
		muzzleFlashLight.enabled = true;
	}
	
	// Disable Muzzle Flash
	public virtual void DisableMuzzleFlashLight ()
	{
		muzzleFlashLight.enabled = false;
	}
	
	//Reload//
	public virtual void Reload ()
	{
		// If the reload clock lags more than reloadTime behind, it restarts just before now so the
		// loop below normally runs once.
		if (Time.time - reloadTime > nextReloadTime)
			nextReloadTime = Time.time - Time.deltaTime;
		// bulletCount never exceeds 4, so only the time test ends the loop; each pass advances the
		// clock by reloadTime, plays the sound and refills to four.
		while (nextReloadTime < Time.time && bulletCount <= 19 )
		{
			nextReloadTime += reloadTime;
			GetComponent<AudioSource>().PlayOneShot(reloadSound);
			bulletCount = 4;
		}
	}
	
	//EndReload//
}
