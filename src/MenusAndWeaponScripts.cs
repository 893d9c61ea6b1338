/*
 * Immediate-mode GUI overlays and weapon behaviours for a Unity scene. Controls_Customize and
 * Controls_Shooting_Range each draw a pause button, a reload button and, while paused, a panel of
 * three buttons. Pausing sets Time.timeScale and AudioListener.volume to 0, every way out of the
 * pause sets both back to 1, and the panel buttons send messages by name to the object tagged
 * MANAGER. Enable_Shootingcam switches one object on and off and forwards a level choice to the
 * Controls_Shooting_Range on it, which decides which panel is drawn. Explosive pushes and damages
 * what lies near it when it hits something, and RocketLauncher aims and fires four missiles from
 * four slots, driven by three Joystick components found by tag.
 */
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Pause overlay whose layout is scaled by GUIsF, whose x and y both equal Screen.width / 1920. At
/// 960 px wide every size and offset is halved, so the 128 px pause button becomes 64 px. Heights
/// mostly use GUIsF.x as well, so buttons keep their shape whatever the aspect ratio.
/// </summary>
[System.SerializableAttribute()]
public class Controls_Customize : UnityEngine.MonoBehaviour
{
  public UnityEngine.Texture btnStockTexture;
  public UnityEngine.Texture btnRangeTexture;
  public UnityEngine.Texture btn1;
  public UnityEngine.Texture btn2;
  public UnityEngine.Texture btn3;
  public UnityEngine.Texture panel;
  public string mainMenuSceneName;
  public UnityEngine.GameObject menucam;
  public UnityEngine.GameObject Menu;
  public UnityEngine.Font pauseMenuFont;
  /// <summary>
  /// The pause button reads this flag, not Time.timeScale, to decide whether to pause or resume.
  /// </summary>
  private bool pauseEnabled;
  private bool showGraphicsDropDown;
  public float xpos = -8f;
  public float ypos = 82f;
  public float panelsize = 80f;
  public UnityEngine.GUISkin guiSkin;
  public float shootBtnx;
  public float shootBtny;
  public float stockBtnx;
  public float stockBtny;
  /// <summary>
  /// Horizontal gap, in 1920-wide units, from the centre panel button to each side button.
  /// </summary>
  public float xdistance;
  /// <summary>
  /// Half a panel button's width in 1920-wide units, since each button is drawn xsize * 2 wide and
  /// starts xsize left of its centre.
  /// </summary>
  public float xsize;
  private float guiRatio;
  private float halfwidth;
  private float halfheigth;
  /// <summary>
  /// Set on the first click of the pause button; from then on PlayAnim stops blinking and holds
  /// icon1. Nothing in this class sets it back to false.
  /// </summary>
  public bool Pressed;
  /// <summary>
  /// PlayAnim waits 1 / framesPerSecond seconds between frames, so 2 gives 0.5 s per frame. At 0
  /// the wait and nextBlink both become infinity, so the icon never blinks again.
  /// </summary>
  public float framesPerSecond = 1f;
  private float sWidth;
  public UnityEngine.Texture2D icon1;
  public UnityEngine.Texture2D icon2;
  public UnityEngine.Texture2D icon3;
  public UnityEngine.Texture2D icon4;
  public UnityEngine.Texture2D GunsAPP;
  /// <summary>
  /// Texture drawn on the pause button; PlayAnim swaps it through icon1 to icon4.
  /// </summary>
  public UnityEngine.Texture2D buttonanimation;
  /// <summary>
  /// Pause in seconds after a blink cycle ends before another may start.
  /// </summary>
  public float BlinkRate = 0.5f;
  /// <summary>
  /// Earliest Time.time at which a new PlayAnim run may begin a blink cycle.
  /// </summary>
  private float nextBlink;
  private UnityEngine.Vector3 GUIsF;
  public UnityEngine.GameObject FaceBookHolder;
  /// <summary>
  /// Offset of the pause button left of the screen centre, in 1920-wide units; yoffset is its
  /// distance from the top.
  /// </summary>
  public float xoffset;
  public float yoffset;
  public UnityEngine.GameObject bulletspawn;
  /// <summary>
  /// Filled by SetWeapon on each reload click; any of the three stays null when BULLET SPAWN lacks
  /// that component.
  /// </summary>
  public zaltaNixGUN Weapon;
  public zaltaNixGrenadeLauncher GreanadeLauncher;
  public zaltaNixMissileLauncher MissileLauncher;

  public Controls_Customize()
  {
    // PlayAnim sets icon1 again at the end of each cycle and on every frame once Pressed is true.
    this.buttonanimation = this.icon1;
  }

