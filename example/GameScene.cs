using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part that Unity's scene file plays: lays out every object and prefab that the
/// scripts look up or are handed, with its inspector values. Art is left out: an object is a name,
/// a tag, components and a position.
/// </summary>
public static class GameScene
{
    public const string Name = "Game";

    // What the screen shows: the title canvas, the shop panel and the HUD.
    public static GameObject[] ui;

    static GameObject bounceFx, landingFx, movingLandingFx;
    static GameObject[] bonusTiers;

    // Registers the scene, so that SceneManager.LoadScene builds it again, and loads it.
    public static void Load()
    {
        Host.scenes[Name] = Build;
        Host.Load(Name);
    }

    static void Build()
    {
        GameObject cam = Make("Main Camera", null, 0, 0, "MainCamera");
        cam.transform.position = new Vector3(0, 0, -10);
        cam.AddComponent<Camera>();
        cam.AddComponent<mirovia_cameraController>();
        cam.AddComponent<Tapping>();

        AudioManager sfx = Make("AudioManager").AddComponent<AudioManager>();
        sfx.hitWall = Sound("hitWall", sfx);
        sfx.hitBowl = Sound("hitBowl", sfx);
        sfx.hitRamen = Sound("hitRamen", sfx);
        sfx.hitPickup = Sound("hitPickup", sfx);
        sfx.swipe = Sound("swipe", sfx);
        sfx.gameOver = Sound("gameOver", sfx);
        sfx.pressButton = Sound("pressButton", sfx);
        sfx.bgm = Sound("bgm", sfx);
        sfx.pause = Sound("pause", sfx);
        sfx.score = Sound("score", sfx);
        sfx.upgrade = Sound("upgrade", sfx);

        GameObject sky = Make("Background");
        sky.AddComponent<MeshRenderer>();
        sky.AddComponent<BackgroundController>().cam = cam;

        // Prefabs
        bounceFx = Host.Prefab(Make("BounceFX"));
        landingFx = Host.Prefab(Make("LandingFX"));
        movingLandingFx = Host.Prefab(Make("MovingLandingFX"));
        bonusTiers = new GameObject[7];
        for (int i = 0; i < 7; i++)
        {
            bonusTiers[i] = Host.Prefab(Make("BonusTier" + (i + 1)));
        }
        GameObject[] drops = { Drop("Drop", 0), Drop("TofuDrop", 1), Drop("RiceDrop", 2) };
        GameObject whiteCup = Host.Prefab(Cup("WhiteCup", 1, 0, false, null, 0, 0));
        GameObject pickUp = Make("Pickup", null, 0, 0, "Pickup");
        pickUp.AddComponent<BoxCollider2D>().isTrigger = true;

        // The game behind the title screen: nothing of it runs until a run starts.
        TitleScreen screen = Make("Game").AddComponent<TitleScreen>();
        screen.level = Make("Level", screen.gameObject);
        screen.hud = Make("HUD", screen.gameObject);
        screen.startSetup = Make("StartSetup", screen.gameObject);
        screen.meta = Make("Meta", screen.gameObject);

        // Level: everything the game manager, the walls and the first bowl look for on waking.
        GameObject level = screen.level;
        GameObject hook = Make("Hook", level, 0, -3);
        hook.AddComponent<Rigidbody2D>().isKinematic = true;
        hook.AddComponent<mirovia_hookController>();
        GameObject floor = Make("Floor", level, 0, -8, "Table");
        floor.AddComponent<BoxCollider2D>().isTrigger = true;
        floor.AddComponent<mirovia_floor>();
        // The two side walls are one object with a collider at each side, so that a bounce on
        // either counts into the same bonus.
        GameObject walls = Make("Walls", level, 0, -3);
        walls.AddComponent<BoxCollider2D>();
        walls.AddComponent<BoxCollider2D>();
        walls.AddComponent<mirovia_HD_wall>().myFx = bounceFx;
        Marker("CupMoveRefLeft", "CupMoveRef", level, -2.5f).AddComponent<mirovia_cupMoveRef>();
        Marker("CupMoveRefRight", "CupMoveRef", level, 2.5f).AddComponent<mirovia_cupMoveRef>();
        Marker("CupVerMoveRef", "CupVerMoveRef", level, 0).AddComponent<mirovia_CupVerMoveRef>();

        mirovia_cupSpawner spawner = Make("CupSpawner", level).AddComponent<mirovia_cupSpawner>();
        spawner.cup = whiteCup;
        spawner.cup2 = Host.Prefab(Cup("BlackCup", 2, 2, false, null, 0, 0));
        spawner.cup3 = Host.Prefab(Cup("BlueCup", 3, 2, true, null, 0, 0));
        spawner.cup4 = Host.Prefab(Cup("RedCup", 4, 0, false, null, 0, 0));
        spawner.myPickUp = Host.Prefab(pickUp);
        spawner.center = new Vector3(0, 2, 0);
        spawner.size = new Vector3(4, 2, 0);
        // Unlocks after GameProgress's table: pickup, black, tapping, blue, red.
        spawner.lvlToUnlockPickUp = new int[] { 1 };
        spawner.lvlToUnlockBowls = new int[] { 2, 4, 5 };

        Cup("WhiteCup", 1, 0, false, level, 0, 0);
        Make("FollowHookRef", level).AddComponent<FollowHookRef>();
        Make("FollowCamera", level).AddComponent<FollowCamera>();

        mirovia_HD_GameManager stats = Make("GameManager", level).AddComponent<mirovia_HD_GameManager>();
        stats.playerPrefabs = drops;

        // HUD
        GameObject hud = screen.hud;
        stats.scoreTxt = Label("Score", hud);
        stats.highScore = Label("HighScore", hud);
        stats.bowls = Label("Bowls", hud);
        stats.highBowls = Label("HighBowls", hud);
        stats.totalBowls = Label("TotalBowls", hud);
        stats.totalPoints = Label("TotalPoints", hud);
        stats.totalXpToSpend = Label("TotalXpToSpend", hud);
        stats.fbTxt = Label("Feedback", hud);
        stats.fbTxtShadow = Label("FeedbackShadow", hud);
        stats.xpText = Label("Xp", hud);
        stats.live1 = Make("Life1", hud);
        stats.live2 = Make("Life2", hud);
        stats.live3 = Make("Life3", hud);
        stats.live1Tofu = Make("TofuLife1", hud);
        stats.live2Tofu = Make("TofuLife2", hud);
        stats.live3Tofu = Make("TofuLife3", hud);
        stats.live1Rice = Make("RiceLife1", hud);
        stats.live2Rice = Make("RiceLife2", hud);
        stats.live3Rice = Make("RiceLife3", hud);
        stats.trace = Make("Trace", hud);
        stats.pauseMenuUI = Make("PauseMenu", hud);
        stats.pauseMenuUI.SetActive(false);
        stats.scoreBoard = Make("ScoreBoard", hud);
        stats.scoreBoard.SetActive(false);
        stats.bowlsSb = Label("ScoreBoardBowls", stats.scoreBoard);
        stats.scoreSb = Label("ScoreBoardScore", stats.scoreBoard);
        stats.hscoreSb = Label("ScoreBoardHighScore", stats.scoreBoard);
        stats.xpSbText = Label("ScoreBoardXp", stats.scoreBoard);

        // Shop: its logic, and the panel, shown at load so that ButtonManager finds it.
        ShopManager shop = Make("Shop").AddComponent<ShopManager>();
        GameObject shopUI = Make("ShopUI", shop.gameObject);
        shopUI.AddComponent<ShopUIID>();
        stats.shopUI = shopUI;

        // Start positions for the restarts
        GameObject hookStart = Make("HookStartPos", screen.startSetup, 0, -3);
        GameObject bowlStart = Make("BowlStartPos", screen.startSetup, 0, 0);
        GameObject camStart = Make("CamStartPos", screen.startSetup);
        camStart.transform.position = cam.transform.position;

        // Meta: what wakes once the game manager and the shop are active.
        shop.progress = Make("GameProgress", screen.meta).AddComponent<GameProgress>();
        ButtonManagerGame game = Make("ButtonManagerGame", screen.meta).AddComponent<ButtonManagerGame>();
        game.pauseMenuUI = stats.pauseMenuUI;
        game.cupSpawner = spawner;
        game.shopUI = shopUI;
        game.whiteBowl = whiteCup;
        game.hook = hook;
        game.hookStartPos = hookStart;
        game.bowlStartPos = bowlStart;
        game.camStartPos = camStart;
        game.myCam = cam;

        foreach (GameObject part in new[] { screen.level, screen.hud, screen.startSetup, screen.meta })
        {
            part.SetActive(false);
        }

        // Title canvas
        ButtonManager buttons = Make("MainScreenCanvas").AddComponent<ButtonManager>();
        buttons.mainScreenCanvas = buttons.gameObject;
        buttons.title = Make("Title", buttons.gameObject);
        buttons.credits = Make("Credits", buttons.gameObject);
        buttons.credits.SetActive(false);
        buttons.controls = Make("Controls", buttons.gameObject);
        buttons.controls.SetActive(false);
        buttons.controls1 = Make("Controls1", buttons.controls);
        buttons.controls2 = Make("Controls2", buttons.controls);

        ui = new[] { buttons.gameObject, shopUI, hud };
    }

    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.SetParent(parent == null ? null : parent.transform);
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    static GameObject Sound(string name, AudioManager sfx)
    {
        GameObject go = Make(name, sfx.gameObject);
        go.AddComponent<AudioSource>();
        return go;
    }

