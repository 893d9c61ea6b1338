/*
 * Drives a hitscan gun from on-screen joystick pads. Each frame Update finds the weapon and
 * control pads by tag, turns the weapon toward the view pad's position, and calls Fire on a fire
 * tap or, failing that, Reload on a reload tap. Fire uses the nextFireTime schedule to call
 * FireOneShot for every shot that is due while Ammo lasts. Each FireOneShot casts a ray, pushes
 * and damages what it hits, spends a round and flashes the muzzle for 0.05 s. OnGUI draws the ammo
 * strip, clipped to the rounds left and scaled by the factors Awake derives from the screen size.
 */
using UnityEngine;

[System.Serializable]
public class zaltaNixGUN : MonoBehaviour
{
	public float range = 100.0f;
	public float fireRate = 0.05f;
	public float force = 10.0f;
	public float damage = 5.0f;
	public int bulletsPerClip = 20;
	public int clips = 20;
	public float reloadTime = 0.5f;
	private int bulletsLeft;
	private float nextFireTime;
	private float nextReloadTime;
	private int m_LastFrameShot=-1;
	public bool reloding;
	public float delay= 0.5f;
	private float timer;

	public Texture2D AmmoTexture;

	
	public GUISkin ShootbuttonSKIN;
	public Texture BulletTexture;
	public int posX = 719;
	public float posY =97;
	public int posXBG = 544;
	public float rocketWidth =12.5f;

	public float guiRatioy;
	public float guiRatiox;
	public float sWidth;
	public float sHeigth ;
	public Vector3 GUIsF;
	public GUISkin SKIN;
	public float xfactor;
	public float yfactor ;
	public float xposition;
	public float yposition;
	public float xdistance;
	public float ydistance;
	public float xspace;
	public int xdistancefact;
	public int ydistancefact;
	public float buttonxsize;
	public float buttonysize;
	
	private int maxbullet =20;
	private int bulletCount= 20;
	
	private int Ammo = 20;
	
	private ParticleEmitter hitParticles;

	public Transform Bullet;
	public Transform Bullet_Hull;
	
	public Transform Hull_Eject_Point;

	public ParticleEmitter muzzleFlashParticles1;
	public ParticleEmitter muzzleFlashParticles2;
	public ParticleEmitter muzzleSmokeParticles;
	public Light muzzleFlashLight;

	public AudioClip fireSound;
	public AudioClip reloadSound;
	
	public AudioClip emty_ammo;

	public AudioClip WOOD_HIT_SFX ;
	public AudioClip CONCRET_HIT_SFX;
	public AudioClip METAL_HIT_SFX ;
	
	public float tiltAngleX = 60.0f;
	public float tiltAngleY = 30.0f;
	public float smooth = 1.0f;
	public float offsetx;
	public float offsety;
	
	
	
