// The scene layouts, in code, as the scene files would hold them: the objects each script finds
// by name or tag, and the inspector fields each script reads. GUI elements are placed in pixels
// of the 800x1280 screen, origin bottom left, so that no two buttons of one screen overlap.
using UnityEngine;

public static class Scenes
{
    public static void Register()
    {
        // Each of the 13 missions gets a scene named Level1 to Level13, and Level builds every one
        // of them from its number.
        for (int n = 1; n <= 13; n++)
        {
            // A copy is made inside the loop body because a C# for loop shares one variable across
            // all passes. Without it, every lambda would read n after the loop ends, which is 14.
            int level = n;
            Engine.Scenes["Level" + n] = () => Level(level);
        }
        Engine.Scenes["Store"] = Store;
        Engine.Scenes["Settings"] = Settings;
        // The Loading scene holds only the Loading script, which in its Start loads the scene
        // named in its static leveltoLoad.
        Engine.Scenes["Loading"] = () => new GameObject("Loading").AddComponent<Loading>();
        // These three scenes load with no objects at all.
        foreach (string empty in new[] { "Menu", "Missions", "Upgrade" })
            Engine.Scenes[empty] = () => { };
    }

    static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, string tag = "Untagged")
    {
        var g = new GameObject(name) { tag = tag };
        if (parent) g.transform.parent = parent.transform;
        // The position is set after the parent, so it is local to the parent. For GUI objects it
        // is the screen fraction the caller computed.
        g.transform.localPosition = new Vector3(x, y, z);
        return g;
    }

    /// <summary>A GUITexture whose lower left corner is at the pixel; a size of 0 is left to the
    /// script that sizes it.</summary>
    static GUITexture Gui(string name, float x, float y, float width = 0, float height = 0, bool enabled = true, GameObject parent = null)
    {
        // The pixel is divided by the screen size because GetScreenRect multiplies the object's
        // position back by it and adds the inset. For example, Gui("Shoot", 620, 40, 150, 150)
        // gives the rectangle from 620,40 to 770,190. With a parent the position is local, so the
        // pixels hold only while the parent sits at the origin.
        GUITexture t = Obj(name, x / Screen.width, y / Screen.height, 0, parent).AddComponent<GUITexture>();
        t.pixelInset = new Rect(0, 0, width, height);
        t.enabled = enabled;
        return t;
    }

    static GUIText Text(string name, float x, float y) =>
        Obj(name, x / Screen.width, y / Screen.height).AddComponent<GUIText>();

    static GameObject Camera(string name, float x, float y, float z)
    {
        // The tag lets Camera.main, which takes the first enabled camera on an active object
        // tagged MainCamera, return this camera. In a mission the player is the only such camera.
        GameObject g = Obj(name, x, y, z, null, "MainCamera");
        g.AddComponent<Camera>();
        return g;
    }

    /// <summary>A hit zone: a sphere of the character at that height.</summary>
    static T Zone<T>(GameObject character, string name, float y, float radius) where T : AS_BulletHiter, new()
    {
        // The zone is parented to the character, so y is a height above the character's feet.
        GameObject g = Obj(name, 0, y, 0, character);
        g.AddComponent<SphereCollider>().radius = radius;
        T zone = g.AddComponent<T>();
        // The as cast gives null when the resource is missing or is not a clip. AddAudio checks
        // HitSound first, so such a zone hits without sound.
        zone.HitSound = Resources.Load("BloodSound") as AudioClip;
        return zone;
    }

    /// <summary>A character with its Enemy, Status, Animator and AnimController, a mesh, the
    /// blood that spreads under it and a dead body of the same parts. The zones are added by the
    /// caller.</summary>
    static Enemy Character(string name, float x, float y, float z, string tag, GameObject target = null, bool animated = true)
    {
        GameObject c = Obj(name, x, y, z, null, tag);
        Enemy enemy = c.AddComponent<Enemy>();
        enemy.Myself = c.transform;
        enemy.Target = target;
        // The car passes false here, so it has no Animator and no AnimController.
        if (animated) { c.AddComponent<Animator>(); c.AddComponent<AnimController>(); }
        Status status = c.AddComponent<Status>();
        status.Myself = c;
        Obj("Mesh", 0, 0, 0, c).AddComponent<SkinnedMeshRenderer>();
        // The blood spread sits just above the ground, kept inactive with its renderer off.
        status.BloodSpread = Obj("BloodSpread", 0, 0.05f, 0, c);
        status.BloodSpread.AddComponent<MeshRenderer>().enabled = false;
        status.BloodSpread.SetActive(false);
        // The dead body is a prefab named after the character plus Dead, for example TargetDead.
        // It gets a ragdoll script, its own mesh and Head and Body children.
        GameObject dead = Engine.Prefab(name + "Dead");
        dead.AddComponent<AS_RagdollReplace>();
        Obj("Mesh", 0, 0, 0, dead).AddComponent<SkinnedMeshRenderer>();
        Obj("Head", 0, 0.3f, 0.2f, dead);
        Obj("Body", 0, 0.2f, 0, dead);
        status.deadbody = new[] { dead };
        return enemy;
    }

    /// <summary>A target: a head zone, a body zone and plain legs.</summary>
    static Enemy Target(string name, float x, float y, float z, GameObject runTo)
    {
        Enemy e = Character(name, x, y, z, "Enemy", runTo);
        // The spheres stack: the head covers heights 1.5 to 1.9, the body 0.75 to 1.55 and the
        // legs 0.15 to 0.75. With the player's eye at 1.7 and its starting rotation, a level shot
        // at a target 30 ahead misses the body, which reaches only 1.55, and meets the head at a
        // distance of 29.8.
        Zone<Hit_Head>(e.gameObject, "Head", 1.7f, 0.2f);
        Zone<Hit_Body>(e.gameObject, "Body", 1.15f, 0.4f);
        Zone<Hit_Normal>(e.gameObject, "Legs", 0.45f, 0.3f);
        return e;
    }

    static Enemy Civilian(string name, float x, float z, GameObject walkTo)
    {
        Enemy e = Character(name, x, 0, z, "CityZen", walkTo);
        // A single wide sphere, covering heights 0.6 to 1.8, means any hit on a civilian lands in
        // Hit_Body.
        Zone<Hit_Body>(e.gameObject, "Body", 1.2f, 0.6f);
        return e;
    }

    /// <summary>A mission: straight ahead of the player a target, and at 10 degrees right a
    /// civilian; then what the level's briefing describes.</summary>
    static void Level(int n)
    {
        // GunHanddle finds this object by the name GameManager, so the name must stay. It also
        // carries the AlertManager whose lists are filled below.
        GameObject gm = Obj("GameManager");
        GameManager manager = gm.AddComponent<GameManager>();
        AlertManager alerts = gm.AddComponent<AlertManager>();

        // The player is the camera at eye height 1.7 at the origin, and the action camera starts
        // at the same point.
        GameObject player = Camera("Player", 0, 1.7f, 0);
        player.AddComponent<AudioSource>();
        player.AddComponent<SmoothMouseLook>();
        GunHanddle gun = player.AddComponent<GunHanddle>();
        Obj("Rifle", 0.2f, -0.2f, 0.5f, player).AddComponent<MeshRenderer>();
        manager.Player = player;

        GameObject actionCam = Obj("AS_ActionCamera", 0, 1.7f, 0);
        actionCam.AddComponent<AS_ActionCamera>();
        // The preset cycles with n: levels 1, 4, 7, 10 and 13 use AP_FastHit; 2, 5, 8 and 11 use
        // AP_HitSlowPreset; 3, 6, 9 and 12 use AP_SlowHitPreset. The cast gives the conditional's
        // branches a common type.
        gun.ActionPreset = n % 3 == 1 ? actionCam.AddComponent<AP_FastHit>()
            : n % 3 == 2 ? (AS_ActionPreset)actionCam.AddComponent<AP_HitSlowPreset>() : actionCam.AddComponent<AP_SlowHitPreset>();
        // The gun clones this prefab for each shot and sets the clone's preset. AS_Bullet
        // therefore goes on the prefab, so every clone carries it.
        gun.Bullet = Engine.Prefab("Bullet");
        gun.Bullet.AddComponent<AS_Bullet>();

        // Briefing, HUD and result screens.
        Gui("TaskBG", 0, 0);
        Text("TaskTitle", 400, 1100);
        Text("TaskText", 400, 1000);
        Gui("TargetPic", 226, 560, 0, 0, false);
        Gui("DummyTarget", 210, 700, 0, 0, false);
        Gui("StartGame", 352, 40);
        // HelpFrame exists only in the first level.
        if (n == 1) Gui("HelpFrame", 0, 0, 0, 0, false);
        // Shoot is the button GunHanddle finds by name and tests taps against: 150 pixels square
        // at the lower right.
        Gui("Shoot", 620, 40, 150, 150);
        Gui("PauseBtn", 740, 1220);
        Gui("ZoomBG", 20, 400, 60, 400);
        Gui("VSlider", 20, 400, 60, 60);
        Gui("PauseScreen", 100, 400, 600, 480);
        Gui("LevelComplete", 0, 0);
        Gui("LevelFailed", 0, 0);
        Gui("LF-Pic", 192, 800, 0, 0, false);
        Gui("MC-Next", 241, 400);
        Gui("MF-Retry", 241, 400);
        Gui("mGamesFinal", 40, 200);
        Gui("HomeFinal", 341, 200);
        Gui("UpgradeFinal", 536, 200);
        Text("MFMsg", 400, 700);
        Text("RewardMoney", 400, 760);
        Text("RewardBonus", 400, 720);
        Text("TotalBonus", 400, 680);
        // The energy popup's three parts are children of one object at the origin. Their pixels
        // therefore hold, and deactivating the parent hides all three.
        manager.EnergyPopUp = Obj("EnergyPopUp");
        manager.EnergyPopBG = Gui("EnergyPopBG", 110, 600, 0, 0, true, manager.EnergyPopUp);
        manager.XEnergyPop = Gui("XEnergyPop", 614, 884, 0, 0, true, manager.EnergyPopUp);
        manager.Refill = Gui("Refill", 330, 640, 0, 0, true, manager.EnergyPopUp);
        manager.EnergyPopUp.SetActive(false);
        manager.upfail = Gui("upfail", 100, 500, 600, 300).gameObject;
        manager.upfail.SetActive(false);
        DaldaLorAdsManager ads = Obj("DaldaLorAdsManager").AddComponent<DaldaLorAdsManager>();
        // Giving the ads manager this button gives HideGplus something to turn off.
        ads.Gplus = Gui("Gplus", 20, 1164, 96, 96).gameObject;

        // The target stands 30 ahead on the line of sight. The civilian stands at x 5.3 at the
        // same depth, about 10 degrees right, since 5.3 / 30 is close to tan 10°. Each gets its
        // own object as Enemy.Target.
        Enemy target = Target("Target", 0, 0, 30, Obj("Escape", 0, 0, 50));
        Enemy civilian = Civilian("Civilian", 5.3f, 30, Obj("Shelter", 15, 0, 30));
        // Later levels change which character sits in which AlertManager list.
        alerts.AlertChars = new[] { civilian.gameObject };
        alerts.RunChars = new[] { target.gameObject };
        manager.LevelTarget = 1;

        if (n == 2)
        {
            GameObject gate = Obj("Gate", 0, 0, 45);
            // Two extra targets stand 40 to either side, both given the gate between them as their
            // Enemy.Target. The first target moves from RunChars to AlertNRunChars.
            Target("Zombie1", -40, 0, 45, gate).CanMove = true;
            Target("Zombie2", 40, 0, 45, gate).CanMove = true;
            alerts.RunChars = new GameObject[0];
            alerts.AlertNRunChars = new[] { target.gameObject };
            manager.LevelTarget = 3;
        }
        if (n == 3)
        {
            // The bomber stands at 25 ahead, about 10 degrees left. It has a head zone and a bomb
            // zone but no legs, and no Enemy.Target.
            Enemy bomber = Character("Bomber", -4.4f, 0, 25, "Enemy");
            Zone<Hit_Head>(bomber.gameObject, "Head", 1.7f, 0.2f);
            Hit_Bomb bomb = Zone<Hit_Bomb>(bomber.gameObject, "Bomb", 1.15f, 0.4f);
            // The explosion waits, inactive, at the bomber's position. Its ParticleSetting names
            // the Smoke prefab, which carries the random rotation and timed destroy scripts.
            bomb.Explosion = Obj("Explosion", -4.4f, 1, 25);
            bomb.Explosion.AddComponent<MeshRenderer>();
            bomb.Explosion.AddComponent<Light>().intensity = 2;
            bomb.Explosion.AddComponent<MGE_randomRotation>();
            bomb.Explosion.AddComponent<MGE_materialAlphaFader>().myColor = new Color(1, 0.5f, 0);
            ParticleSetting blast = bomb.Explosion.AddComponent<ParticleSetting>();
            blast.SpawnEnd = Engine.Prefab("Smoke");
            blast.SpawnEnd.AddComponent<SM_randomRotation>();
            blast.SpawnEnd.AddComponent<SM_destroyThisTimed>();
            bomb.Explosion.SetActive(false);
            alerts.KillChars = new[] { civilian.gameObject };
            manager.LevelTarget = 2;
        }
        if (n == 6)
        {
            Enemy planter = Target("Planter", 8, 0, 35, null);
            planter.CanMove = true;
            planter.gameObject.AddComponent<NavMeshAgent>();
            BombPlanter plan = planter.gameObject.AddComponent<BombPlanter>();
            // The bomb spot lies 13 units nearer the player than the planter. It carries the
            // BombSpot tag so it can be found by tag.
            plan.BombSpot = Obj("BombSpot", 8, 0, 22, null, "BombSpot");
            plan.RunAwayTarget = Obj("RunAway", 30, 0, 45);
            manager.LevelTarget = 2;
        }
        if (n == 7)
        {
            GameObject stop = Obj("CarStop", -40, 0, 60);
            // The car is an unanimated character tagged CarEnemy, starting 15 right of the line of
            // sight. Its stop lies on the same line, z 60, at x -40. The driver is its only zone.
            Enemy car = Character("Car", 15, 0, 60, "CarEnemy", stop, false);
            car.CanMove = true;
            car.Speed = 2;
            car.gameObject.AddComponent<Rigidbody>().isKinematic = true;
            car.gameObject.AddComponent<NavMeshAgent>();
            car.gameObject.AddComponent<CarEgent>().Target = stop;
            Zone<Hit_Head>(car.gameObject, "Driver", 1.2f, 0.5f);
            GameObject traffic = Obj("Traffic", 40, 0, 80);
            traffic.AddComponent<carmove>().xspeed = -5;
            traffic.AddComponent<MGE_destroyThisTimed>().destroyTime = 20;
            manager.LevelTarget = 2;
        }
        if (n == 8)
        {
            // The sniper stands 8 up and 10 left, 50 ahead. SniperAutoAlert gets it by reference,
            // not through an AlertManager list.
            Enemy sniper = Target("Sniper", -10, 8, 50, null);
            Obj("SniperAlert").AddComponent<SniperAutoAlert>().Sniper = sniper.gameObject;
            manager.LevelTarget = 2;
        }
        if (n == 9 || n == 10)
        {
            // Three walkers stand side by side at x -10, 0 and 10, 55 ahead, with no Enemy.Target
            // of their own. The crowd manager gets them along with three points.
            CroudManager crowd = Obj("Crowd").AddComponent<CroudManager>();
            crowd.AllTargets = new[] { Obj("Point1", -20, 0, 40), Obj("Point2", 20, 0, 40), Obj("Point3", 0, 0, 70) };
            crowd.AllPeople = new Enemy[3];
            for (int i = 0; i < 3; i++)
            {
                crowd.AllPeople[i] = Civilian("Walker" + (i + 1), -10 + 10 * i, 55, null);
                crowd.AllPeople[i].CanMove = true;
                crowd.AllPeople[i].gameObject.AddComponent<NavMeshAgent>();
            }
        }
        if (n >= 11)
        {
            CharRandomizer pick = Obj("CharRandomizer").AddComponent<CharRandomizer>();
            // A second target at x -5.3 mirrors the civilian, 10 degrees left. The face textures
            // are listed in the same order as AllEnemies, and both targets go into RunChars.
            pick.AllEnemies = new[] { target.gameObject, Target("Target2", -5.3f, 0, 30, Obj("Escape2", -5.3f, 0, 50)).gameObject };
            pick.EenemyPic = new[] { new Texture { name = "TargetFace" }, new Texture { name = "Target2Face" } };
            alerts.RunChars = pick.AllEnemies;
        }
    }

    static void Store()
    {
        // The store and settings scenes each need a camera tagged MainCamera of their own.
        Camera("Main Camera", 0, 1, -10);
        StorePage page = Obj("StorePage").AddComponent<StorePage>();
        page.Packages = Gui("Packages", 0, 0);
        page.Back = Gui("Back", 20, 1196);
        // The buy buttons sit in two rows of three, at y 900 and 780 and x 40, 327 and 615.
        page.BuyNoAdds = Gui("BuyNoAdds", 40, 900);
        page.Buypack1 = Gui("Buypack1", 327, 900);
        page.Buypack2 = Gui("Buypack2", 615, 900);
        page.BuyPack3 = Gui("BuyPack3", 40, 780);
        page.Buypack4 = Gui("Buypack4", 327, 780);
        page.Buypack5 = Gui("Buypack5", 615, 780);
        page.VideoAdd = Gui("VideoAdd", 40, 400);
        page.GameDownload = Gui("GameDownload", 412, 400);
        page.comeback = Gui("comeback", 125, 250);
        // The video button also carries the demo script, which is given the button and the
        // comeback element.
        AppodealDemo video = page.VideoAdd.gameObject.AddComponent<AppodealDemo>();
        video.t1 = page.VideoAdd;
        video.comeback = page.comeback.gameObject;
        Obj("DaldaLorInApps").AddComponent<DaldaLorInApps>().allSkus = new[]
            { "remove_ads", "money_10000", "money_20000", "money_40000", "money_60000", "money_80000", "all_guns", "all_levels" };
        // This ads manager has no Gplus; HideGplus checks for that and then does nothing.
        Obj("DaldaLorAdsManager").AddComponent<DaldaLorAdsManager>();
    }

    static void Settings()
    {
        Camera("Main Camera", 0, 1, -10);
        Settings settings = Obj("Settings").AddComponent<Settings>();
        settings.BG = Gui("BG", 0, 0);
        settings.Home = Gui("Home", 152, 600);
        settings.Sound = Gui("Sound", 352, 600);
        settings.Mgames = Gui("Mgames", 552, 600);
        settings.Back = Gui("Back", 20, 1196);
        // The two textures differ only by name. show prints the name of the texture a GUITexture
        // holds, so it tells the sound button's two states apart.
        SoundOnOff sound = settings.Sound.gameObject.AddComponent<SoundOnOff>();
        sound.onTexture = new Texture { name = "SoundOn" };
        sound.OffTexture = new Texture { name = "SoundOff" };
    }
}