    static Text Label(string name, GameObject parent)
    {
        return Make(name, parent).AddComponent<Text>();
    }

    static GameObject Marker(string name, string tag, GameObject parent, float x)
    {
        GameObject go = Make(name, parent, x, 0, tag);
        go.AddComponent<BoxCollider2D>().isTrigger = true;
        return go;
    }

    // A character's drop, tagged "Honey", with its bounce markers and side effects.
    static GameObject Drop(string name, int character)
    {
        GameObject drop = Make(name, null, 0, 0, "Honey");
        drop.AddComponent<Rigidbody2D>();
        drop.AddComponent<SpringJoint2D>();
        drop.AddComponent<TrailRenderer>();
        drop.AddComponent<SpriteRenderer>();
        drop.AddComponent<CircleCollider2D>().radius = 0.25f;
        if (character == 1)
        {
            drop.AddComponent<BoxCollider2D>();
        }
        if (character == 2)
        {
            drop.AddComponent<PolygonCollider2D>();
        }
        drop.AddComponent<Animator>();
        mirovia_dropcontroller controller = drop.AddComponent<mirovia_dropcontroller>();
        controller.bounce1 = Make("Bounce1", drop);
        controller.bounce2 = Make("Bounce2", drop);
        controller.bounce3 = Make("Bounce3", drop);
        controller.leftFX = Make("LeftFX", drop);
        controller.rightFX = Make("RightFX", drop);
        return Host.Prefab(drop);
    }