  /// <summary>
  /// Awake and every Update start a new run, so one begins each frame. Only a run that finds
  /// Pressed false and nextBlink passed plays a cycle; the rest end at once. With framesPerSecond 1
  /// and BlinkRate 0.5, a cycle starting at t = 10 shows icon2 at 11, icon3 at 12, icon4 at 13 and
  /// icon1 at 14, ends at 15, and the next can start on the first frame after 15.5. WaitForSeconds
  /// counts scaled time, so a cycle freezes while timeScale is 0.
  /// </summary>
  public virtual System.Collections.IEnumerator PlayAnim()
  {
    float waitTime = 1f / this.framesPerSecond;
    if (!this.Pressed && UnityEngine.Time.time > this.nextBlink)
    {
      // nextBlink covers this run's five waits and BlinkRate after them, so runs started before
      // then leave the icon to this one.
      this.nextBlink = UnityEngine.Time.time + 5 * waitTime + this.BlinkRate;
      yield return new UnityEngine.WaitForSeconds(waitTime);
      this.buttonanimation = this.icon2;
      yield return new UnityEngine.WaitForSeconds(waitTime);
      this.buttonanimation = this.icon3;
      yield return new UnityEngine.WaitForSeconds(waitTime);
      this.buttonanimation = this.icon4;
      yield return new UnityEngine.WaitForSeconds(waitTime);
      this.buttonanimation = this.icon1;
      yield return new UnityEngine.WaitForSeconds(waitTime);
    }
    else if (this.Pressed)
    {
      // A cycle already under way keeps swapping icons after Pressed is set, but the next frame's
      // run puts icon1 back, so those swaps show for about one frame.
      this.buttonanimation = this.icon1;
    }
  }

  /// <summary>
  /// Reads the screen size once, so the layout scale isn't recomputed if the window later changes
  /// size. halfwidth and halfheigth use integer division: 1365 px gives 1365 / 2 = 682, minus 10 =
  /// 672. guiRatio divides a float, so 1366 / 1920 gives about 0.711 rather than 0.
  /// </summary>
  public virtual void Awake()
  {
    this.sWidth = UnityEngine.Screen.width;
    this.halfwidth = UnityEngine.Screen.width / 2 - 10;
    this.halfheigth = UnityEngine.Screen.height / 4;
    this.guiRatio = this.sWidth / 1920;
    this.GUIsF = new UnityEngine.Vector3(this.guiRatio, this.guiRatio, 1f);
    // Starts the first blink check before any Update runs.
    this.StartCoroutine_Auto(this.PlayAnim());
  }

  /// <summary>
  /// Time.timeScale and AudioListener.volume are global and outlive scene loads, so both are put
  /// back to 1 in case the game arrives here paused.
  /// </summary>
  public virtual void Start()
  {
    this.pauseEnabled = false;
    UnityEngine.Time.timeScale = 1f;
    UnityEngine.AudioListener.volume = 1f;
  }

  /// <summary>
  /// Runs on each reload click, so it picks up whatever object carries this name at that moment. If
  /// none exists, Find returns null and the GetComponent call throws, so the reload button needs
  /// that object present.
  /// </summary>
  public virtual void SetWeapon()
  {
    this.bulletspawn = UnityEngine.GameObject.Find("BULLET SPAWN");
    this.Weapon = this.bulletspawn.GetComponent<zaltaNixGUN>();
    this.GreanadeLauncher = this.bulletspawn.GetComponent<zaltaNixGrenadeLauncher>();
    this.MissileLauncher = this.bulletspawn.GetComponent<zaltaNixMissileLauncher>();
  }

  /// <summary>
  /// Starts a PlayAnim run every frame; most end at once at its gate.
  /// </summary>
  public virtual void Update()
  {
    this.StartCoroutine_Auto(this.PlayAnim());
  }

