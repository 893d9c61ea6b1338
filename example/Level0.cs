// Level 0 as the host builds it: the scene objects with the game's scripts, and the prefabs
// (weapons, ranges, projectile, explosion) outside the scene. Art is blank placeholders: textures
// of a size with a name, and named sound clips.
using PathologicalGames;
using UnityEngine;

public static class Level0
{
    /// <summary>
    /// Creates a named object and tags it only when a tag is given, so other objects keep the
    /// default tag. The parent is set before the position, so `at` is relative to the parent when
    /// there is one and is a world position otherwise.
    /// </summary>
    static GameObject Obj(string name, string tag = null, GameObject parent = null, Vector3 at = default(Vector3))
    {
        GameObject o = new GameObject(name);
        if (tag != null) o.tag = tag;
        if (parent != null) o.transform.parent = parent.transform;
        o.transform.localPosition = at;
        return o;
    }

    /// <summary>
    /// Gives a blank texture of the given size. Its name is the only thing that tells one texture
    /// from another.
    /// </summary>
    static Texture2D Tex(string name, int width, int height) { return new Texture2D(width, height) { name = name }; }

    static AudioClip Clip(string name) { return new AudioClip { name = name }; }

    /// <summary>
    /// One skin object is shared by every GUI script built here.
    /// </summary>
    static readonly GUISkin skin = new GUISkin { name = "skin" };