    // A cup, tagged "Bowl": its points, its movement (a speed of 0 stands still), and a landing
    // zone with the soup, the smoke and the point the hook moves to.
    static GameObject Cup(string name, int points, float speed, bool vertical, GameObject parent, float x, float y)
    {
        GameObject cup = Make(name, parent, x, y, "Bowl");
        cup.AddComponent<PolygonCollider2D>();
        cup.AddComponent<Animator>();
        cup.AddComponent<mirovia_HD_cup>().pointToAdd = points;
        CupMovement movement = cup.AddComponent<CupMovement>();
        movement.moveSpd = speed;
        movement.isVertical = vertical;

        GameObject soup = Make("Soup", cup, x, y + 0.1f, "Soup");
        soup.AddComponent<BoxCollider2D>();
        GameObject smoke = Make("Smoke", cup, x, y + 0.4f);
        smoke.AddComponent<Animator>();
        smoke.AddComponent<SmokeController>();
        GameObject hookRef = Make("HookRef", cup, x, y + 0.5f);
        hookRef.AddComponent<HookRef>();

        GameObject zone = Make("Tea", cup, x, y + 0.3f);
        zone.AddComponent<BoxCollider2D>().isTrigger = true;
        mirovia_tea tea = zone.AddComponent<mirovia_tea>();
        tea.myCup = cup;
        tea.hookRef = hookRef;
        tea.mySmoke = smoke;
        tea.landingFX = landingFx;
        tea.landingFX1 = movingLandingFx;
        tea.bonusTier1 = bonusTiers[0];
        tea.bonusTier2 = bonusTiers[1];
        tea.bonusTier3 = bonusTiers[2];
        tea.bonusTier4 = bonusTiers[3];
        tea.bonusTier5 = bonusTiers[4];
        tea.bonusTier6 = bonusTiers[5];
        tea.bonusTier7 = bonusTiers[6];
        return cup;
    }
}
