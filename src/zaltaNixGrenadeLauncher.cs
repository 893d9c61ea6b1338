/*
 * Drives a grenade launcher that spawns a projectile prefab instead of casting a ray. Update turns
 * the weapon from the view pad the same way the gun does. On a fire tap it launches one Bullet
 * instance when the shared timer has elapsed and rounds remain, or plays the empty sound when none
 * do. A reload tap, gated by that same timer, calls Reload to refill bulletCount to 12. OnGUI
 * draws the ammo strip clipped to bulletCount, and the flash methods toggle only the light.
 */
using UnityEngine;

[System.Serializable]
public class zaltaNixGrenadeLauncher : MonoBehaviour
{
public float guiRatioy;
public float guiRatiox;
public float sWidth;
public float sHeigth ;
	public Vector3 GUIsF;
	public GUISkin SKIN ;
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

public GUISkin ShootbuttonSKIN;
public Texture BulletTexture;
public Texture2D AmmoTexture;
public float posX;
public float posY;
public float posXBG;
public float posYBG;
public float rocketWidth = 12.5f;
public int Reloadbuttonxpos;
public int Reloadbuttonypos;
public int Reloadbuttonxsize;
public int Reloadbuttonysize;
	private int maxbullet = 12;
	private int bulletCount = 12;
	public Transform Bullet;
	public Transform Bullet_Hull;
	public Transform Hull_Eject_Point;

		
	private float nextReloadTime;
	
	public ParticleEmitter Muzzle1;
	public ParticleEmitter muzzleFlashParticles1;
	public ParticleEmitter muzzleFlashParticles2;
	public ParticleEmitter muzzleSmokeParticles;
	public Light muzzleFlashLight;
	
	public AudioClip fireSound;
	public AudioClip reloadSound;
public AudioClip emty_ammo;
public Transform Weapon;
public float delay = 0.5f;
private float timer;

	public float tiltAngleX = 60.0f; 
	public float tiltAngleY = 30.0f;
	public float smooth = 1.0f; 
	
	
	public float range = 100.0f; 
	public float fireRate = 0.05f;
	public float force = 10.0f; 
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

/// <summary>
/// Uses the same screen scaling as the gun: GUIsF.x is height/1080 and sets the OnGUI sizes.
/// </summary>
public virtual void Awake () 
	{
		sWidth = Screen.width;
		xposition = sWidth /12;
		sHeigth = Screen.height;
		buttonxsize = sWidth / xfactor;
		buttonysize = sWidth/ yfactor;
		xdistance = sWidth / xdistancefact; 
		ydistance = sHeigth / ydistancefact; 
		guiRatioy = sWidth /1920;
		guiRatiox = sHeigth /1080;
		GUIsF = new Vector3(guiRatiox, guiRatioy , 1);
		offsetx = 300;
		offsety = 222;
	}
	
	
public virtual void Start () {
timer = Time.time+delay ;
// bulletCount is reset to 12 whatever maxbullet works out to.
maxbullet= (int)(BulletTexture.width/rocketWidth);
bulletCount = 12;
}

public virtual void OnGUI(){
GUI.skin = ShootbuttonSKIN;
// The clip width follows bulletCount: 12 rounds at scale 1 give 150 pixels of the 256-wide strip.
GUI.BeginGroup (new Rect (Screen.width-offsetx*GUIsF.x*2,Screen.height-offsety*GUIsF.x,bulletCount*rocketWidth*GUIsF.x,61*GUIsF.x));
GUI.DrawTexture(new Rect(0,0,256 *GUIsF.x,61*GUIsF.x), BulletTexture);
GUI.EndGroup(); 
}

public virtual void Update() {
Transform weapon = GameObject.FindGameObjectWithTag("WEAPON").transform;
GameObject firepad = GameObject.FindGameObjectWithTag("FIRE_Control");
GameObject touchpad = GameObject.FindGameObjectWithTag("VIEW_Control");
Joystick Joystickfire = firepad.GetComponent<Joystick>();
Joystick Touchpadtouch = touchpad.GetComponent<Joystick>();
GameObject reloadpad = GameObject.FindGameObjectWithTag("RELOAD_Control");
Joystick Reloadpadtouch = reloadpad.GetComponent<Joystick>();
		float aimAdjustmentX = Touchpadtouch.position.x * tiltAngleX;
		float aimAdjustmentY = -Touchpadtouch.position.y * tiltAngleY;
		Quaternion TargetRotation = Quaternion.Euler(aimAdjustmentY ,aimAdjustmentX, 0);
		weapon.rotation = Quaternion.Slerp(weapon.rotation, TargetRotation, Time.deltaTime * smooth);

		
		// Timer gate: with a delay of 0.5, a fire pad that keeps reporting taps launches at most
		// two grenades per second. Each launch spawns the Bullet prefab at this object's position
		// and rotation and lowers bulletCount by one.
		if( Joystickfire.tapCount >= 1 && Time.time >= timer && bulletCount >= 1)
			{
		  timer = Time.time + delay;
		  bulletCount -=1;
		  Instantiate(Bullet, transform.position, transform.rotation);

			EnableMuzzleFlashLight();
			Invoke("DisableMuzzleFlashLight",0.05f);
			
			GetComponent<AudioSource>().PlayOneShot(fireSound);
		  
		  }
		  else
		  if(Joystickfire.tapCount >= 1 && bulletCount < 1)
		  GetComponent<AudioSource>().PlayOneShot(emty_ammo);

		 // Reload shares the timer with firing, so a reload also pushes back the next launch by
		 // delay, and vice versa.
		 if(Reloadpadtouch.tapCount >= 1 && Time.time >= timer )
			{
	      	timer = Time.time + delay;
	      	Reload();
		}
}
	
	/// <summary>
	/// Only the light is toggled here; the particle emitters assigned on this component are left
	/// untouched.
	/// </summary>
	public virtual void EnableMuzzleFlashLight ()
	{	muzzleFlashLight.enabled = true;
	}
	
	public virtual void DisableMuzzleFlashLight ()
	{	muzzleFlashLight.enabled = false;
	}
public virtual void Reload ()
	{
		// After a lapse the schedule restarts one frame back, so the loop runs once and plays one
		// reload sound per call.
		if (Time.time - reloadTime > nextReloadTime)
			nextReloadTime =Time.time - Time.deltaTime;
		
		// bulletCount never exceeds 12 in this class, so only the time check limits this loop.
		// Each pass refills the count to 12.
		while (nextReloadTime < Time.time && bulletCount <= 19) 
		{
			nextReloadTime += reloadTime;
			GetComponent<AudioSource>().PlayOneShot(reloadSound);
		bulletCount = 12;
		}
	}
}