  /// <summary>
  /// Unity calls this several times per frame, once per GUI event, and GUI.Button returns true only
  /// during the event of the click itself, so each action below runs once per click. The MANAGER
  /// lookup runs on every call. Only the panel buttons use it, so a missing MANAGER object goes
  /// unnoticed until one of them is pressed, when SendMessage on null throws.
  /// </summary>
  public virtual void OnGUI()
  {
    UnityEngine.GUI.skin = this.guiSkin;
    UnityEngine.GameObject gameAndObjectManager = UnityEngine.GameObject.FindGameObjectWithTag("MANAGER");
    // Square button 128 units wide whose height also uses GUIsF.x; at 1920 px wide with xoffset 64
    // it spans x 896 to 1024, yoffset from the top.
    if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - this.xoffset * this.GUIsF.x, this.yoffset * this.GUIsF.y, 128 * this.GUIsF.x, 128 * this.GUIsF.x), this.buttonanimation))
    {
      // The ad object is looked up by name on each press and messaged only when present. This
      // SendMessage has no DontRequireReceiver, so Unity logs an error if that object has no
      // method of that name.
      if (UnityEngine.GameObject.Find("QualatraVideoAds"))
      {
        UnityEngine.GameObject.Find("QualatraVideoAds").SendMessage("QualatraShowVideoAdTimed", this.gameObject);
      }

      this.Pressed = true;
      // Pausing sets both values to 0, which stops Time.time and physics but not this OnGUI, so
      // the panel buttons stay clickable.
      if (this.pauseEnabled)
      {
        this.pauseEnabled = false;
        UnityEngine.Time.timeScale = 1f;
        UnityEngine.AudioListener.volume = 1f;
      }
      else
      {
        if (!this.pauseEnabled)
        {
          this.pauseEnabled = true;
          UnityEngine.AudioListener.volume = 0f;
          UnityEngine.Time.timeScale = 0f;
        }
      }
    }

    // GUI.Button is evaluated before the pause test, so while paused a click here is still taken
    // by the GUI but does nothing. Otherwise it reloads each of the three weapon types found on
    // BULLET SPAWN and skips any that is missing.
    if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width - 650 * this.GUIsF.x, UnityEngine.Screen.height - 270 * this.GUIsF.y, 300 * this.GUIsF.x, 128 * this.GUIsF.x), string.Empty) && !this.pauseEnabled)
    {
      this.SetWeapon();
      if (this.Weapon != null)
      {
        this.Weapon.Reload();
      }

      if (this.GreanadeLauncher != null)
      {
        this.GreanadeLauncher.Reload();
      }

      if (this.MissileLauncher != null)
      {
        this.MissileLauncher.Reload();
      }
    }

    // Paused panel: a 1060 by 300 unit backdrop centred on screen, with three buttons 2 * xsize
    // wide and 290 tall, all starting 134 units above the centre. At scale 1 on a 1920 px screen,
    // with xsize 100 and xdistance 300, the centre button spans x 860 to 1060, the right 1160 to
    // 1360 and the left 560 to 760.
    if (this.pauseEnabled)
    {
      UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 530 * this.GUIsF.x, UnityEngine.Screen.height / 2 - 150 * this.GUIsF.x, 530 * this.GUIsF.x * 2, 150 * this.GUIsF.x * 2), this.panel);
      // Centre button: hides Menu and menucam with all their children, asks the manager to run
      // PlayMovie, then unpauses. The manager messages use DontRequireReceiver, so a receiver
      // without that method is skipped silently.
      if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - this.xsize * this.GUIsF.x, UnityEngine.Screen.height / 2 - 134 * this.GUIsF.x, this.xsize * this.GUIsF.x * 2, 145 * this.GUIsF.x * 2), string.Empty))
      {
        this.Menu.SetActiveRecursively(false);
        this.menucam.SetActiveRecursively(false);
        gameAndObjectManager.SendMessage("PlayMovie", this.gameObject, UnityEngine.SendMessageOptions.DontRequireReceiver);
        this.pauseEnabled = false;
        UnityEngine.Time.timeScale = 1f;
        UnityEngine.AudioListener.volume = 1f;
        if (UnityEngine.GameObject.Find("QualatraVideoAds"))
        {
          UnityEngine.GameObject.Find("QualatraVideoAds").SendMessage("QualatraShowVideoAdTimed", this.gameObject);
        }
      }

      // Right button: sends shootingrange_1, then unpauses and messages the ad object like the
      // centre button.
      if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - this.xsize * this.GUIsF.x + this.xdistance * this.GUIsF.x, UnityEngine.Screen.height / 2 - 134 * this.GUIsF.x, this.xsize * this.GUIsF.x * 2, 145 * this.GUIsF.x * 2), string.Empty))
      {
        gameAndObjectManager.SendMessage("shootingrange_1", this.gameObject, UnityEngine.SendMessageOptions.DontRequireReceiver);
        this.pauseEnabled = false;
        UnityEngine.Time.timeScale = 1f;
        UnityEngine.AudioListener.volume = 1f;
        if (UnityEngine.GameObject.Find("QualatraVideoAds"))
        {
          UnityEngine.GameObject.Find("QualatraVideoAds").SendMessage("QualatraShowVideoAdTimed", this.gameObject);
        }
      }

      // Left button: the same as the right button, but it sends shootingrange_2.
      if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - this.xsize * this.GUIsF.x - this.xdistance * this.GUIsF.x, UnityEngine.Screen.height / 2 - 134 * this.GUIsF.x, this.xsize * this.GUIsF.x * 2, 145 * this.GUIsF.x * 2), string.Empty))
      {
        gameAndObjectManager.SendMessage("shootingrange_2", this.gameObject, UnityEngine.SendMessageOptions.DontRequireReceiver);
        this.pauseEnabled = false;
        UnityEngine.Time.timeScale = 1f;
        UnityEngine.AudioListener.volume = 1f;
        if (UnityEngine.GameObject.Find("QualatraVideoAds"))
        {
          UnityEngine.GameObject.Find("QualatraVideoAds").SendMessage("QualatraShowVideoAdTimed", this.gameObject);
        }
      }
    }
  }
} // class Controls_Customize

