// The host's part that the engine would load from scene files: each scene's objects, built from the scripts' own
// classes and wired as the scripts look them up, with blank placeholder art. Registered by name in build order.
using System;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Registration order is the build order: mainMenu 0, levelSelect 1, level 2, timed level 3 and
    /// challengePlaceHolder 4. Program loads 0, and a LoadLevel by index picks from this list.
    /// </summary>
    public static void Register()
    {
        Host.AddScene("mainMenu", MainMenu);
        Host.AddScene("levelSelect", LevelSelect);
        Host.AddScene("level", Level);
        Host.AddScene("timed level", TimedLevel);
        Host.AddScene("challengePlaceHolder", Challenge);
    }

    private static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent?.transform;
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    /// <summary>
    /// Scenes are built while Host.building is set, and Host.Wake does nothing then. So whatever
    /// set assigns is in place before any Awake, because LoadPending wakes the objects only after
    /// the whole build.
    /// </summary>
    private static T Add<T>(GameObject go, Action<T> set = null) where T : Component
    {
        T c = go.AddComponent<T>();
        set?.Invoke(c);
        return c;
    }

    private static GameObject Shape(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null)
    {
        GameObject go = Obj(name, x, y, z, parent);
        // Each shape gets a Renderer whose material is named after it, so Host.Screen lists it as
        // a renderer while its z is above -50.
        Add<Renderer>(go, r => r.material = Art<Material>(name));
        return go;
    }

    /// <summary>
    /// A blank asset that carries only its name. Each call makes a new instance, so two
    /// Art&lt;GUISkin&gt;("skin") calls give two distinct objects.
    /// </summary>
    private static T Art<T>(string name) where T : UnityEngine.Object, new() => new T { name = name };

    /// <summary>
    /// The texture sits on a child object placed at (0.5, 0.5), and its pixelInset holds the given
    /// x, y, width and height, which Host.Screen prints.
    /// </summary>
    private static GUITexture Tex(GameObject parent, string name, float x, float y, float w, float h) =>
        Add<GUITexture>(Obj(name, 0.5f, 0.5f, 0, parent), t => { t.texture = Art<Texture>(name); t.pixelInset = new Rect(x, y, w, h); });

    private static GUIText Text(string name, GameObject parent = null) => Add<GUIText>(Obj(name, 0.5f, 0.5f, 0, parent));

    /// <summary>
    /// The source gets its clip but is not started, so it is not listed as playing until a script
    /// calls Play.
    /// </summary>
    private static AudioSource Sound(GameObject go, string clip, bool loop = false) => Add<AudioSource>(go, a => { a.clip = Art<AudioClip>(clip); a.loop = loop; });

    private static AudioClip[] Clips(params string[] names) => Array.ConvertAll(names, Art<AudioClip>);

    private static GameObject Camera()
    {
        // Tagged MainCamera. Every scene builds exactly one camera through this helper.
        GameObject cam = Obj("Main Camera", 0, 2, -10);
        cam.tag = "MainCamera";
        Add<Camera>(cam);
        return cam;
    }

    private static void MainMenu()
    {
        GameObject cam = Camera(), focus = Obj("menuFocus", 0, 1, 0);
        // The menu GUI and the timed camera script share the camera object. focus is a bare point
        // given to the camera script as its focal point.
        Add<mainMenuGui>(cam);
        Add<timedCamScript>(cam, s => s.focalPoint = focus.transform);
        // Each path's pathName matches its object's name. Both hold three nodes: the camera's run
        // at heights 2 to 3 around z -10, and the chi's lie in the plane z 0.
        Add<iTweenPath>(Obj("camPath"), p => { p.pathName = "camPath"; p.nodes = new[] { new Vector3(-4, 2, -10), new Vector3(0, 3, -8), new Vector3(4, 2, -10) }; });
        Add<iTweenPath>(Obj("chiToPath"), p => { p.pathName = "chiToPath"; p.nodes = new[] { new Vector3(-2, 1, 0), new Vector3(0, 2, 0), new Vector3(2, 1, 0) }; });
        GameObject chi = Shape("menuChi", 0, 1, 0);
        Add<chiPathMover>(chi);
        // The orbiter is a child of menuChi, one unit to its right, and rotateAround gets menuChi
        // as its target.
        Add<rotateAround>(Shape("menuOrbiter", 1, 1, 0, chi), r => r.target = chi.transform);
        GameObject particles = Obj("menuParticles");
        Add<ParticleEmitter>(particles);
        Add<particleMove>(particles);
        // A bare object that holds the script under the script's own name, so a send command
        // naming it reaches it through GameObject.Find.
        Add<KongregateAPI>(Obj("KongregateAPI"));
    }

    private static void LevelSelect()
    {
        GameObject cam = Camera(), data = Obj("levelData"), btn = Obj("levelButton", 0.5f, 0.5f), challenge = Obj("challengeButton", 0.5f, 0.5f);
        // GUI rects are pixels from the top-left of the 640x480 screen. "click 30 430" falls
        // inside DeleteBtnRect (x 20..170, y 420..460), and "click 450 300" falls inside
        // ChallengRect (x 400..520, y 250..350).
        Add<levelSelectGUI>(cam, g => { g.levelData = data; g.newSkin = Art<GUISkin>("skin"); g.DeleteBtnRect = new Rect(20, 420, 150, 40); g.ChallengRect = new Rect(400, 250, 120, 100); });
        levelData levels = Add<levelData>(data);
        // savedData gets the levelData component that was added to the same object just before.
        Add<savedData>(data, s => s.levelData = levels);
        // The active and inactive textures share the inset (-200, 100, 68x70), the stars strip
        // sits at (-190, 105, 48x16), and the number text is offset to (-170, 150).
        Add<buttonControl>(btn, b =>
        {
            b.activeTexture = Tex(btn, "active", -200, 100, 68, 70);
            b.inactiveTexture = Tex(btn, "inactive", -200, 100, 68, 70);
            b.starsTexture = Tex(btn, "stars", -190, 105, 48, 16);
            b.lvlNumberText = Text("number", btn);
            b.lvlNumberText.pixelOffset = new Vector2(-170, 150);
            b.star1 = Art<Texture>("star1");
            b.star2 = Art<Texture>("star2");
            b.star3 = Art<Texture>("star3");
        });
        Add<challengeButtonControl>(challenge, c =>
        {
            c.activeTexture = Tex(challenge, "challengeActive", 80, -110, 120, 100);
            c.inactiveTexture = Tex(challenge, "challengeLocked", 80, -110, 120, 100);
            c.starsText = Text("challengeStars", challenge);
        });
        // The stats text is a root object, not a child of either button.
        Add<newLevelSelectGUI>(data, n => { n.btn = btn; n.challengeBtn = challenge; n.statsTxt = Text("stats"); });
    }

    private static void Level()
    {
        GameObject cam = Camera(), duke = Duke<animationEvents>(), platform = Shape("platform", 0, 0, 0.16f);
        // The platform starts inactive. Host.Wake skips inactive objects, and Screen leaves it out
        // until it is activated.
        platform.active = false;
        Add<AudioSource>(cam);
        Achievement(Add<savedData>(cam));
        // Block kinds get rising thresholds: breakThresh, explodeThresh and forceDull go from wood
        // 0.25/0.5/0.1 up to steel 0.6/1.2/0.3.
        Add<levelBuilder>(cam, b =>
        {
            b.duke = duke;
            b.platform = platform;
            (b.woodBlock, b.woodBlockBroken) = Block("wood", 0.25f, 0.5f, 0.1f);
            (b.iceBlock, b.iceBlockBroken) = Block("ice", 0.35f, 0.7f, 0.15f);
            (b.cementBlock, b.cementBlockBroken) = Block("cement", 0.45f, 0.9f, 0.2f);
            (b.steelBlock, b.steelBlockBroken) = Block("steel", 0.6f, 1.2f, 0.3f);
        });
        GameObject board = Shape("tutorialBoard", 3, 2, 0);
        Add<tutorialManager>(cam, t =>
        {
            // The two decals are children of the board, at z -0.1 and 0.1. The four level decal
            // materials are blank assets.
            t.tutorialBoard = board;
            t.side1Decal = Shape("side1Decal", 3, 2, -0.1f, board);
            t.side2Decal = Shape("side2Decal", 3, 2, 0.1f, board);
            t.lvl1Decal1 = Art<Material>("lvl1Decal1");
            t.lvl1Decal2 = Art<Material>("lvl1Decal2");
            t.lvl2Decal1 = Art<Material>("lvl2Decal1");
            t.lvl2Decal2 = Art<Material>("lvl2Decal2");
        });
        // Chi assigns the orb, limit and arm fields before it calls this action, so c.armChiLeft,
        // c.armChiRight and c.chiObj are already set when chiToArm reads their transforms. headChi
        // is assigned first in this action for the same reason.
        Chi<chiManager>(cam, c =>
        {
            c.headChi = Shape("headChi", 0, 1.8f, -0.3f);
            GameObject toArm = Obj("chiToArm", 0, 1.5f, -3);
            Add<ParticleEmitter>(toArm);
            Add<chiToArm>(toArm, a => { a.leftArm = c.armChiLeft.transform; a.rightArm = c.armChiRight.transform; a.chiSphere = c.chiObj.transform; a.chiHead = c.headChi.transform; });
            c.chiToArmParticles = toArm;
            c.chiOverloadSound = Art<AudioClip>("chiOverload");
            c.chiToArmSound = Art<AudioClip>("chiToArm");
        });
        Add<cameraControl>(cam, c => c.duke = duke);
        GameObject tableL = Shape("tableL", -2, 0, 0), tableR = Shape("tableR", 2, 0, 0);
        Lights(cam, platform, tableL, tableR);
        Add<destroyBlock>(cam);
        GameObject table = Obj("table", 0, 0, -0.8f);
        // The table gets a tag, a one-second "break" clip with no events, and a non-trigger
        // collider of the default radius 0.5. It has no Rigidbody, so Host.Physics never sends it
        // OnTriggerEnter.
        table.tag = "table";
        Add<Animation>(table, a => a.AddClip("break", 1));
        Add<Collider>(table);
        // The gold piece starts at z -100, so Screen does not list it, and it has no gravity and a
        // collider of radius 0.2.
        GameObject gold = Shape("goldPiece", 0, 0.5f, -100);
        gold.tag = "goldPiece";
        Add<Rigidbody>(gold, r => r.useGravity = false);
        Add<Collider>(gold, c => c.radius = 0.2f);
        Add<GoldPieceScript>(gold);
        GameObject stars = Obj("StarUI", -3, 3, -5);
        Add<starUIScript>(stars, s => { s.star1 = Star(stars, 1); s.star2 = Star(stars, 2); s.star3 = Star(stars, 3); });
        GameObject strike = Shape("powerStrike", 0, 1.5f, -4);
        Add<powerStrike>(strike);
        // pauseButton is made before gameManager so that Screens can hand it to lostGUI. pauseBtn
        // is added last because its lookup of gameManager on the camera needs that component to
        // exist already.
        GameObject pauseButton = Obj("pauseButton");
        Add<gameManager>(cam, g =>
        {
            g.duke = duke;
            g.platform = platform;
            g.scoreTxt = Text("score");
            g.lvlTxt = Text("level");
            g.powerStrike = strike;
            g.chiLimitBuffer = 0.25f;
            (g.levelWinGUI, g.pauseScreenGUI, g.lostGUI) = Screens(cam, pauseButton);
            (g.powerchopSound, g.tablebreakSound, g.goldPieceSpawnedSound, g.goldPieceKickedSound, g.bellSound) = (Art<AudioClip>("powerchop"), Art<AudioClip>("tablebreak"), Art<AudioClip>("goldSpawned"), Art<AudioClip>("goldKicked"), Art<AudioClip>("bell"));
            (g.badHitSound, g.punchSound, g.winSound, g.looseSound) = (Art<AudioClip>("badHit"), Art<AudioClip>("punch"), Art<AudioClip>("win"), Art<AudioClip>("loose"));
        });
        Add<pauseBtn>(pauseButton, p => { p.gameManager = (gameManager)cam.GetComponent(typeof(gameManager)); p.newSkin = Art<GUISkin>("skin"); });
    }

    private static void TimedLevel()
    {
        // The setup matches Level, but Duke carries zaverSlashControlScript and there is no
        // platform or table, so Lights gets nulls.
        GameObject cam = Camera(), duke = Duke<zaverSlashControlScript>(), pause = Obj("pause");
        Add<AudioSource>(cam);
        Achievement(Add<savedData>(cam));
        Chi<chiManagerTimed>(cam, c => c.chiOverloadSound = Art<AudioClip>("chiOverload"));
        Add<cameraControl>(cam, c => c.duke = duke);
        Lights(cam, null, null, null);
        GameObject[] ice = new GameObject[7];
        // Seven ice models: ice1 sits at z -0.8, and ice2 to ice7 are parked at z -100. For
        // example, i = 0 gives "ice1" at -0.8, and i = 3 gives "ice4" at -100.
        for (int i = 0; i < 7; i++) ice[i] = Shape("ice" + (i + 1), 0, 0.8f, i == 0 ? -0.8f : -100);
        // iceBlockManager and timedGameManager share this one emitter.
        ParticleEmitter iceParticles = Add<ParticleEmitter>(Obj("iceParticles", 0, 0.8f, -0.8f));
        Add<iceBlockManager>(cam, m => { (m.model1, m.model2, m.model3, m.model4, m.model5, m.model6, m.model7) = (ice[0], ice[1], ice[2], ice[3], ice[4], ice[5], ice[6]); m.iceParticles2 = iceParticles; });
        GameObject drums = Obj("drumMusic"), normal = Obj("normalMusic");
        // Both music sources loop, but neither is started here.
        Sound(drums, "drums", true);
        Sound(normal, "music", true);
        // manager is kept so that timedPauseBtn gets it directly, where Level looks its
        // gameManager up with GetComponent.
        timedGameManager manager = Add<timedGameManager>(cam, g =>
        {
            g.duke = duke;
            g.scoreTxt = Text("score");
            g.lvlTxt = Text("level");
            g.timerTxt = Text("timer");
            (g.txt1, g.txt2, g.txt3) = (Text("tip1"), Text("tip2"), Text("tip3"));
            g.iceParticles = iceParticles;
            (g.drumMusic, g.normalMusic) = (drums, normal);
            (g.levelWinGUI, g.pauseScreenGUI, g.lostGUI) = Screens(cam, pause);
            (g.powerchopSound, g.punchSound, g.winSound, g.looseSound, g.iceHit) = (Art<AudioClip>("powerchop"), Art<AudioClip>("punch"), Art<AudioClip>("win"), Art<AudioClip>("loose"), Art<AudioClip>("iceHit"));
        });
        Add<timedPauseBtn>(pause, b => { b.gameManager = manager; b.newSkin = Art<GUISkin>("skin"); });
    }

    /// <summary>
    /// The challenge scene is only a camera with its GUI. backRect (20, 420, 100, 40) is hit by
    /// "click 50 440".
    /// </summary>
    private static void Challenge() => Add<challengePlaceHolderGUI>(Camera(), c => c.backRect = new Rect(20, 420, 100, 40));

    /// <summary>Duke with his clips: the chops open and close the power chop window, then strike; the kicks jump,
    /// then kick. T takes the clips' events.</summary>
    private static GameObject Duke<T>() where T : MonoBehaviour
    {
        GameObject duke = Shape("duke");
        Add<Animation>(duke, a =>
        {
            // These clips last one second and have no events.
            foreach (string clip in new[] { "idle", "fall", "chop1fail", "bow", "StepLeft", "StepRight" }) a.AddClip(clip, 1);
            // Each chop lasts 1.2 s, with events at 0.3, 0.8 and 1.0 s. Animation.Advance fires an
            // event when its time falls within that frame's step, and it fires none while
            // timeScale is 0, since dt is then 0.
            foreach (string chop in new[] { "chop1", "chop2", "chop3" }) a.AddClip(chop, 1.2f, (0.3f, "OpenPCWindow"), (0.8f, "ClosePCWindow"), (1f, "ChopMoment"));
            foreach (string kick in new[] { "kickLeft", "kickRight" }) a.AddClip(kick, 1, (0.2f, "Jump"), (0.6f, "Kick"));
        });
        Sound(duke, "intro");
        Add<dukeSetup>(duke);
        // dukeSetup is added before T, and Host.Call reaches scripts in component order, so
        // dukeSetup gets each animation event before T.
        Add<T>(duke);
        return duke;
    }

    /// <summary>A block template and its broken one, parked out of view; the broken one's halves fly apart.</summary>
    private static (GameObject, GameObject) Block(string kind, float breakThresh, float explodeThresh, float forceDull)
    {
        GameObject block = Shape(kind + "Block", 0, 0, -100), broken = Obj(kind + "BlockBroken", 0, 0, -100);
        // The template gets the given thresholds. The broken block gets five crunch clips and four
        // break clips.
        Add<blockProperties>(block, p => { p.breakThresh = breakThresh; p.explodeThresh = explodeThresh; p.forceDull = forceDull; });
        Add<blockBreak>(broken, b => { b.crunches = Clips("crunch1", "crunch2", "crunch3", "crunch4", "crunch5"); b.breaks = Clips("break1", "break2", "break3", "break4"); });
        Add<ParticleEmitter>(broken);
        Add<AudioSource>(broken);
        // BL and BR are children of the broken block, 0.4 apart in x. With no gravity, only forces
        // from scripts move them in Host.Physics.
        Add<Rigidbody>(Shape("BL", -0.2f, 0, -100, broken), r => r.useGravity = false);
        Add<Rigidbody>(Shape("BR", 0.2f, 0, -100, broken), r => r.useGravity = false);
        return (block, broken);
    }

    private static GameObject Star(GameObject ui, int n)
    {
        // Stars are half a unit apart: n = 1, 2, 3 gives x -3, -2.5, -2, all at y 3 and z -5.
        GameObject star = Obj("star" + n, -3.5f + n * 0.5f, 3, -5, ui);
        // starEmpty sits 0.01 lower in z than starFull, at the same x and y.
        Add<starSelect>(star, s => { s.starFull = Shape("starFull", star.transform.position.x, 3, -5, star); s.starEmpty = Shape("starEmpty", star.transform.position.x, 3, -5.01f, star); });
        return star;
    }

    /// <summary>The chi orb (a trigger), its limit ring, the piece template, the dissipation and the arms' chi, then the manager T.</summary>
    private static void Chi<T>(GameObject cam, Action<dynamic> more) where T : MonoBehaviour
    {
        GameObject chi = Shape("chi", 0, 1.5f, -3), limit = Shape("chiLimit", 0, 1.5f, -3), piece = Shape("chiPiece", 0, 0, -100), dissipate = Obj("chiDissipate", 0, 1.5f, -3);
        chi.tag = "chiCollider";
        Sound(chi, "chiGather", true);
        Add<scaleEffects>(chi);
        // The orb is a trigger of default radius 0.5. The piece's collider has radius 0.1, so a
        // piece whose centre comes within 0.6 of the orb's centre gets OnTriggerEnter, and so does
        // the orb.
        Add<Collider>(chi, c => c.isTrigger = true);
        Sound(limit, "chiPulse");
        Add<scaleEffects>(limit);
        Add<Rigidbody>(piece, r => r.useGravity = false);
        Add<Collider>(piece, c => c.radius = 0.1f);
        Sound(piece, "chiPiece");
        Add<scaleEffects>(piece);
        Add<chiPiece>(piece);
        // The dissipation emitter starts with emit off.
        Add<ParticleEmitter>(dissipate, p => p.emit = false);
        GameObject left = Shape("armChiLeft", 0.6f, 1.2f, -0.3f), right = Shape("armChiRight", -0.6f, 1.2f, -0.3f);
        Add<scaleEffects>(left);
        Add<scaleEffects>(right);
        // m is dynamic because chiManager and chiManagerTimed are set through the same field
        // names. The names bind at run time, so a field missing from T throws while the scene is
        // built.
        dynamic m = Add<T>(cam);
        (m.chiObj, m.chiLimitObj, m.chiPieceObj, m.chiDissipateParticles) = (chi, limit, piece, (ParticleEmitter)dissipate.particleEmitter);
        (m.armChiLeft, m.armChiRight, m.chiLimitMatWhite, m.chiLimitMatRed) = (left, right, Art<Material>("white"), Art<Material>("red"));
        // more runs last, after all the shared fields are set.
        more(m);
    }

    private static void Lights(GameObject cam, GameObject platform, GameObject tableL, GameObject tableR)
    {
        // The blue light starts disabled at intensity 0, and the sun starts at 0.35.
        Light blue = Add<Light>(Obj("blueLight", 0, 5, 0), l => { l.enabled = false; l.intensity = 0; }), sun = Add<Light>(Obj("sunLight", 0, 10, 0), l => l.intensity = 0.35f);
        // blueTableMat is the only material here given a colour, pure blue. The other Art
        // materials, red included, keep the default white.
        Add<lightChange>(cam, c =>
        {
            (c.blueLight, c.sunLight, c.bkgd) = (blue, sun, Shape("bkgd", 0, 0, 20));
            (c.tableL, c.tableR, c.platform) = (tableL, tableR, platform);
            (c.normalTableMat, c.blueTableMat) = (Art<Material>("normalTable"), new Material { name = "blueTable", color = new Color(0, 0, 1) });
        });
    }

    private static void Achievement(savedData saved)
    {
        GameObject popup = Obj("achievement", 0.5f, 0.7f);
        Add<GUITexture>(popup, t => { t.texture = Art<Texture>("achievement"); t.pixelInset = new Rect(-150, -30, 300, 60); });
        saved.achievementGUI = popup;
        saved.achievementGUItxt = Add<GUIText>(popup);
        // The popup holds its texture and text on one object and is deactivated after wiring, so
        // Screen leaves it out until it is activated.
        popup.active = false;
    }

    /// <summary>The win, pause and lost screens, hidden; their button textures' insets give the buttons' x, width and height.</summary>
    private static (GameObject, GameObject, GameObject) Screens(GameObject cam, GameObject pauseButton)
    {
        // win starts at x 1, while pause and lost sit at 0.
        GameObject win = Obj("levelWinGUI", 1, 0), pause = Obj("pauseScreenGUI"), lost = Obj("lostGUI");
        GUISkin skin = Art<GUISkin>("skin");
        // The button insets are home at x 120, replay at 270, and next or pause at 420, each
        // 100x40. The shadows and highlight are 300x40.
        Add<levelWinGUI>(win, w =>
        {
            (w.BTNhome, w.BTNreplay, w.BTNnext, w.newSkin) = (Tex(win, "BTNhome", 120, 0, 100, 40), Tex(win, "BTNreplay", 270, 0, 100, 40), Tex(win, "BTNnext", 420, 0, 100, 40), skin);
            (w.shadow1, w.shadow2, w.highlight) = (Tex(win, "shadow1", 0, 0, 300, 40), Tex(win, "shadow2", 0, 0, 300, 40), Tex(win, "highlight", 0, 0, 300, 40));
            (w.star1Text, w.star2Text, w.star3Text, w.StatsTXT) = (Text("star1Text", win), Text("star2Text", win), Text("star3Text", win), Text("StatsTXT", win));
            (w.scoreTXT, w.highscoreTXT, w.levelTXT) = (Text("scoreTXT", win), Text("highscoreTXT", win), Text("levelTXT", win));
        });
        Add<pauseGUI>(pause, p =>
        {
            (p.BTNhome, p.BTNreplay, p.BTNpause, p.newSkin) = (Tex(pause, "BTNhome", 120, 0, 100, 40), Tex(pause, "BTNreplay", 270, 0, 100, 40), Tex(pause, "BTNpause", 420, 0, 100, 40), skin);
            (p.star1Text, p.star2Text, p.star3Text, p.StatsTXT) = (Text("star1Text", pause), Text("star2Text", pause), Text("star3Text", pause), Text("StatsTXT", pause));
        });
        Add<lostGUI>(lost, l =>
        {
            (l.BTNhome, l.BTNreplay, l.newSkin, l.gameManager, l.pauseBTN) = (Tex(lost, "BTNhome", 120, 0, 100, 40), Tex(lost, "BTNreplay", 270, 0, 100, 40), skin, cam, pauseButton);
            (l.star1Text, l.star2Text, l.star3Text, l.StatsTXT) = (Text("star1Text", lost), Text("star2Text", lost), Text("star3Text", lost), Text("StatsTXT", lost));
        });
        // Each screen and its children are deactivated, so Host.Wake skips them after the build
        // and none of their scripts wake or draw until a screen is activated.
        foreach (GameObject screen in new[] { win, pause, lost }) screen.SetActiveRecursively(false);
        return (win, pause, lost);
    }
}
