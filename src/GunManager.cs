/*
 * Drives the scene between a menu state, two shooting-range states and a customize state by
 * switching GameObjects, camera objects and on-screen controls on and off. Awake hides the menus
 * and calls PlayMovie, which plays an intro video and then moves into weaponcabin, the menu state.
 * The shooting-range methods spawn a level prefab from a PoolManager pool at LevelDOCK and message
 * the object tagged "WEAPON". customize and weaponcabin remove the spawned level objects. Scene
 * objects are looked up by tag or name when each method runs, so they must exist at that moment.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;

public class GunManager : MonoBehaviour {
	
	public string poolname;
	public Transform LevelDOCK	= null;
	//VIEW CAM
	public GameObject menucam = null;
	public GameObject viewcam = null;
	public string enable;
	public string disable;
	public GameObject Menu = null;
	public GameObject DOME = null;
	public Transform LEVEL_LP_1 = null;
	public Transform LEVEL_HP_1 = null;
	public Transform LEVEL_LP_2 = null;
	public Transform LEVEL_HP_2 = null;
	public GameObject Balken = null;
	public GameObject Controls = null;
	public GameObject Manager = null;
	public GameObject MovieController = null;
	public GameObject QuitMenu = null;


	void Awake(){
		QuitMenu.SetActive(false);
		
		disableMENUCam();
		Menu.SetActiveRecursively(false);

		// Caps the frame rate at 25 and locks landscape full-screen before the intro plays.
		Application.targetFrameRate = 25;
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		Screen.fullScreen = true;
		Balken.SetActiveRecursively(false);
		PlayMovie();
	}
	
	
	public void PlayMovie(){
		QuitMenu.SetActive(false);
		Menu.SetActiveRecursively(false);
		Controls.SetActiveRecursively(false);
		viewcam.SetActiveRecursively(true);
		Balken.SetActiveRecursively(false);
		Controls.SetActiveRecursively(false);

		// Removes any weapon left over from an earlier state before the video and menu appear.
		Destroy(GameObject.FindGameObjectWithTag("WEAPON"));
		// On handheld targets Unity pauses during playback, so weaponcabin runs once the video
		// ends.
		Handheld.PlayFullScreenMovie ("IntroGND.mp4", Color.white, FullScreenMovieControlMode.Hidden, FullScreenMovieScalingMode.Fill);
		weaponcabin();
	}
	
	public void shootingrange_1(){
		Balken.SetActiveRecursively(true);
		Menu.SetActiveRecursively(false);
		SpawnLevel_1();	
		// The weapon is fetched after SpawnLevel_1 has already messaged it. DontRequireReceiver
		// stops SendMessage from logging an error if nothing handles "shooting_enabled".
		GameObject Weapon = GameObject.FindGameObjectWithTag("WEAPON");
		disableMENUCam();
		enableViewControl();
		enableFireControl();
		disableVIEWCam();
		DOME.SetActiveRecursively(false);
		Weapon.SendMessage("shooting_enabled", gameObject, SendMessageOptions.DontRequireReceiver);

	}
	
	public void shootingrange_2(){
		Balken.SetActiveRecursively(true);
		Menu.SetActiveRecursively(false);
		SpawnLevel_2();
		GameObject Weapon = GameObject.FindGameObjectWithTag("WEAPON");
		disableMENUCam();
		enableViewControl();
		enableFireControl();
		disableVIEWCam();
		DOME.SetActiveRecursively(false);
		Weapon.SendMessage("shooting_enabled", gameObject, SendMessageOptions.DontRequireReceiver);
	}
	

	public void customize(){
		Balken.SetActiveRecursively(true);
		// The weapon is fetched before DestroyLevel, which only removes objects tagged LEVEL and
		// METAL, so the weapon survives.
		GameObject Weapon = GameObject.FindGameObjectWithTag("WEAPON");
		DestroyLevel();
		disableViewControl();
		enableFireControl();
		disableMENUCam();
		DOME.SetActiveRecursively(true);
		enableVIEWCam();
		Weapon.SendMessage("shooting_disabled", gameObject, SendMessageOptions.DontRequireReceiver);
	}
	
	public void weaponcabin(){
		Balken.SetActiveRecursively(false);
		Controls.SetActiveRecursively(true);
		DestroyLevel();	
		Destroy(GameObject.FindGameObjectWithTag("WEAPON"));
		DOME.SetActiveRecursively(false);
		disableViewControl();
		disableFireControl();

		disableVIEWCam();
		enableMENUCam();
		Menu.SetActiveRecursively(true);
		// The quit menu appears two seconds after the menu does, through EnableQuit.
		StartCoroutine(EnableQuit());
	}

	public IEnumerator EnableQuit(){
		yield return new WaitForSeconds(2.0f);
		QuitMenu.SetActive(true);
	}

	
	/// <summary>
	/// Destroy takes effect at the end of the frame, so these objects can still be found by tag
	/// until then. If no tagged objects exist, the loops do nothing.
	/// </summary>
	public void DestroyLevel(){
		GameObject[] levels = GameObject.FindGameObjectsWithTag("LEVEL");
		foreach (GameObject level in levels){	
			Destroy(level);
		}		
		GameObject[] metals = GameObject.FindGameObjectsWithTag("METAL");
		foreach (GameObject metal in metals){	
			Destroy(metal);
		}
	}
	
	public void enableViewControl(){
		// Finds the object by its exact name "Joystick" and switches both the GunJoystick script
		// and its GUITexture, so the stick is hidden and inactive together.
		GameObject joy = GameObject.Find("Joystick");
		joy.GetComponent<GunJoystick>().enabled = true;
		joy.GetComponent<GUITexture>().enabled = true;
	}
	public void disableViewControl(){
		GameObject joy = GameObject.Find("Joystick");
		joy.GetComponent<GunJoystick>().enabled = false;
		joy.GetComponent<GUITexture>().enabled = false;
	}
	public void enableFireControl(){	
		GameObject Fire = GameObject.Find("FirePad");
		Fire.GetComponent<GUITexture>().enabled = true;
		
	}
	public void disableFireControl(){	
		GameObject Fire = GameObject.Find("FirePad");
		Fire.GetComponent<GUITexture>().enabled = false;
	}
	public void enableVIEWCam(){	
		viewcam.SetActiveRecursively(true);
	}
	public void disableVIEWCam(){	
		viewcam.SetActiveRecursively(false);
	}
	
	public void enableMENUCam(){	
		menucam.SetActiveRecursively(true);
	}
	public void disableMENUCam(){	
		menucam.SetActiveRecursively(false);

	}
	
	public void CoroutineMobileVideoDone() {
		
	}
	
	public void SpawnLevel_1(){
		// poolname must match a pool registered with PoolManager.
		SpawnPool pool = PoolManager.Pools[poolname];
		DestroyLevel();
		GameObject Weapon = GameObject.FindGameObjectWithTag("WEAPON");
		Weapon.SendMessage("L1", gameObject, SendMessageOptions.DontRequireReceiver);
		
		// Chooses the prefab by core count. A 4-core device spawns LEVEL_HP_1 and a 1-core device
		// spawns LEVEL_LP_1.
		if(SystemInfo.processorCount > 1){
			pool.Spawn(LEVEL_HP_1,LevelDOCK.transform.position, LevelDOCK.transform.rotation);
		}else{
			pool.Spawn(LEVEL_LP_1, LevelDOCK.transform.position, LevelDOCK.transform.rotation);
		}
	}
	
	public void SpawnLevel_2(){
		SpawnPool pool = PoolManager.Pools[poolname];
		DestroyLevel();
		GameObject Weapon = GameObject.FindGameObjectWithTag("WEAPON");
		Weapon.SendMessage("L2", gameObject, SendMessageOptions.DontRequireReceiver);
		
		// Makes the same core-count choice as SpawnLevel_1, using the level 2 prefabs.
		if(SystemInfo.processorCount > 1){
			pool.Spawn(LEVEL_HP_2,LevelDOCK.transform.position, LevelDOCK.transform.rotation);
		}else{
			pool.Spawn(LEVEL_LP_2, LevelDOCK.transform.position, LevelDOCK.transform.rotation);
		}
	}

	/// <summary>
	/// Moves the object tagged "C_CAM" to the object tagged "camdock", copying both its position
	/// and its rotation.
	/// </summary>
	public void CAMLOOK(){
		Transform cam = GameObject.FindGameObjectWithTag("C_CAM").transform;
		Transform dock = GameObject.FindGameObjectWithTag("camdock").transform;
		cam.position = dock.position;
		cam.rotation = dock.rotation;
		
	}
}