/// <summary>
/// The same pause overlay for the shooting range. The panel texture and its buttons' messages
/// depend on Level_1 or Level_2, and the weapon components are cached once in Start rather than
/// looked up on each click.
/// </summary>
[System.SerializableAttribute()]
public class Controls_Shooting_Range : UnityEngine.MonoBehaviour
{
  public UnityEngine.Texture btnStockTexture;
  public UnityEngine.Texture btnCustomTexture;
  public UnityEngine.Texture btnMenuTexture;
  public UnityEngine.Texture panel_L1;
  public UnityEngine.Texture panel_L2;
  public string mainMenuSceneName;
  public UnityEngine.Font pauseMenuFont;
  /// <summary>
  /// The pause button toggles this flag; the panel is drawn only while it is true.
  /// </summary>
  private bool pauseEnabled;
  private bool showGraphicsDropDown;
  public float xpos = -8f;
  public float ypos = 82f;
  public float size = 80f;
  public UnityEngine.GUISkin guiSkin;
  public float CustomBtnx;
  public float CustomBtny;
  public float stockBtnx;
  public float stockBtny;
  private float guiRatio;
  private float halfwidth;
  private float halfheigth;
  private float sWidth;
  private UnityEngine.Vector3 GUIsF;
  public float xdistance;
  /// <summary>
  /// Which panel the pause menu shows; level_1_enabled and level_2_enabled keep at most one of the
  /// two true. With both false, pausing draws no panel, though the pause button still resumes.
  /// </summary>
  public bool Level_1;
  public bool Level_2;
  public float xsize;
  public UnityEngine.Texture2D GunsAPP;
  public float xoffset;
  public float yoffset;
  public UnityEngine.GameObject bulletspawn;
  public zaltaNixGUN Weapon;
  public zaltaNixGrenadeLauncher GreanadeLauncher;
  public zaltaNixMissileLauncher MissileLauncher;

  /// <summary>
  /// Same screen-width scaling as the customize overlay. It also writes 4 and 10 into xoffset and
  /// yoffset, replacing any inspector values.
  /// </summary>
  public virtual void Awake()
  {
    this.sWidth = UnityEngine.Screen.width;
    this.halfwidth = UnityEngine.Screen.width / 2 - 10;
    this.halfheigth = UnityEngine.Screen.height / 4;
    this.guiRatio = this.sWidth / 1920;
    this.GUIsF = new UnityEngine.Vector3(this.guiRatio, this.guiRatio, 1f);
    this.xoffset = 4f;
    this.yoffset = 10f;
  }

  /// <summary>
  /// Besides resetting the global pause state, this caches the three weapon components once. BULLET
  /// SPAWN must exist here: if Find returns null the GetComponent call throws, the fields stay null
  /// and the reload button does nothing. Components added to it later aren't picked up.
  /// </summary>
  public virtual void Start()
  {
    this.pauseEnabled = false;
    UnityEngine.Time.timeScale = 1f;
    UnityEngine.AudioListener.volume = 1f;
    this.bulletspawn = UnityEngine.GameObject.Find("BULLET SPAWN");
    this.Weapon = this.bulletspawn.GetComponent<zaltaNixGUN>();
    this.GreanadeLauncher = this.bulletspawn.GetComponent<zaltaNixGrenadeLauncher>();
    this.MissileLauncher = this.bulletspawn.GetComponent<zaltaNixMissileLauncher>();
  }

  /// <summary>
  /// Called through Enable_Shootingcam.L1 and from OnGUI; clearing the other flag keeps the two
  /// exclusive.
  /// </summary>
  public virtual void level_1_enabled()
  {
    this.Level_1 = true;
    this.Level_2 = false;
  }

  public virtual void level_2_enabled()
  {
    this.Level_2 = true;
    this.Level_1 = false;
  }