    public static void Build()
    {
        // Tags are compared exactly by the tag lookups (FindGameObjectWithTag uses ==), so the
        // spelling and case of each tag here matter.
        GameObject manager = Obj("GameManager", "MANAGER");
        GameObject menuCam = Obj("MenuCam", null, null, new Vector3(0, 1.5f, -3));
        GameObject viewCam = Obj("ViewCam", "C_CAM");
        GameObject camDock = Obj("CamDock", "camdock", null, new Vector3(1, 2, -4));
        // Both the position and the rotation of the dock are set, because the CamLook test expects
        // the view camera to take on this whole pose.
        camDock.transform.rotation = Quaternion.Euler(10, -15, 0);
        GameObject spawnPoint = Obj("WeaponSpawnPoint", "AIM", null, new Vector3(0, 1, 0));
        GameObject levelDock = Obj("LevelDock");
        GameObject dome = Obj("DOME");
        GameObject quitMenu = Obj("QuitMenu");
        GameObject movie = Obj("MovieController");
        GameObject balken = Obj("Balken", null, null, new Vector3(0.5f, 0.5f, 0));
        // Whether this object exists and is active decides if the menus request ads; the flow
        // tests switch it off to check that no request is made.
        Obj("QualatraVideoAds").AddComponent<QualatraVideoAds>();
        GameObject menu = Obj("Menu");
        GameObject controls = Obj("Controls");
        // The three pads are children of Controls, so deactivating Controls also takes them out of
        // the hierarchy through activeInHierarchy.
        GameObject stick = Obj("Joystick", "VIEW_Control", controls);
        GameObject firePad = Obj("FirePad", "FIRE_Control", controls);
        GameObject reloadPad = Obj("ReloadPad", "RELOAD_Control", controls);

        stick.AddComponent<GUITexture>();
        GunJoystick viewStick = stick.AddComponent<GunJoystick>();
        stick.AddComponent<GUITexturePlacingJoystick>();
        stick.AddComponent<TimedJoyStickActive>();
        firePad.AddComponent<GUITexture>();
        firePad.AddComponent<Joystick>();
        firePad.AddComponent<GUITexturePlacingFire>();
        reloadPad.AddComponent<GUITexture>();
        reloadPad.AddComponent<Joystick>();
        GUITexturePlacingReload reload = reloadPad.AddComponent<GUITexturePlacingReload>();
        reload.offsetx = 300;
        reload.offsety = 450;

        GunManager gm = manager.AddComponent<GunManager>();
        // The same pool name, "Levels", is also given to the SpawnPool added on this object below.
        gm.poolname = "Levels";
        gm.LevelDOCK = levelDock.transform;
        gm.menucam = menuCam;
        gm.viewcam = viewCam;
        gm.Menu = menu;
        gm.DOME = dome;
        gm.Balken = balken;
        gm.Controls = controls;
        gm.Manager = manager;
        gm.MovieController = movie;
        gm.QuitMenu = quitMenu;
        // Each range comes in an HP and an LP variant. The flow tests show range two picking LP on
        // 1 core and HP on 4 cores.
        gm.LEVEL_HP_1 = Range("Range1_HP", 20);
        gm.LEVEL_LP_1 = Range("Range1_LP", 20);
        gm.LEVEL_HP_2 = Range("Range2_HP", 30);
        gm.LEVEL_LP_2 = Range("Range2_LP", 30);
        manager.AddComponent<SpawnPool>().poolName = "Levels";

        // Both cameras get the same customise setup, and both point menucam at MenuCam, not at
        // themselves.
        Customize(menuCam.AddComponent<Controls_Customize>(), menu, menuCam);
        menuCam.AddComponent<WeaponLookAt>();
        Customize(viewCam.AddComponent<Controls_Customize>(), menu, menuCam);
        viewCam.AddComponent<MOUSELOOk>();
        viewCam.AddComponent<camposition>();

        quitMenu.AddComponent<QuitOnEscape>();
        Movie_Start ms = movie.AddComponent<Movie_Start>();
        ms.LevelDOCK = levelDock.transform;
        ms.menucam = menuCam;
        ms.viewcam = viewCam;
        ms.Menu = menu;
        ms.DOME = dome;
        movie.AddComponent<IntroScreen>().Menu = menu;

        balken.AddComponent<GUITexture>();
        balken.AddComponent<Place_Panel>();
        balken.AddComponent<AspectRatioScaler>();

        // One projectile prefab is shared by every launcher and by the Compact's shoot script.
        Transform projectile = Projectile();
        Start_Sim sim = menu.AddComponent<Start_Sim>();
        // guiSkin and SKIN both get the same shared skin.
        sim.guiSkin = sim.SKIN = skin;
        sim.xfactor = 6;
        sim.yfactor = 12;
        sim.ydistancefact = 5;
        sim.yposition = 950;
        sim.WEAPONSPAWNPOINT = spawnPoint.transform;
        sim.Menu = menu.transform;
        // The kind argument picks the firing script in Weapon: "gun" for most weapons, "grenade"
        // for the FN2000, "rocket", "missile", and any other string, here "shoot" for the Compact,
        // falls to the plain shoot script. Field names and prefab names differ for several
        // weapons; for example, Uzzi holds MAC-10.
        sim.M4 = Weapon("M4", "gun", projectile, viewStick);
        sim.M16 = Weapon("M16", "gun", projectile, viewStick);
        sim.MP5 = Weapon("MP5", "gun", projectile, viewStick);
        sim.Uzzi = Weapon("MAC-10", "gun", projectile, viewStick);
        sim.AK47 = Weapon("AK-47", "gun", projectile, viewStick);
        sim.FN2000 = Weapon("FN2000", "grenade", projectile, viewStick);
        sim.Steyer = Weapon("SteyerAug", "gun", projectile, viewStick);
        sim.AShotgun = Weapon("FN-Tactica", "gun", projectile, viewStick);
        sim.MachinePistol1 = Weapon("P-90", "gun", projectile, viewStick);
        sim.MachinePistol2 = Weapon("TEC-9", "gun", projectile, viewStick);
        sim.PoliceShotgun = Weapon("Police Shotgun", "gun", projectile, viewStick);
        sim.RPG7 = Weapon("RPG-7", "rocket", projectile, viewStick);
        sim.MissileLauncher = Weapon("Missile Launcher", "missile", projectile, viewStick);
        sim.Compact = Weapon("Compact", "shoot", projectile, viewStick);
        menu.AddComponent<Select>().Menu = menu.transform;
    }