	/// <summary>
	/// Caches the screen size and derives layout values. guiRatioy comes from width over 1920 and
	/// guiRatiox from height over 1080, so GUIsF.x, which OnGUI uses for every size, scales with
	/// screen height: at 720 pixels high it is about 0.667.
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
		// Counts the whole bullet icons that fit in the strip texture. A 256-pixel-wide texture
		// gives 256/12.5 = 20.48, truncated to 20.
		maxbullet= (int)(BulletTexture.width/rocketWidth);
		Ammo = 20;
	}
	
	public virtual void OnGUI(){
	GUI.skin = ShootbuttonSKIN;
	// The group's width is Ammo times rocketWidth, so it clips the 256-wide strip drawn inside it
	// down to the rounds left. At scale 1, 20 rounds show 250 pixels and 10 rounds show 125. The
	// group sits offsetx*2 and offsety scaled pixels in from the bottom-right corner.
	GUI.BeginGroup (new Rect (Screen.width-offsetx*GUIsF.x*2,Screen.height-offsety*GUIsF.x,Ammo*rocketWidth*GUIsF.x,61*GUIsF.x));
	GUI.DrawTexture(new Rect(0,0,256 *GUIsF.x,61*GUIsF.x), BulletTexture);
	GUI.EndGroup(); 
	}
	
	public virtual void Update() {
	// The controls are looked up by tag every frame. Each tagged object must exist and carry a
	// Joystick, or a NullReferenceException follows.
	Transform weapon =GameObject.FindGameObjectWithTag("WEAPON").transform;
		GameObject firepad =GameObject.FindGameObjectWithTag("FIRE_Control");
		GameObject touchpad =GameObject.FindGameObjectWithTag("VIEW_Control");
		GameObject reloadpad =GameObject.FindGameObjectWithTag("RELOAD_Control");

		Joystick Joystickfire =firepad.GetComponent<Joystick>();
		Joystick Touchpadtouch =touchpad.GetComponent<Joystick>();
		Joystick Reloadpadtouch =reloadpad.GetComponent<Joystick>();
		// The touchpad position maps to a target yaw and pitch: an x of 0.5 gives 30 degrees of
		// yaw, and the sign flip on y makes pushing up tilt the weapon up. Slerp by
		// deltaTime*smooth eases toward that target instead of snapping.
		float aimAdjustmentX =Touchpadtouch.position.x * tiltAngleX;
		float aimAdjustmentY =-Touchpadtouch.position.y * tiltAngleY;
		Quaternion TargetRotation = Quaternion.Euler(aimAdjustmentY ,aimAdjustmentX, 0);
		weapon.rotation = Quaternion.Slerp(weapon.rotation, TargetRotation, Time.deltaTime * smooth);
		
		// Firing takes precedence: a reload tap in the same frame as a fire tap is ignored.
		if(Joystickfire.tapCount >= 1  )	
		  Fire();
		  else if (Reloadpadtouch.tapCount >= 1)
		  Reload();
		
}


	
	public virtual void Fire () 
	{
		// The empty sound plays on every call while Ammo is zero, that is, every frame the fire
		// pad reports a tap.
		if(Ammo == 0)
			GetComponent<AudioSource>().PlayOneShot(emty_ammo);

		// If firing has lapsed for more than one fireRate, the schedule restarts one frame back.
		// The loop below then fires for the current frame instead of a backlog of missed shots.
		if (Time.time - fireRate > nextFireTime)
			nextFireTime =Time.time - Time.deltaTime;
		
		// Fires every shot due since nextFireTime, so the rate holds at any frame rate. With
		// fireRate 0.05 and a 0.1 s frame, two shots fire in one call. The loop stops early once
		// Ammo reaches zero.
		while (nextFireTime < Time.time && Ammo >= 1) {
			FireOneShot();
			nextFireTime += fireRate;
		}
	}
	
	public virtual void FireOneShot ()
	{
		Vector3 direction =transform.TransformDirection(Vector3.forward);
		RaycastHit hit =new RaycastHit();
		// Hitscan runs along this object's forward axis up to range. A miss still spends a round
		// below.
		if (Physics.Raycast (transform.position, direction, out hit, range))
		{
			if (hit.rigidbody)
				hit.rigidbody.AddForceAtPosition(force * direction,hit.point);
			
			if(hit.collider.gameObject.CompareTag ("WOOD"))
			GetComponent<AudioSource>().PlayOneShot(WOOD_HIT_SFX);
if(hit.collider.gameObject.CompareTag ("CONCRET"))
			GetComponent<AudioSource>().PlayOneShot(CONCRET_HIT_SFX);
if(hit.collider.gameObject.CompareTag ("METAL"))
			GetComponent<AudioSource>().PlayOneShot(METAL_HIT_SFX);
			if (hitParticles)
			{
				hitParticles.transform.position = hit.point;
				hitParticles.Emit();
			}

			// DontRequireReceiver lets hits on objects without an ApplyDamage handler pass without
			// error.
			hit.collider.SendMessageUpwards("ApplyDamage",damage,SendMessageOptions.DontRequireReceiver);
		}

			Ammo--;
			bulletCount--;
		
		EnableMuzzleFlashLight();
		// The flash stays on for 0.05 s. Within one Fire loop, each shot re-enables it and
		// schedules another disable.
		Invoke("DisableMuzzleFlashLight",0.05f);
		
		GetComponent<AudioSource>().PlayOneShot(fireSound);
		
		m_LastFrameShot = Time.frameCount;
		enabled = true;
		

	}
	
	public virtual void Reload ()
	{
		// Uses the same catch-up scheme as Fire, with reloadTime as the step.
		if (Time.time - reloadTime > nextReloadTime)
			nextReloadTime =Time.time - Time.deltaTime;
		
		// bulletCount starts at 20 and only FireOneShot lowers it, so this loop runs once any shot
		// has been fired. Each pass restores Ammo to 20.
		while (nextReloadTime < Time.time && bulletCount <= 19) 
		{
			nextReloadTime += reloadTime;
			GetComponent<AudioSource>().PlayOneShot(reloadSound);
			Ammo = 20;
		}
	}
	
	public virtual void EnableMuzzleFlashLight ()
	{
		muzzleFlashLight.enabled = true;
		// Emission is toggled on the ParticleEmitter found on each assigned emitter's GameObject.
		muzzleFlashParticles1.GetComponent<ParticleEmitter>().emit = true;
		muzzleFlashParticles2.GetComponent<ParticleEmitter>().emit = true;
		muzzleSmokeParticles.GetComponent<ParticleEmitter>().emit = true;
	}

	public virtual void DisableMuzzleFlashLight ()
	{
		muzzleFlashLight.enabled = false;

		muzzleFlashParticles1.GetComponent<ParticleEmitter>().emit = false;
		muzzleFlashParticles2.GetComponent<ParticleEmitter>().emit = false;
		muzzleSmokeParticles.GetComponent<ParticleEmitter>().emit = false;
	}
}