  public virtual void OnGUI()
  {
    UnityEngine.GUI.skin = this.guiSkin;
    UnityEngine.GameObject gameAndObjectManager = UnityEngine.GameObject.FindGameObjectWithTag("MANAGER");
    if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - this.xoffset * this.GUIsF.x, this.yoffset * this.GUIsF.y, 128 * this.GUIsF.x, 128 * this.GUIsF.x), this.btnMenuTexture))
    {
      if (this.pauseEnabled)
      {
        this.pauseEnabled = false;
        UnityEngine.Time.timeScale = 1f;
        UnityEngine.AudioListener.volume = 1f;
      }
      else
      {
        if (!this.pauseEnabled)
        {
          this.pauseEnabled = true;
          UnityEngine.AudioListener.volume = 0f;
          UnityEngine.Time.timeScale = 0f;
        }
      }

      // The ad message follows the toggle, so it is sent both when pausing and when resuming.
      if (UnityEngine.GameObject.Find("QualatraVideoAds"))
      {
        UnityEngine.GameObject.Find("QualatraVideoAds").SendMessage("QualatraShowVideoAdTimed", this.gameObject);
      }
    }

    // Uses the components cached in Start. As in the customize overlay, a click while paused is
    // taken but ignored.
    if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width - 650 * this.GUIsF.x, UnityEngine.Screen.height - 270 * this.GUIsF.y, 300 * this.GUIsF.x, 128 * this.GUIsF.x), string.Empty) && !this.pauseEnabled)
    {
      if (this.Weapon != null)
      {
        this.Weapon.Reload();
      }

      if (this.GreanadeLauncher != null)
      {
        this.GreanadeLauncher.Reload();
      }

      if (this.MissileLauncher != null)
      {
        this.MissileLauncher.Reload();
      }
    }

    if (this.pauseEnabled)
    {
      if (this.Level_1)
      {
        // This call clears Level_2, so if both flags were set directly, only the level 1 panel is
        // drawn and the block below is skipped.
        this.level_1_enabled();
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 530 * this.GUIsF.x, UnityEngine.Screen.height / 2 - 150 * this.GUIsF.x, 530 * this.GUIsF.x * 2, 150 * this.GUIsF.x * 2), this.panel_L1);
        // Right button sends customize, centre sends PlayMovie and left sends shootingrange_2;
        // each also unpauses and messages the ad object.
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - this.xsize * this.GUIsF.x + this.xdistance * this.GUIsF.x, UnityEngine.Screen.height / 2 - 134 * this.GUIsF.x, this.xsize * this.GUIsF.x * 2, 145 * this.GUIsF.x * 2), string.Empty))
        {
          gameAndObjectManager.SendMessage("customize", this.gameObject, UnityEngine.SendMessageOptions.DontRequireReceiver);
          this.pauseEnabled = false;
          UnityEngine.Time.timeScale = 1f;
          UnityEngine.AudioListener.volume = 1f;
          if (UnityEngine.GameObject.Find("QualatraVideoAds"))
          {
            UnityEngine.GameObject.Find("QualatraVideoAds").SendMessage("QualatraShowVideoAdTimed", this.gameObject);
          }
        }

        if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - this.xsize * this.GUIsF.x, UnityEngine.Screen.height / 2 - 134 * this.GUIsF.x, this.xsize * this.GUIsF.x * 2, 145 * this.GUIsF.x * 2), string.Empty))
        {
          gameAndObjectManager.SendMessage("PlayMovie", this.gameObject, UnityEngine.SendMessageOptions.DontRequireReceiver);
          this.pauseEnabled = false;
          UnityEngine.Time.timeScale = 1f;
          UnityEngine.AudioListener.volume = 1f;
          if (UnityEngine.GameObject.Find("QualatraVideoAds"))
          {
            UnityEngine.GameObject.Find("QualatraVideoAds").SendMessage("QualatraShowVideoAdTimed", this.gameObject);
          }
        }

        if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - this.xsize * this.GUIsF.x - this.xdistance * this.GUIsF.x, UnityEngine.Screen.height / 2 - 134 * this.GUIsF.x, this.xsize * this.GUIsF.x * 2, 145 * this.GUIsF.x * 2), string.Empty))
        {
          gameAndObjectManager.SendMessage("shootingrange_2", this.gameObject, UnityEngine.SendMessageOptions.DontRequireReceiver);
          this.pauseEnabled = false;
          UnityEngine.Time.timeScale = 1f;
          UnityEngine.AudioListener.volume = 1f;
          if (UnityEngine.GameObject.Find("QualatraVideoAds"))
          {
            UnityEngine.GameObject.Find("QualatraVideoAds").SendMessage("QualatraShowVideoAdTimed", this.gameObject);
          }
        }
      }

      if (this.Level_2)
      {
        // Level 2 mirrors level 1 except for its panel texture and its left button, which sends
        // shootingrange_1, the other range's number.
        this.level_2_enabled();
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 530 * this.GUIsF.x, UnityEngine.Screen.height / 2 - 150 * this.GUIsF.x, 530 * this.GUIsF.x * 2, 150 * this.GUIsF.x * 2), this.panel_L2);
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - this.xsize * this.GUIsF.x + this.xdistance * this.GUIsF.x, UnityEngine.Screen.height / 2 - 134 * this.GUIsF.x, this.xsize * this.GUIsF.x * 2, 145 * this.GUIsF.x * 2), string.Empty))
        {
          gameAndObjectManager.SendMessage("customize", this.gameObject, UnityEngine.SendMessageOptions.DontRequireReceiver);
          this.pauseEnabled = false;
          UnityEngine.Time.timeScale = 1f;
          UnityEngine.AudioListener.volume = 1f;
          if (UnityEngine.GameObject.Find("QualatraVideoAds"))
          {
            UnityEngine.GameObject.Find("QualatraVideoAds").SendMessage("QualatraShowVideoAdTimed", this.gameObject);
          }
        }

        if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - this.xsize * this.GUIsF.x, UnityEngine.Screen.height / 2 - 134 * this.GUIsF.x, this.xsize * this.GUIsF.x * 2, 145 * this.GUIsF.x * 2), string.Empty))
        {
          gameAndObjectManager.SendMessage("PlayMovie", this.gameObject, UnityEngine.SendMessageOptions.DontRequireReceiver);
          this.pauseEnabled = false;
          UnityEngine.Time.timeScale = 1f;
          UnityEngine.AudioListener.volume = 1f;
          if (UnityEngine.GameObject.Find("QualatraVideoAds"))
          {
            UnityEngine.GameObject.Find("QualatraVideoAds").SendMessage("QualatraShowVideoAdTimed", this.gameObject);
          }
        }

        if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - this.xsize * this.GUIsF.x - this.xdistance * this.GUIsF.x, UnityEngine.Screen.height / 2 - 134 * this.GUIsF.x, this.xsize * this.GUIsF.x * 2, 145 * this.GUIsF.x * 2), string.Empty))
        {
          gameAndObjectManager.SendMessage("shootingrange_1", this.gameObject, UnityEngine.SendMessageOptions.DontRequireReceiver);
          this.pauseEnabled = false;
          UnityEngine.Time.timeScale = 1f;
          UnityEngine.AudioListener.volume = 1f;
          if (UnityEngine.GameObject.Find("QualatraVideoAds"))
          {
            UnityEngine.GameObject.Find("QualatraVideoAds").SendMessage("QualatraShowVideoAdTimed", this.gameObject);
          }
        }
      }
    }
  }
} // class Controls_Shooting_Range