    static void Customize(Controls_Customize c, GameObject menu, GameObject menuCam)
    {
        // Every call makes new textures, so the two cameras share the skin but not the texture
        // objects.
        c.guiSkin = skin;
        c.Menu = menu;
        c.menucam = menuCam;
        c.icon1 = Tex("icon1", 128, 128);
        c.icon2 = Tex("icon2", 128, 128);
        c.icon3 = Tex("icon3", 128, 128);
        c.icon4 = Tex("icon4", 128, 128);
        // The animated button starts on icon1; the flow tests see it cycle from icon1 to icon4 and
        // back to icon1.
        c.buttonanimation = c.icon1;
        c.panel = Tex("panel", 1060, 300);
        c.xsize = 150;
        c.xdistance = 350;
        c.xoffset = 64;
        c.yoffset = 10;
    }

    /// <summary>A range: wood, metal and concrete targets down range at this distance.</summary>
    static Transform Range(string name, float distance)
    {
        // The root is tagged LEVEL. The targets sit at height 1 and the given distance: wood in
        // the centre, steel 6 to the left, and the wall 6 to the right. The tag CONCRET is kept as
        // spelled, because tag checks compare exactly.
        GameObject range = Obj(name, "LEVEL");
        Target(Obj("Wood", "WOOD", range, new Vector3(0, 1, distance)), 1, true);
        Target(Obj("Steel", "METAL", range, new Vector3(-6, 1, distance)), 1, true);
        Target(Obj("Wall", "CONCRET", range, new Vector3(6, 1, distance)), 1.5f, false);
        // The targets are built before Engine.Prefab is called, so the prefab holds all three.
        return Engine.Prefab(range).transform;
    }

    static void Target(GameObject target, float radius, bool moves)
    {
        // Only wood and steel get a Rigidbody, so only they can take on velocity from hits or
        // explosions. The wall has none, a wider radius of 1.5, and never moves.
        target.AddComponent<SphereCollider>().radius = radius;
        if (moves) target.AddComponent<Rigidbody>();
    }

    static Transform Projectile()
    {
        // The explosion is made into a prefab first, so that the grenade's Explosive can hold its
        // transform.
        GameObject explosion = Engine.Prefab(Obj("Explosion"));
        GameObject grenade = Obj("Grenade");
        // Under the stub physics, which has no gravity, a grenade starting at z = 0 toward a
        // target of radius 1 at distance 20 touches it when the two radii meet (1 + 0.1). That
        // happens at z = 18.9, about 18.9 / 40 = 0.47 s later.
        grenade.AddComponent<Rigidbody>().velocity = new Vector3(0, 0, 40);
        grenade.AddComponent<SphereCollider>().radius = 0.1f;
        grenade.AddComponent<AudioSource>();
        Explosive e = grenade.AddComponent<Explosive>();
        e.explosion_SFX = new AudioClip { name = "explosion", length = 2 };
        e.explosionPrefab = explosion.transform;
        return Engine.Prefab(grenade).transform;
    }

