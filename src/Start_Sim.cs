/*
 * Shows a weapon-selection menu as two columns of seven IMGUI buttons. Pressing a button destroys
 * an object tagged WEAPON, spawns the matching prefab at WEAPONSPAWNPOINT's position and rotation,
 * and disables the Start_Sim component on Menu. Awake derives every size and offset from the
 * screen dimensions once, and OnGUI reuses those values on each GUI event, so a resolution change
 * after Awake is not picked up. The divisor fields xfactor, yfactor, xdistancefact and
 * ydistancefact need nonzero inspector values before Awake runs.
 */
using System;
using UnityEngine;
[Serializable]
public class Start_Sim : MonoBehaviour
 {
    public GUISkin guiSkin;
    public float guiRatioy;
    public float guiRatiox;
    public float sWidth;
    public float sHeigth;
    /// <summary>
    /// Scale used by the GUI matrix. x is screen width over 1920 and y is screen height over 1080,
    /// so a 1280 by 720 screen gives about (0.667, 0.667, 1).
    /// </summary>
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
    public Transform WEAPONSPAWNPOINT;
    /// <summary>
    /// Object whose Start_Sim component is disabled after a pick.
    /// </summary>
    public Transform Menu;
    public Transform M4;
    public Transform M16;
    public Transform MP5;
    public Transform AK47;
    public Transform FN2000;
    public Transform Steyer;
    public Transform AShotgun;
    public Transform PoliceShotgun;
    public Transform Uzzi;
    public Transform MachinePistol1;
    public Transform MachinePistol2;
    public Transform RPG7;
    public Transform MissileLauncher;
    public Transform Compact;
    public Start_Sim() {}
    public void Awake()
    {
        sWidth = Screen.width;
        xposition = sWidth / 12;
        sHeigth = Screen.height;
        // Both button dimensions divide the screen width, so buttonysize tracks width rather than
        // height; a 1280 wide screen with yfactor 20 gives 64 before the GUI matrix scales it.
        buttonxsize = sWidth / xfactor;
        buttonysize = sWidth / yfactor;
        xdistance = sWidth / xdistancefact;
        // Vertical step between stacked buttons; for example, 720 high with ydistancefact 10 gives
        // 72.
        ydistance = sHeigth / ydistancefact;
        guiRatioy = sWidth / 1920;
        guiRatiox = sHeigth / 1080;
        GUIsF = new Vector3(guiRatioy, guiRatiox, 1);
    }
    public void OnGUI()
    {
        GUI.skin = SKIN;
        // Every rect drawn below is multiplied by GUIsF, and the origin is offset by the scale
        // factors themselves, so on-screen x is about xposition times GUIsF.x; at 1280 wide that
        // is 106.67 times 0.667, about 71 pixels.
        GUI.matrix = Matrix4x4.TRS(new Vector3(GUIsF.x, GUIsF.y, 0), Quaternion.identity, GUIsF);
        // In the left column, button k sits at yposition minus k times ydistance, so yposition is
        // the bottom button and the column grows upward.
        if(GUI.Button(new Rect(xposition, yposition, buttonxsize, buttonysize), "M4"))
        {
 // Destroy takes effect at the end of the frame, so the old object still exists when the new
 // prefab is instantiated below.
 Destroy(GameObject.FindWithTag("WEAPON"));
 Instantiate(M4, WEAPONSPAWNPOINT.transform.position, WEAPONSPAWNPOINT.transform.rotation);
 // Disabling the Start_Sim found on Menu stops its OnGUI, which ends that menu after a single
 // pick.
 Menu.GetComponent<Start_Sim>().enabled = false;
        }
        if(GUI.Button(new Rect(xposition, yposition - ydistance, buttonxsize, buttonysize), "M16"))
        {
 Destroy(GameObject.FindWithTag("WEAPON"));
 Instantiate(M16, WEAPONSPAWNPOINT.transform.position, WEAPONSPAWNPOINT.transform.rotation);
 Menu.GetComponent<Start_Sim>().enabled = false;
        }
        if(GUI.Button(new Rect(xposition, yposition - ydistance * 2, buttonxsize, buttonysize), "MP5"))
        {
 Destroy(GameObject.FindWithTag("WEAPON"));
 Instantiate(MP5, WEAPONSPAWNPOINT.transform.position, WEAPONSPAWNPOINT.transform.rotation);
 Menu.GetComponent<Start_Sim>().enabled = false;
        }
        // The MAC-10 button spawns the Uzzi prefab.
        if(GUI.Button(new Rect(xposition, yposition - ydistance * 3, buttonxsize, buttonysize), "MAC-10"))
        {
 Destroy(GameObject.FindWithTag("WEAPON"));
 Instantiate(Uzzi, WEAPONSPAWNPOINT.transform.position, WEAPONSPAWNPOINT.transform.rotation);
 Menu.GetComponent<Start_Sim>().enabled = false;
        }
        if(GUI.Button(new Rect(xposition, yposition - ydistance * 4, buttonxsize, buttonysize), "AK-47"))
        {
 Destroy(GameObject.FindWithTag("WEAPON"));
 Instantiate(AK47, WEAPONSPAWNPOINT.transform.position, WEAPONSPAWNPOINT.transform.rotation);
 Menu.GetComponent<Start_Sim>().enabled = false;
        }
        if(GUI.Button(new Rect(xposition, yposition - ydistance * 5, buttonxsize, buttonysize), "FN2000"))
        {
 Destroy(GameObject.FindWithTag("WEAPON"));
 Instantiate(FN2000, WEAPONSPAWNPOINT.transform.position, WEAPONSPAWNPOINT.transform.rotation);
 Menu.GetComponent<Start_Sim>().enabled = false;
        }
        if(GUI.Button(new Rect(xposition, yposition - ydistance * 6, buttonxsize, buttonysize), "SteyerAug"))
        {
 Destroy(GameObject.FindWithTag("WEAPON"));
 Instantiate(Steyer, WEAPONSPAWNPOINT.transform.position, WEAPONSPAWNPOINT.transform.rotation);
 Menu.GetComponent<Start_Sim>().enabled = false;
        }
        // For the right column, the origin moves to Screen.width minus one scaled button width, so
        // a button at x 0 would touch the right edge; the negative xposition then insets it
        // leftward by xposition times GUIsF.x.
        GUI.matrix = Matrix4x4.TRS(new Vector3(Screen.width - buttonxsize * GUIsF.x, GUIsF.y, 0), Quaternion.identity, GUIsF);
        if(GUI.Button(new Rect(- xposition, yposition, buttonxsize, buttonysize), "FN-Tactica"))
        {
 Destroy(GameObject.FindWithTag("WEAPON"));
 Instantiate(AShotgun, WEAPONSPAWNPOINT.transform.position, WEAPONSPAWNPOINT.transform.rotation);
 Menu.GetComponent<Start_Sim>().enabled = false;
        }
        if(GUI.Button(new Rect(- xposition, yposition - ydistance, buttonxsize, buttonysize), "P-90"))
        {
 Destroy(GameObject.FindWithTag("WEAPON"));
 Instantiate(MachinePistol1, WEAPONSPAWNPOINT.transform.position, WEAPONSPAWNPOINT.transform.rotation);
 Menu.GetComponent<Start_Sim>().enabled = false;
        }
        if(GUI.Button(new Rect(- xposition, yposition - ydistance * 2, buttonxsize, buttonysize), "TEC-9"))
        {
 Destroy(GameObject.FindWithTag("WEAPON"));
 Instantiate(MachinePistol2, WEAPONSPAWNPOINT.transform.position, WEAPONSPAWNPOINT.transform.rotation);
 Menu.GetComponent<Start_Sim>().enabled = false;
        }
        if(GUI.Button(new Rect(- xposition, yposition - ydistance * 3, buttonxsize, buttonysize), "Police Shotgun"))
        {
 Destroy(GameObject.FindWithTag("WEAPON"));
 Instantiate(PoliceShotgun, WEAPONSPAWNPOINT.transform.position, WEAPONSPAWNPOINT.transform.rotation);
 Menu.GetComponent<Start_Sim>().enabled = false;
        }
        if(GUI.Button(new Rect(- xposition, yposition - ydistance * 4, buttonxsize, buttonysize), "RPG-7"))
        {
 Destroy(GameObject.FindWithTag("WEAPON"));
 Instantiate(RPG7, WEAPONSPAWNPOINT.transform.position, WEAPONSPAWNPOINT.transform.rotation);
 Menu.GetComponent<Start_Sim>().enabled = false;
        }
        if(GUI.Button(new Rect(- xposition, yposition - ydistance * 5, buttonxsize, buttonysize), "Missile Launcher"))
        {
 Destroy(GameObject.FindWithTag("WEAPON"));
 Instantiate(MissileLauncher, WEAPONSPAWNPOINT.transform.position, WEAPONSPAWNPOINT.transform.rotation);
 Menu.GetComponent<Start_Sim>().enabled = false;
        }
        // This is the topmost right-hand button, six steps of ydistance above yposition.
        if(GUI.Button(new Rect(- xposition, yposition - ydistance * 6, buttonxsize, buttonysize), "Compact"))
        {
 Destroy(GameObject.FindWithTag("WEAPON"));
 Instantiate(Compact, WEAPONSPAWNPOINT.transform.position, WEAPONSPAWNPOINT.transform.rotation);
 Menu.GetComponent<Start_Sim>().enabled = false;
        }
    }
}