// Enables camera with shooting range lvl;

[System.SerializableAttribute()]
public class Enable_Shootingcam : UnityEngine.MonoBehaviour
{
  /// <summary>
  /// Object switched on and off here; it must carry a Controls_Shooting_Range for L1 and L2 to
  /// work.
  /// </summary>
  public UnityEngine.GameObject cam;

  public virtual void Start()
  {
    // Deactivates cam and all its children until shooting_enabled runs.
    this.cam.SetActiveRecursively(false);
  }

  public virtual void shooting_enabled()
  {
    this.cam.SetActiveRecursively(true);
  }

  public virtual void shooting_disabled()
  {
    this.cam.SetActiveRecursively(false);
  }

  public virtual void L1()
  {
    // GetComponent finds the component even while cam is inactive, so the level can be set before
    // the object is switched on. If cam has no such component, this call throws.
    this.cam.GetComponent<Controls_Shooting_Range>().level_1_enabled();
  }

  public virtual void L2()
  {
    this.cam.GetComponent<Controls_Shooting_Range>().level_2_enabled();
  }
} // class Enable_Shootingcam

//one, explosion script
[System.SerializableAttribute()]
public class Explosive : UnityEngine.MonoBehaviour
{
  public UnityEngine.AudioClip explosion_SFX;
  public UnityEngine.Transform explosionPrefab;
  public float force = 10f;
  /// <summary>
  /// Sent with ApplyDamage to every collider in range, at the same value whatever the distance.
  /// </summary>
  public float damage = 100f;
  public float radius = 3f;
  /// <summary>
  /// Strength passed to AddExplosionForce; the radius field bounds both the search and the push.
  /// </summary>
  public float power = 50f;

  /// <summary>
  /// Reads contacts[0], so it relies on Unity reporting at least one contact. Colliders are
  /// gathered around this object's own position, while the effect spawns at the contact point,
  /// turned so its up axis lies along the surface normal. On flat ground with an upward normal the
  /// rotation is identity; against a wall facing +x it is tipped 90 degrees.
  /// </summary>
  public virtual void OnCollisionEnter(UnityEngine.Collision collision)
  {
    UnityEngine.ContactPoint collcontact = collision.contacts[0];
    UnityEngine.Vector3 explosionCentre = this.transform.position;
    UnityEngine.Collider[] colliders = UnityEngine.Physics.OverlapSphere(explosionCentre, this.radius);
    UnityEngine.Quaternion spawnRotation = UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, collcontact.normal);
    UnityEngine.Vector3 spawnPosition = collcontact.point;
    UnityEngine.Object.Instantiate(this.explosionPrefab, spawnPosition, spawnRotation);
    // The sound plays at the contact point from an object of its own, since this one is destroyed below.
    UnityEngine.AudioSource.PlayClipAtPoint(this.explosion_SFX, spawnPosition);
    // OverlapSphere can include this object's own collider and several colliders of one body. Each
    // collider is handled separately, so a body with two colliders in range is pushed twice and
    // gets ApplyDamage twice.
    foreach (UnityEngine.Collider collider in colliders)
    {
      if (!collider)
      {
        continue;
      }

      // The Rigidbody is looked up on the collider's own object only. A collider on a child of a
      // Rigidbody gets no push, though SendMessageUpwards still reaches its parents.
      if (collider.GetComponent<UnityEngine.Rigidbody>())
      {
        // An upwards modifier of 0 pushes straight away from the centre, with a force that weakens
        // with distance from it.
        collider.GetComponent<UnityEngine.Collider>().GetComponent<UnityEngine.Rigidbody>().AddExplosionForce(this.power, explosionCentre, this.radius, 0);
      }

      // Calls ApplyDamage on the collider's object and on each parent that has it;
      // DontRequireReceiver keeps objects without the method from logging errors.
      collider.GetComponent<UnityEngine.Collider>().SendMessageUpwards("ApplyDamage", this.damage, UnityEngine.SendMessageOptions.DontRequireReceiver);
    }

    UnityEngine.Object.Destroy(this.gameObject);
  }
} // class Explosive