    /// <summary>A weapon: its shooting camera, and the launcher of its kind on BULLET SPAWN.</summary>
    static Transform Weapon(string name, string kind, Transform projectile, GunJoystick viewStick)
    {
        // Every kind of weapon gets the same body: a hidden shooting camera with its range menu
        // and crosshair, and a BULLET SPAWN child with a sound source, a light and four slots.
        GameObject weapon = Obj(name, "WEAPON");
        GameObject cam = Obj("ShootingCam", null, weapon);
        // The shooting camera starts inactive and is handed to Enable_Shootingcam; the flow tests
        // find ShootingCam active once a range opens.
        cam.SetActive(false);
        Controls_Shooting_Range range = cam.AddComponent<Controls_Shooting_Range>();
        range.guiSkin = skin;
        range.btnMenuTexture = Tex("menu", 128, 128);
        range.panel_L1 = Tex("panel_L1", 1060, 300);
        range.panel_L2 = Tex("panel_L2", 1060, 300);
        range.xsize = 150;
        range.xdistance = 350;
        cam.AddComponent<CrosshairDisplay>().AIMTexture = Tex("crosshair", 32, 32);
        weapon.AddComponent<Enable_Shootingcam>().cam = cam;

        // The spawn point sits 0.5 forward of the weapon along its local z.
        GameObject spawn = Obj("BULLET SPAWN", null, weapon, new Vector3(0, 0, 0.5f));
        spawn.AddComponent<AudioSource>();
        Light light = spawn.AddComponent<Light>();
        // The light starts off and is given to each launcher as its muzzle flash light.
        light.enabled = false;
        Texture2D bullets = Tex("bullets", 256, 61);
        Transform[] slots = new Transform[4];
        // The slots sit at x = -0.3, -0.1, 0.1 and 0.3, which is 0.2 apart and centred on the
        // spawn. Every weapon gets them, but only the rocket and missile kinds are handed the
        // slots.
        for (int i = 0; i < 4; i++) slots[i] = Obj("Slot" + (i + 1), null, spawn, new Vector3(-0.3f + 0.2f * i, 0, 0)).transform;
        if (kind == "gun")
        {
            zaltaNixGUN gun = spawn.AddComponent<zaltaNixGUN>();
            gun.BulletTexture = bullets;
            gun.ShootbuttonSKIN = skin;
            gun.muzzleFlashLight = light;
            gun.muzzleFlashParticles1 = Obj("Flash1", null, spawn).AddComponent<ParticleEmitter>();
            gun.muzzleFlashParticles2 = Obj("Flash2", null, spawn).AddComponent<ParticleEmitter>();
            gun.muzzleSmokeParticles = Obj("Smoke", null, spawn).AddComponent<ParticleEmitter>();
            gun.fireSound = Clip("fire");
            gun.reloadSound = Clip("reload");
            gun.emty_ammo = Clip("empty");
            gun.WOOD_HIT_SFX = Clip("wood hit");
            gun.CONCRET_HIT_SFX = Clip("concrete hit");
            gun.METAL_HIT_SFX = Clip("metal hit");
        }
        else if (kind == "grenade")
        {
            // The grenade kind fires the shared projectile prefab as its Bullet.
            zaltaNixGrenadeLauncher g = spawn.AddComponent<zaltaNixGrenadeLauncher>();
            g.Bullet = projectile;
            g.BulletTexture = bullets;
            g.ShootbuttonSKIN = skin;
            g.muzzleFlashLight = light;
            g.fireSound = Clip("grenade");
            g.reloadSound = Clip("reload");
            g.emty_ammo = Clip("empty");
        }
        else if (kind == "rocket")
        {
            RocketLauncher r = spawn.AddComponent<RocketLauncher>();
            r.Missile = projectile;
            r.MissileSlot1 = slots[0];
            r.MissileSlot2 = slots[1];
            r.MissileSlot3 = slots[2];
            r.MissileSlot4 = slots[3];
            r.BulletTexture = bullets;
            r.muzzleFlashLight = light;
            r.fireSound = Clip("rocket");
            r.reloadSound = Clip("reload");
            r.emty_ammo = Clip("empty");
        }
        else if (kind == "missile")
        {
            zaltaNixMissileLauncher m = spawn.AddComponent<zaltaNixMissileLauncher>();
            m.Missile = projectile;
            m.MissileSlot1 = slots[0];
            m.MissileSlot2 = slots[1];
            m.MissileSlot3 = slots[2];
            m.MissileSlot4 = slots[3];
            m.BulletTexture = bullets;
            m.ShootbuttonSKIN = skin;
            m.muzzleFlashLight = light;
            m.fireSound = Clip("missile");
            m.reloadSound = Clip("reload");
            m.emty_ammo = Clip("empty");
        }
        else
        {
            // Any kind not matched above gets the plain shoot script. This is the only branch that
            // also adds JoystickRot, tying the weapon's rotation to the view joystick.
            shoot s = spawn.AddComponent<shoot>();
            s.projectile = projectile;
            s.shootSpawn = spawn.transform;
            s.bulletTex = Tex("shells", 64, 53);
            weapon.AddComponent<JoystickRot>().rotateJoystick = viewStick;
        }
        return Engine.Prefab(weapon).transform;
    }
}
