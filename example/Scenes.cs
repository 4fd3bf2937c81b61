using UnityEngine;

/// <summary>
/// The game's scenes, made in code as the engine would load them from its scene files: the objects
/// with the scripts of src/ attached and their fields set (see shared/scenes.md). Art is a blank
/// placeholder: an object only has the size of its mesh. Every button's GameObject is named after
/// its class, the level buttons L0, L1, L2.
/// </summary>
public static class Scenes
{
    /// <summary>Half height of the GUI camera's view in world units (800 x 480: 150 pixels a unit).</summary>
    public const float CameraSize = 1.6f;

    public static void Register()
    {
        Engine.RegisterScene("Menu2", Menu2);
        Engine.RegisterScene("L0", Level);
        Engine.RegisterScene("L1", Level);
        Engine.RegisterScene("L2", Level);
    }

    #region Helpers

    /// <summary>
    /// An object at local (x, y, z) under parent, with a mesh of w x h x d when any is given, and the
    /// parts named by letters: r Renderer, c Collider, s tk2dSprite, t tk2dTextMesh.
    /// </summary>
    public static GameObject Obj(string name, GameObject parent, float x, float y, float z,
                                 float w = 0, float h = 0, float d = 0, string parts = "")
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, z);
        if (w > 0 || h > 0 || d > 0)
            go.AddComponent<MeshFilter>().mesh.bounds = new Bounds(Vector3.zero, new Vector3(w, h, d));
        if (parts.IndexOf('r') >= 0) go.AddComponent<Renderer>();
        if (parts.IndexOf('c') >= 0) go.AddComponent<Collider>();
        if (parts.IndexOf('s') >= 0) go.AddComponent<tk2dSprite>();
        if (parts.IndexOf('t') >= 0) go.AddComponent<tk2dTextMesh>();
        return go;
    }

    static tk2dSprite Sprite(string name, GameObject parent, float x, float y, float z, float w, float h)
    {
        return Obj(name, parent, x, y, z, w, h, 0, "rs").GetComponent<tk2dSprite>();
    }

    /// <summary>A star sprite that the scripts animate through its Zalvatix.</summary>
    static tk2dSprite StarSprite(string name, GameObject parent, float x, float y, float z, float size)
    {
        tk2dSprite sprite = Sprite(name, parent, x, y, z, size, size);
        sprite.gameObject.AddComponent<Zalvatix>();
        return sprite;
    }

    static tk2dTextMesh Text(string name, GameObject parent, float x, float y, float z, float w, float h)
    {
        return Obj(name, parent, x, y, z, w, h, 0, "rt").GetComponent<tk2dTextMesh>();
    }

    /// <summary>A button of 0.3 x 0.3 (unless given), named after its class unless named.</summary>
    static T Button<T>(GameObject parent, float x, float y, float z = -0.01f, string parts = "r",
                       float w = 0.3f, float h = 0.3f, string name = null) where T : GuiButton, new()
    {
        return Obj(name ?? typeof(T).Name, parent, x, y, z, w, h, 0, parts).AddComponent<T>();
    }

    /// <summary>The GUI camera and the music, in every scene.</summary>
    static void Common()
    {
        Camera camera = Obj("GuiCamera", null, 0, 0, -10).AddComponent<Camera>();
        camera.orthographic = true;
        camera.orthographicSize = CameraSize;

        GameObject music = Obj("Music", null, 0, 0, -10);
        AudioSource source = music.AddComponent<AudioSource>();
        source.clip = new AudioClip();
        source.loop = true;
        music.AddComponent<Music>();
    }

    static float PixelsPerUnit { get { return Cameras.GuiCameraPixelPerUnit(); } }
    static float HalfWidth { get { return Cameras.cameraBoundsInUnits(Cameras.GetGUICamera(), 0).x; } }

    /// <summary>The dimmed full-screen overlay behind menus.</summary>
    static GuiBackground GuiBackgroundPrefab(float z)
    {
        GameObject go = Obj("GuiBackground", null, 0, 0, z, 2 * HalfWidth, 2 * CameraSize, 0, "rs");
        GuiBackground background = go.AddComponent<GuiBackground>();
        Engine.MakePrefab(go);
        return background;
    }

    #endregion

    /// <summary>
    /// Level select: L0, L1, L2 in a row across the middle (screen y 270), ButtonBuy in the top-left
    /// corner, ButtonExit in the top-right one; the cart flies in to the centre, its buttons at
    /// screen y 180.
    /// </summary>
    public static void Menu2()
    {
        Common();
        Obj("Menu2", null, 0, 0, 0).AddComponent<global::Menu2>();

        for (int i = 0; i < 3; i++)
        {
            string name = "L" + i;
            Level level = Button<Level>(null, -0.8f + 0.8f * i, 0.2f, -9, "rs", name: name);
            GameObject go = level.gameObject;
            level.meshNumber = Text(name + "Number", go, 0, 0.05f, -0.01f, 0.15f, 0.1f);
            level.meshScore = Text(name + "Score", go, 0, -0.08f, -0.01f, 0.2f, 0.06f);
            level.stars = new tk2dSprite[3];
            level.grayStars = new tk2dSprite[3];
            for (int k = 0; k < 3; k++)
            {
                level.stars[k] = StarSprite(name + "Star" + k, go, -0.09f + 0.09f * k, -0.22f, -0.02f, 0.08f);
                level.grayStars[k] = Sprite(name + "GrayStar" + k, go, -0.09f + 0.09f * k, -0.22f, -0.01f, 0.08f, 0.08f);
            }
        }

        // The cart: price on top, ButtonSubmit and ButtonClose in a row below it.
        GameObject cartGo = Obj("Cart", null, 0, 0, -9.5f, 2f, 1.4f, 0, "r");
        Cart cart = cartGo.AddComponent<Cart>();
        cart.guiBackgroundPrefab = GuiBackgroundPrefab(-9.2f);
        cart.price = Text("price", cartGo, 0, 0.25f, -0.01f, 0.6f, 0.2f);
        cart.buttonSubmit = Button<ButtonSubmit>(cartGo, -0.4f, -0.4f, parts: "rs");
        Button<ButtonClose>(cartGo, 0.4f, -0.4f);
        cart.load = Sprite("load", cartGo, 0, -0.4f, -0.02f, 0.2f, 0.2f).gameObject;
        Engine.MakePrefab(cartGo);

        ButtonBuy buy = Button<ButtonBuy>(null, 0, 0, -9, "r", 0.5f, 0.3f);
        buy.cartPrefab = cart;
        buy.gameObject.AddComponent<LeftUpperCornerButton>();

        ButtonExit exit = Button<ButtonExit>(null, 0, 0, -9, "rs");
        exit.gameObject.AddComponent<RightUpperCornerObject>().cornerObject = exit.GetComponent<tk2dSprite>();
    }

    /// <summary>
    /// A level (L0, L1 and L2 share it): the player flies from z 0 to zMax 30 past three groups.
    /// GUI (under Gui at z -9, screen pixels at 800 x 480): Timer top-left, Stars left of
    /// ButtonPause in the top-right corner, SpeedJoystick bottom-left (touch zone about 50 x 108),
    /// Progress bottom-right. The pause menu hangs below the top edge left of ButtonPause (buttons at
    /// x 711, y 450 down to 240); the game-over menu's row runs along the bottom from x 80 to 342
    /// (y 76); the level-finished menu's row is at y 165, x 325 to 475.
    /// </summary>
    public static void Level()
    {
        Common();

        // The player first: the objects below read Player.instance in their Start.
        GameObject playerGo = Obj("Player", null, 0, 0, 0, 0.5f, 0.5f, 0.5f, "rc");
        Player player = playerGo.AddComponent<Player>();
        GameObject planeGo = Obj("TimeScalePlane", null, 0, 0, 0, 1, 1, 0, "rs");
        TimeScalePlane plane = planeGo.AddComponent<TimeScalePlane>();
        plane.timeScaleSound = new AudioClip();
        Engine.MakePrefab(planeGo);
        player.timeScalePrefab = plane;
        Obj("Background", playerGo, 0, 0, GlobalOptions.far, 4, 4, 0, "r").AddComponent<Background>();
        GameObject mainCamera = Obj("MainCamera", playerGo, 0, 0, -1);
        mainCamera.AddComponent<Camera>();
        mainCamera.AddComponent<MainCamera>();

        // Obstacle groups (before EnemyFactory, which reads their children in its Start).
        GameObject groupA = Obj("GroupA", null, 0, 0, 6);
        EnemyContainerPrismatic a = groupA.AddComponent<EnemyContainerPrismatic>();
        a.y = new Vector2(-0.2f, 0.2f);
        a.ySpeed = 0.5f;
        Obj("Star", groupA, 0, 0, 0, 0.4f, 0.4f, 0.4f, "rc").AddComponent<Star>();

        GameObject groupB = Obj("GroupB", null, 0, 0, 12);
        EnemyContainerOscillation b = groupB.AddComponent<EnemyContainerOscillation>();
        b.zRotateDegree = 40;
        b.zDegreeBound = 60;
        Obj("Tablet", groupB, 0, 0, 0, 0.4f, 0.4f, 0.4f, "rc").AddComponent<Tablet>();
        Obj("Arm", groupB, 0, 1.3f, 0, 0.4f, 0.4f, 0.4f, "rc");

        GameObject groupC = Obj("GroupC", null, 0, 0, 20);
        EnemyContainerPrismatic c = groupC.AddComponent<EnemyContainerPrismatic>();
        c.y = new Vector2(-0.3f, 0.3f);
        c.ySpeed = 0.6f;
        Obj("Block", groupC, 1.3f, 0, 0, 0.6f, 0.6f, 0.6f, "rc");

        Obj("EnemyFactory", null, 0, 0, 0).AddComponent<EnemyFactory>();
        Obj("PlayerShaker", null, 0, 0, 0).AddComponent<PlayerShaker>();
        GameObject sparks = Obj("SparksSpawner", null, 0, 0, 0);
        sparks.AddComponent<ParticleEmitter>();
        sparks.AddComponent<SparksSpawner>();

        // GUI prefabs, placed at local positions under the Gui; most scripts move them in Start.
        GameObject timer = Obj("Timer", null, 0, 0, 0, 0.6f, 0.15f, 0, "rt");
        timer.AddComponent<Timer>();

        GameObject starsGo = Obj("Stars", null, 0, 0, 0);
        Stars stars = starsGo.AddComponent<Stars>();
        stars.stars = new tk2dSprite[3];
        for (int k = 0; k < 3; k++)
            stars.stars[k] = StarSprite("star" + k, starsGo, -0.22f * k, 0, 0, 0.2f);

        // Already at its corner (where RightUpperCornerButton puts it), since Stars may read its
        // place before that Start runs.
        float padding = 7 / PixelsPerUnit;
        ButtonPause pause = Button<ButtonPause>(null, HalfWidth - padding - 0.15f, CameraSize - padding - 0.15f, 0);
        pause.gameObject.AddComponent<RightUpperCornerButton>();
        pause.pauseMenuPrefab = PauseMenuPrefab();

        GameObject speedGo = Obj("SpeedJoystick", null, 0, 0, 0);
        SpeedJoystick speed = speedGo.AddComponent<SpeedJoystick>();
        speed.peaces = new tk2dSprite[4];
        for (int k = 0; k < 4; k++)
            speed.peaces[k] = Sprite("piece" + k, speedGo, 0, 0.1f * k, 0, 0.25f, 0.1f);

        GameObject swype = Obj("SwypeJoystick", null, 0, 0, 0);
        swype.AddComponent<SwypeJoystick>();

        GameObject progressGo = Obj("Progress", null, 0, 0, 0);
        Progress progress = progressGo.AddComponent<Progress>();
        progress.line = Sprite("line", progressGo, 0, 0, 0, 0.05f, 1f);
        progress.player = Sprite("progressPlayer", progressGo, 0, 0, -0.01f, 0.1f, 0.1f);
        progress.player.gameObject.AddComponent<ProgressPlayer>();

        GameObject levelNumber = Obj("LevelNumber", null, 0, 0.5f, 0, 0.3f, 0.3f, 0, "rt");
        levelNumber.AddComponent<LevelNumber>();

        GameObject background = GuiBackgroundPrefab(0.3f).gameObject;

        GameObject leftFinger = Obj("LeftFinger", null, 0, -0.6f, 0, 0.4f, 0.6f, 0, "rs");
        leftFinger.AddComponent<LeftFinger>();

        GameObject rightFingerGo = Obj("RightFinger", null, 0, -0.6f, 0);
        RightFinger rightFinger = rightFingerGo.AddComponent<RightFinger>();
        rightFinger.finger = Sprite("finger", rightFingerGo, 0, 0, 0, 0.4f, 0.6f).gameObject;

        GameObject[] guiPrefabs = { timer, starsGo, pause.gameObject, speedGo, swype, progressGo,
                                    levelNumber, background, leftFinger, rightFingerGo };
        foreach (GameObject prefab in guiPrefabs)
            Engine.MakePrefab(prefab);

        GameObject guiGo = Obj("Gui", null, 0, 0, -9);
        Gui gui = guiGo.AddComponent<Gui>();
        gui.objectsToLoad = guiPrefabs;
        gui.gameOverMenuPrefab = GameOverMenuPrefab();
        GameObject gameOver = Obj("GameOver", null, 0, 0, 0, 2f, 0.5f, 0, "rs");
        gameOver.AddComponent<GameOver>();
        Engine.MakePrefab(gameOver);
        gui.gameOverPrefab = gameOver;
        gui.LevelFinishedMenuPrefab = LevelFinishedMenuPrefab();

        // Last: the level begins on its Start.
        Obj("PlayerLoader", null, 0, 0, 0).AddComponent<PlayerLoader>();
    }

    /// <summary>
    /// A strip 0.4 x 3.6 that ButtonPause flies down to 0.35 above itself: its buttons then sit
    /// 0.35 apart from ButtonPause's height down to the middle of the screen.
    /// </summary>
    static GameObject PauseMenuPrefab()
    {
        GameObject go = Obj("PauseMenu", null, 0, 0, 0, 0.4f, 3.6f, 0, "r");
        PauseMenu menu = go.AddComponent<PauseMenu>();
        menu.buttonResume = Button<ButtonResume>(go, 0, -0.35f);
        menu.buttonReplay = Button<ButtonReplay>(go, 0, -0.7f);
        ButonVibrate vibrate = Button<ButonVibrate>(go, 0, -1.05f);
        vibrate.no = Sprite("no", vibrate.gameObject, 0, 0, -0.01f, 0.3f, 0.3f).gameObject;
        menu.buttonVibrate = vibrate;
        ButonVolume volume = Button<ButonVolume>(go, 0, -1.4f);
        volume.no = Sprite("no", volume.gameObject, 0, 0, -0.01f, 0.3f, 0.3f).gameObject;
        menu.buttonVolume = volume;
        menu.buttonMenu = Button<ButtonMenu>(go, 0, -1.75f);
        Engine.MakePrefab(go);
        return go;
    }

    /// <summary>
    /// A bar 4.6 x 0.5 that Gui flies in from the left until its centre is 0.18 inside the screen;
    /// its buttons, 0.35 apart from 0.35 right of the centre, then run from screen x 80 to 342,
    /// clear of SpeedJoystick's corner.
    /// </summary>
    static GameObject GameOverMenuPrefab()
    {
        GameObject go = Obj("GameOverMenu", null, 0, 0, 0, 4.6f, 0.5f, 0, "r");
        GameOverMenu menu = go.AddComponent<GameOverMenu>();
        ButonVibrate vibrate = Button<ButonVibrate>(go, 0.35f, 0);
        vibrate.no = Sprite("no", vibrate.gameObject, 0, 0, -0.01f, 0.3f, 0.3f).gameObject;
        menu.buttonVibrate = vibrate;
        menu.buttonReplay = Button<ButtonReplay>(go, 0.7f, 0);
        ButonVolume volume = Button<ButonVolume>(go, 1.05f, 0);
        volume.no = Sprite("no", volume.gameObject, 0, 0, -0.01f, 0.3f, 0.3f).gameObject;
        menu.buttonVolume = volume;

        GameObject helperGo = Obj("Helper", null, 0, 0, 0, 3f, 2f, 0, "rs");
        Helper helper = helperGo.AddComponent<Helper>();
        helper.liveTime = 3;
        Engine.MakePrefab(helperGo);
        menu.buttonHelp = Button<ButtonHelp>(go, 1.4f, 0);
        menu.buttonHelp.helperPrefab = helper;

        menu.buttonMenu = Button<ButtonMenu>(go, 1.75f, 0);
        menu.buttonExit = Button<ButtonExit>(go, 2.1f, 0);
        Engine.MakePrefab(go);
        return go;
    }

    /// <summary>
    /// A panel 2 x 1.6 that flies in to the centre of the screen: stars on top, the score in the
    /// middle, ButtonMenu, ButtonReplay and ButtonNext in a row below.
    /// </summary>
    static GameObject LevelFinishedMenuPrefab()
    {
        GameObject go = Obj("LevelFinishedMenu", null, 0, 0, 0, 2f, 1.6f, 0, "r");
        LevelFinishedMenu menu = go.AddComponent<LevelFinishedMenu>();
        menu.stars = new tk2dSprite[3];
        menu.starsGray = new tk2dSprite[3];
        for (int k = 0; k < 3; k++)
        {
            float x = -0.4f + 0.4f * k, y = k == 1 ? 0.45f : 0.35f;
            menu.stars[k] = StarSprite("star" + k, go, x, y, -0.02f, 0.25f);
            menu.starsGray[k] = Sprite("grayStar" + k, go, x, y, -0.01f, 0.25f, 0.25f);
        }
        menu.score = Text("score", go, 0, 0, -0.01f, 0.6f, 0.2f);
        menu.score.gameObject.AddComponent<Zalvatix>();
        Button<ButtonMenu>(go, -0.5f, -0.5f);
        Button<ButtonReplay>(go, 0, -0.5f);
        menu.buttonNext = Button<ButtonNext>(go, 0.5f, -0.5f, parts: "rs");

        // The high-score badge: its stamp falls (scale 3 to 1 in 0.3 s) and then calls FallingEnd.
        GameObject highGo = Obj("HighScore", null, 0, 0, 0, 0.6f, 0.3f, 0, "r");
        HighScore high = highGo.AddComponent<HighScore>();
        GameObject stampGo = Obj("stamp", highGo, 0, 0, -0.01f, 0.6f, 0.3f, 0, "rs");
        Obj("particles", stampGo, 0, 0, 0).AddComponent<ParticleEmitter>();
        Stamp stamp = stampGo.AddComponent<Stamp>();
        stamp.stampSound = new AudioClip();
        AnimationClip fall = new AnimationClip();
        foreach (string axis in new[] { "x", "y", "z" })
            fall.SetCurve("", typeof(Transform), "localScale." + axis,
                          new AnimationCurve(new Keyframe(0, 3), new Keyframe(0.3f, 1)));
        AnimationEvent end = new AnimationEvent();
        end.time = 0.3f;
        end.functionName = "FallingEnd";
        fall.AddEvent(end);
        fall.wrapMode = WrapMode.Once;
        Animation animation = stampGo.AddComponent<Animation>();
        animation.AddClip(fall, "fall");
        animation.clip = fall;
        high.stamp = stampGo;
        Engine.MakePrefab(highGo);
        menu.highScorePrefab = highGo;

        Engine.MakePrefab(go);
        return go;
    }
}