//two, weapon ammo
[System.SerializableAttribute()]
public class RocketLauncher : UnityEngine.MonoBehaviour
{
  /// <summary>
  /// guiRatioy is width / 1920 and guiRatiox is height / 1080. GUIsF puts guiRatiox first, so
  /// GUIsF.x in OnGUI follows the screen height. At 1920 x 1080 both are 1, and at 1280 x 720 both
  /// are about 0.667.
  /// </summary>
  public float guiRatioy;
  public float guiRatiox;
  public float sWidth;
  public float sHeigth;
  public UnityEngine.Vector3 GUIsF;
  public UnityEngine.GUISkin SKIN;
  /// <summary>
  /// Divisors applied to the screen size in Awake. The division is in float, so a divisor of 0
  /// gives infinity rather than an exception.
  /// </summary>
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
  public UnityEngine.GUISkin ShootbuttonSKIN;
  public UnityEngine.Texture BulletTexture;
  public int posX;
  public int posY;
  public int posXBG;
  public int Shootbuttonxpos;
  public int Shootbuttonypos;
  public int Shootbuttonxsize;
  public int Shootbuttonysize;
  public int Reloadbuttonxpos;
  public int Reloadbuttonypos;
  public int Reloadbuttonxsize;
  public int Reloadbuttonysize;
  private int maxbullet;
  /// <summary>
  /// Missiles left in the loaded set, from 4 down to 0. It picks the slot the next missile leaves
  /// from and the number of icons OnGUI shows.
  /// </summary>
  private int bulletCount;
  private int Ammo;
  public float rocketWidth;
  public UnityEngine.Transform Missile;
  public UnityEngine.Transform MissileSlot1;
  public UnityEngine.Transform MissileSlot2;
  public UnityEngine.Transform MissileSlot3;
  public UnityEngine.Transform MissileSlot4;
  public UnityEngine.Light muzzleFlashLight;
  public UnityEngine.AudioClip fireSound;
  public UnityEngine.AudioClip reloadSound;
  public UnityEngine.AudioClip emty_ammo;
  public UnityEngine.Transform Weapon;
  /// <summary>
  /// Minimum seconds between shots and between empty clicks; Start also holds off the first shot
  /// for this long.
  /// </summary>
  public float delay;
  /// <summary>
  /// Time.time after which the next shot or empty click may happen.
  /// </summary>
  private float timer;
  /// <summary>
  /// Degrees of yaw at full sideways view-stick deflection; tiltAngleY scales pitch, and smooth
  /// scales how fast the weapon turns toward its target.
  /// </summary>
  public float tiltAngleX;
  public float tiltAngleY;
  public float smooth;

  /// <summary>
  /// Defaults. The private counters keep these values until Start sets them again.
  /// </summary>
  public RocketLauncher()
  {
    this.posX = 550;
    this.posY = 110;
    this.posXBG = 544;
    this.maxbullet = 20;
    this.bulletCount = 4;
    this.Ammo = 4;
    this.rocketWidth = 12.5f;
    this.delay = 0.5f;
    this.tiltAngleX = 60f;
    this.tiltAngleY = 30f;
    this.smooth = 2f;
  }

  public virtual void Awake()
  {
    this.sWidth = UnityEngine.Screen.width;
    this.xposition = this.sWidth / 12;
    this.sHeigth = UnityEngine.Screen.height;
    this.buttonxsize = this.sWidth / this.xfactor;
    this.buttonysize = this.sWidth / this.yfactor;
    this.xdistance = this.sWidth / this.xdistancefact;
    this.ydistance = this.sHeigth / this.ydistancefact;
    this.guiRatioy = this.sWidth / 1920;
    this.guiRatiox = this.sHeigth / 1080;
    this.GUIsF = new UnityEngine.Vector3(this.guiRatiox, this.guiRatioy, 1f);
  }

  public virtual void Start()
  {
    this.timer = UnityEngine.Time.time + this.delay;
    // Truncates the icon count that fits in the strip: a 256 px texture with rocketWidth 12.5
    // gives 20.48, stored as 20. BulletTexture must be assigned or this throws.
    this.maxbullet = (int)(this.BulletTexture.width / this.rocketWidth);
    this.bulletCount = 4;
    this.Ammo = 4;
  }

  public virtual void OnGUI()
  {
    // The group is bulletCount * rocketWidth units wide and clips the 256-wide strip drawn inside
    // it, so only the leading icons show. At scale 1, four missiles show 50 px, one shot later
    // 37.5 px, and at 0 nothing shows.
    UnityEngine.GUI.BeginGroup(new UnityEngine.Rect(133 * this.GUIsF.x, UnityEngine.Screen.height - 100 * this.GUIsF.x, this.bulletCount * this.rocketWidth * this.GUIsF.x, 61 * this.GUIsF.x));
    UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, 256 * this.GUIsF.x, 61 * this.GUIsF.x), this.BulletTexture);
    UnityEngine.GUI.EndGroup();
  }

  public virtual void Update()
  {
    // The weapon and all three joysticks are found by tag every frame; if any of them is missing,
    // the lines below throw.
    UnityEngine.Transform weaponTransform = UnityEngine.GameObject.FindGameObjectWithTag("WEAPON").transform;
    UnityEngine.GameObject firePad = UnityEngine.GameObject.FindGameObjectWithTag("FIRE_Control");
    UnityEngine.GameObject viewPad = UnityEngine.GameObject.FindGameObjectWithTag("VIEW_Control");
    UnityEngine.GameObject reloadPad = UnityEngine.GameObject.FindGameObjectWithTag("RELOAD_Control");
    Joystick fireStick = firePad.GetComponent<Joystick>();
    Joystick viewStick = viewPad.GetComponent<Joystick>();
    Joystick reloadStick = reloadPad.GetComponent<Joystick>();
    // With the defaults, a view-stick position of x 0.5 and y 1 gives a yaw of 0.5 * 60 = 30
    // degrees and a pitch of -1 / 2 * 30 = -15 degrees.
    float tiltAroundY = viewStick.position.x * this.tiltAngleX;
    float tiltAroundX = -viewStick.position.y / 2 * this.tiltAngleY;
    UnityEngine.Quaternion target = UnityEngine.Quaternion.Euler(tiltAroundX, tiltAroundY, 0);
    // Each frame covers a fraction deltaTime * smooth of the remaining turn, for example 0.02 * 2
    // = 4 %, so the weapon eases toward the target instead of snapping to it.
    weaponTransform.rotation = UnityEngine.Quaternion.Slerp(weaponTransform.rotation, target, UnityEngine.Time.deltaTime * this.smooth);
    // Each frame with a tap fires at most one missile, gated by timer. bulletCount 4 fires from
    // slot 1, 3 from slot 2, 2 from slot 3 and 1 from slot 4, while 0 or less only plays the empty
    // sound. As long as tapCount stays at 1 or more, a missile leaves every delay seconds until
    // the set is spent.
    if (fireStick.tapCount >= 1)
    {
      if (this.bulletCount == 4)
      {
        if (this.timer < UnityEngine.Time.time)
        {
          this.timer = UnityEngine.Time.time + this.delay;
          this.Ammo--;
          this.bulletCount--;
          UnityEngine.Object.Instantiate(this.Missile, this.MissileSlot1.transform.position, this.MissileSlot1.transform.rotation);
          this.EnableMuzzleFlashLight();
          // Invoke calls the method by name, so renaming DisableMuzzleFlashLight would leave the
          // light on; as written it stays on for 0.05 s.
          this.Invoke("DisableMuzzleFlashLight", 0.05f);
          // Needs an AudioSource on this object.
          this.GetComponent<UnityEngine.AudioSource>().PlayOneShot(this.fireSound);
        }
      }
      else
      {
        if (this.bulletCount == 3)
        {
          if (this.timer < UnityEngine.Time.time)
          {
            this.timer = UnityEngine.Time.time + this.delay;
            this.Ammo--;
            this.bulletCount--;
            UnityEngine.Object.Instantiate(this.Missile, this.MissileSlot2.transform.position, this.MissileSlot2.transform.rotation);
            this.EnableMuzzleFlashLight();
            this.Invoke("DisableMuzzleFlashLight", 0.05f);
            this.GetComponent<UnityEngine.AudioSource>().PlayOneShot(this.fireSound);
          }
        }
        else
        {
          if (this.bulletCount == 2)
          {
            if (this.timer < UnityEngine.Time.time)
            {
              this.timer = UnityEngine.Time.time + this.delay;
              this.Ammo--;
              this.bulletCount--;
              UnityEngine.Object.Instantiate(this.Missile, this.MissileSlot3.transform.position, this.MissileSlot3.transform.rotation);
              this.EnableMuzzleFlashLight();
              this.Invoke("DisableMuzzleFlashLight", 0.05f);
              this.GetComponent<UnityEngine.AudioSource>().PlayOneShot(this.fireSound);
            }
          }
          else
          {
            if (this.bulletCount == 1)
            {
              if (this.timer < UnityEngine.Time.time)
              {
                this.timer = UnityEngine.Time.time + this.delay;
                this.Ammo--;
                this.bulletCount--;
                UnityEngine.Object.Instantiate(this.Missile, this.MissileSlot4.transform.position, this.MissileSlot4.transform.rotation);
                this.EnableMuzzleFlashLight();
                this.Invoke("DisableMuzzleFlashLight", 0.05f);
                this.GetComponent<UnityEngine.AudioSource>().PlayOneShot(this.fireSound);
              }
            }
            else
            {
              if (this.bulletCount <= 0)
              {
                if (this.timer < UnityEngine.Time.time)
                {
                  this.timer = UnityEngine.Time.time + this.delay;
                  this.GetComponent<UnityEngine.AudioSource>().PlayOneShot(this.emty_ammo);
                }
              }
            }
          }
        }
      }
    }

    // Reload runs on every frame in which the reload stick reports a tap, playing the reload sound
    // again on each such frame.
    if (reloadStick.tapCount >= 1)
    {
      this.Reload();
    }
  }

  public virtual void EnableMuzzleFlashLight()
  {
    this.muzzleFlashLight.enabled = true;
  }

  public virtual void DisableMuzzleFlashLight()
  {
    this.muzzleFlashLight.enabled = false;
  }

  /// <summary>
  /// Has no timer check, so it refills at once even during the shot delay; the next shot still
  /// waits for timer.
  /// </summary>
  public virtual void Reload()
  {
    this.GetComponent<UnityEngine.AudioSource>().PlayOneShot(this.reloadSound);
    // Reload sets Ammo to 8, while Start sets it to 4. bulletCount, which picks the slot and the
    // icon count, goes back to 4.
    this.Ammo = 8;
    this.bulletCount = 4;
  }
} // class RocketLauncher
