// The scenes' objects, wired as the engine's scenes would be. Art is a blank placeholder: solid
// colour textures, the painted overlays clear. Objects are named after the fields that hold them.
using System;
using System.Linq;
using BriviRel;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Register ties each scene name to a method that creates that scene's objects; the helpers below
/// build objects, sprites and wiring, and most scene methods end with Menu.
/// </summary>
static class Scenes
{
    // Assets: the overlays painted in Spa and Makeup are the ones ReadyScene shows.
    static readonly Sprite SpaOverlay = Solid("SpaOverlay", 512, Color.clear);
    /// <summary>
    /// These sprites are built once, when the class initialises, so every build of a scene gets the
    /// same Sprite and Texture2D instances rather than fresh ones.
    /// </summary>
    static readonly Sprite FoundationOverlay = Solid("FoundationOverlay", 256, Color.clear);
    /// <summary>
    /// ReadyScene hands this lashes overlay to FinalDollScript's eyeBrowsSprite field.
    /// </summary>
    static readonly Sprite LashesOverlay = Solid("LashesOverlay", 256, Color.clear);
    static readonly Sprite ShadowOverlay = Solid("ShadowOverlay", 256, Color.clear);
    static readonly Sprite LipOverlay = Solid("LipOverlay", 256, Color.clear);

    public static void Register()
    {
        Engine.RegisterScene("SplashScreen", SplashScreen);
        Engine.RegisterScene("Spa", Spa);
        Engine.RegisterScene("Makeup", Makeup);
        Engine.RegisterScene("Dressup", Dressup);
        Engine.RegisterScene("ReadyScene", ReadyScene);
        // SceneSelection has no method of its own: it holds only a SelectionHandler and the shared
        // menu.
        Engine.RegisterScene("SceneSelection", () =>
        {
            Obj("SelectionHandler").AddComponent<SelectionHandler>();
            Menu();
        });
    }

    /// <summary>
    /// The transform is used as a RectTransform, and size sets both width and height.
    /// </summary>
    static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float size = 100, bool active = true)
    {
        var go = new GameObject(name);
        var t = (RectTransform)go.transform;
        // Parenting comes before the position, so x and y are in the parent's space: a child at
        // 0,0 sits on its parent's origin.
        t.parent = parent;
        t.localPosition = new Vector3(x, y);
        t.sizeDelta = new Vector2(size, size);
        // Activity is applied last, after the layout; objects made with active false start hidden.
        go.SetActive(active);
        return go;
    }

    static Image Img(string name, Transform parent = null, float x = 0, float y = 0, float size = 100, Sprite sprite = null)
    {
        // A null sprite leaves the Image without a texture, so Show prints no painted part for it.
        var image = Obj(name, parent, x, y, size).AddComponent<Image>();
        image.sprite = sprite;
        return image;
    }

    /// <summary>
    /// Fills a square texture with a single colour: Solid("Pimple", 8, Color.white) gives 64 white
    /// pixels, which Painted reports as painted=64 bounds=0,0-7,7.
    /// </summary>
    static Sprite Solid(string name, int size, Color color)
    {
        var texture = new Texture2D(size, size) { name = name };
        texture.SetPixels(Enumerable.Repeat(color, size * size).ToArray());
        return new Sprite { texture = texture, name = name };
    }

    /// <summary>
    /// Red steps by 0.2 per index over fixed green 0.5, blue 0.3 and full alpha: Shades("Cloth", 4)
    /// gives Cloth0 to Cloth3 with red 0.2, 0.4, 0.6 and 0.8.
    /// </summary>
    static Sprite[] Shades(string name, int count, int size = 8) =>
        Enumerable.Range(0, count).Select(i => Solid(name + i, size, new Color(0.2f * (i + 1), 0.5f, 0.3f, 1))).ToArray();

    /// <summary>
    /// make receives the base name plus the index and the index itself: Many("Buttons", 2, …) makes
    /// Buttons0 and Buttons1.
    /// </summary>
    static T[] Many<T>(string name, int count, Func<string, int, T> make) =>
        Enumerable.Range(0, count).Select(i => make(name + i, i)).ToArray();

    static Scrollbar Bar(string name, Transform parent = null) => Obj(name, parent).AddComponent<Scrollbar>();

    /// <summary>A tool that follows the pointer: ReduceSize and a first child at its tip.</summary>
    static GameObject Tool(string name, float x, float y, string tag = "Untagged")
    {
        // Tools start at the root, size 60; the tag passed is the same tag Spa gives that tool's
        // target, such as Pimple on the pimples.
        var tool = Obj(name, null, x, y, 60);
        tool.tag = tag;
        tool.AddComponent<Image>();
        tool.AddComponent<ReduceSize>();
        // The tip must stay the first child, because Spa reaches it with GetChild(0).
        Obj(name + "Tip", tool.transform, 0, 0, 20);
        return tool;
    }

    /// <summary>A button whose ButtonLongPress calls press after 0.2 s held, named after its argument.</summary>
    static GameObject LongPress(string name, float x, float y, Action press)
    {
        var button = Obj(name, null, x, y, 80);
        button.AddComponent<Image>();
        // The object is named after name, and in Spa that name is also the string press sends to
        // LongButtonPress.
        button.AddComponent<ButtonLongPress>().onLongPress.AddListener(() => press());
        return button;
    }

    static BoxCollider Collider(GameObject go, bool enabled = true)
    {
        var collider = go.AddComponent<BoxCollider>();
        // Targets in Spa get disabled colliders; the tools get enabled ones.
        collider.enabled = enabled;
        return collider;
    }

    /// <summary>
    /// Each sound gets its own new AudioClip carrying the sound's name; loop is true only for the
    /// background tracks.
    /// </summary>
    static SoundClass Sound(string name, bool loop) =>
        new SoundClass { Name = name, clip = new AudioClip { name = name }, Volume = 1, Loop = loop };

    static void Menu()
    {
        var menuButton = Obj("MenuOpenButton");
        // The menu button carries an Animator and is handed to UIMenuHandler.
        menuButton.AddComponent<Animator>();
        Obj("UIMenuHandler").AddComponent<UIMenuHandler>().MenuOpenButton = menuButton;
        var common = Obj("CommonOneScript").AddComponent<CommonOneScript>();
        // The settings panel starts hidden, and the two images and two texts are its children, so
        // they show and hide with it.
        common.settinPanel = Obj("settinPanel", null, 0, 0, 600, false);
        common.soundImage = Obj("soundImage", common.settinPanel.transform, -100, 0);
        common.musicImage = Obj("musicImage", common.settinPanel.transform, 100, 0);
        common.SoundText = Obj("SoundText", common.settinPanel.transform, -100, -100).AddComponent<Text>();
        common.MusicText = Obj("MusicText", common.settinPanel.transform, 100, -100).AddComponent<Text>();
    }

    /// <summary>The paged panel, GameManager with its bottom panel, and SetImageResolution.</summary>
    static ScrollSnapRectScript Pages(int count)
    {
        // Builds the paged scroller that Spa, Makeup and Dressup share; the panel's size comes
        // from the screen size at build time.
        var go = Obj("ScrollSnapRectScript");
        ((RectTransform)go.transform).sizeDelta = new Vector2(Screen.width, Screen.height);
        go.AddComponent<Image>();
        go.AddComponent<Mask>();
        var scroll = go.AddComponent<ScrollRect>();
        scroll.content = (RectTransform)Obj("content", go.transform).transform;
        // One empty page per count under content, all at its origin: Pages(4) makes page0 to
        // page3.
        for (int i = 0; i < count; i++) Obj("page" + i, scroll.content);
        var snap = go.AddComponent<ScrollSnapRectScript>();
        snap.scrollbar = Bar("scrollbar");
        snap.PivotPanel = Obj("PivotPanel", null, 0, 800, 300, false);
        // One indicator image per page inside the hidden PivotPanel, spaced 40 apart in x: 0, 40,
        // 80, …
        snap.PivotIndicator = Many("PivotIndicator", count, (n, i) => Img(n, snap.PivotPanel.transform, i * 40));
        // Two side buttons, Buttons0 at x -450 and Buttons1 at x 450.
        snap.Buttons = Many("Buttons", 2, (n, i) => Obj(n, null, i == 0 ? -450 : 450, 0));

        // ReadyScene wires its GameManager the same way, with one bottom panel at y -850.
        Obj("GameManager").AddComponent<GameManager>().bottomPanels =
            new[] { (RectTransform)Obj("bottomPanels0", null, 0, -850, 200).transform };
        var resolution = Obj("SetImageResolution").AddComponent<SetImageResolution>();
        // The three entries cover scale and position, position only, and scale only.
        resolution.gameArray = new[]
        {
            new ResetObj { gameObj = Obj("gameArray0", null, 0, -600), IsScaleSet = true, IsPosSet = true },
            new ResetObj { gameObj = Obj("gameArray1", null, 200, -400), IsScaleSet = false, IsPosSet = true },
            new ResetObj { gameObj = Obj("gameArray2", null, -200, 300), IsScaleSet = true, IsPosSet = false },
        };
        // The snapper is returned so Makeup can give it to each changer as stopHorizontalMovement.
        return snap;
    }

    static void SplashScreen()
    {
        var audio = Obj("AudioScript").AddComponent<AudioScript>();
        audio.backgroundSound = Obj("backgroundSound", audio.transform).AddComponent<AudioSource>();
        // The name Many passes is unused here: sounds are numbered from i + 1, giving Background_1
        // to Background_6, all looping.
        audio.sound = Many("Background_", 6, (n, i) => Sound("Background_" + (i + 1), true));
        // The three effect sounds do not loop.
        audio.music = new[] { "ButtonClick", "CameraClick", "Select_Effect" }.Select(n => Sound(n, false)).ToArray();

        var arrays = Obj("ArrayHandler").AddComponent<ArrayHandler>();
        // Each wardrobe and makeup array holds four 8-pixel shades; backgroundArray holds three.
        arrays.ClothArray = Shades("Cloth", 4);
        arrays.hair_Array = Shades("Hair", 4);
        arrays.necklaceJewallryArray = Shades("Necklace", 4);
        arrays.sandleArray = Shades("Sandle", 4);
        arrays.earringJewallryArray = Shades("Earring", 4);
        arrays.backgroundArray = Shades("Background", 3);
        arrays.GlovesArray = Shades("Gloves", 4);
        arrays.Heardwear = Shades("Headwear", 4);
        // The three particle objects are children of the ArrayHandler.
        arrays.partical = Many("partical", 3, (n, i) => Obj(n, arrays.transform));
        arrays.EyeLensArray = Shades("EyeLens", 4);
        arrays.BlushArray = Shades("Blush", 4);
        arrays.EyeShadowArray = Shades("EyeShadow", 4);
        arrays.EyeLaeshesArray = Shades("EyeLashes", 4);
        arrays.LipArray = Shades("Lip", 4);

        // GoogleAdvertise's Awake keeps its object across scene loads with DontDestroyOnLoad, so
        // the ad wrapper outlives the splash scene.
        Obj("GoogleAdvertise").AddComponent<GoogleAdvertise>();
        Obj("EvtetixAdsScript").AddComponent<EvtetixAdsScript>();
        Obj("K9NativeSystem").AddComponent<K9NativeSystem>();
        Menu();
    }

    static void Spa()
    {
        // Spa uses four pages and keeps no reference to the snapper.
        Pages(4);
        var spa = Obj("SpaMaskChanger").AddComponent<SpaMaskChanger>();
        spa.horizontalMovement = Obj("horizontalMovement", null, 0, -850, 1000).AddComponent<ScrollRect>();
        spa.horizontalMovement.content = (RectTransform)Obj("toolsContent", spa.horizontalMovement.transform).transform;
        // Size 512 matches the 512 overlay; with the pivot at zero, the texture's pixel 0,0 lies
        // at x -256, the way Overlay places the makeup layers.
        spa.DrawArea_1 = Img("DrawArea_1", null, -256, 0, 512, SpaOverlay);
        spa.DrawArea_1.rectTransform.pivot = Vector2.zero;
        // The Shower tag matches the shower tool's tag.
        spa.DrawArea_1.tag = "Shower";
        Collider(spa.DrawArea_1.gameObject, false);
        spa.DrawArea_1.gameObject.AddComponent<Animator>().enabled = false;
        // Both foam sprites are 512, the same size as the draw area they cover.
        spa.soapFoamSprite = Solid("SoapFoam", 512, new Color(1, 1, 1, 0.8f));
        spa.CreamFoamSprite = Solid("CreamFoam", 512, new Color(1, 0.9f, 0.6f, 1));
        spa.Pimple_Reduced = Solid("Pimple_Reduced", 8, Color.white);
        spa.CircleRadius = 20;

        // pimple0 sits at x -100 and pimple1 at x 100 under a parent at y 300; each child gets its
        // own 8-pixel texture, and PimpleTool receives the parent.
        var pimple = Obj("pimple", null, 0, 300);
        foreach (var x in new[] { -100, 100 })
        {
            var p = Img("pimple" + (x > 0 ? 1 : 0), pimple.transform, x, 0, 40, Solid("Pimple", 8, Color.white));
            p.tag = "Pimple";
            Collider(p.gameObject, false);
            p.gameObject.AddComponent<Animator>().enabled = false;
        }
        var eyebrows = Img("Eyebrows", null, 0, 400, 400);
        // sides[1] is a hidden bare-brow layer; only sides[0] and sides[2] get hairs and go to the
        // remover.
        var sides = new[] { Obj("Eyebrow_Left", eyebrows.transform, -120, 0), Obj("EyebrowsBare", eyebrows.transform, 0, 0, 100, false), Obj("Eyebrow_Right", eyebrows.transform, 120, 0) };
        foreach (var side in new[] { sides[0], sides[2] })
            for (int i = 0; i < 2; i++)
            {
                // Substring(8, 1) takes the letter after "Eyebrow_", so the hairs are hairL0,
                // hairL1, hairR0 and hairR1, placed at x -20 and 20.
                var hair = Obj("hair" + side.name.Substring(8, 1) + i, side.transform, i * 40 - 20, 0, 20);
                hair.tag = "EyeBrow";
                hair.AddComponent<Rigidbody>();
                Collider(hair, false);
            }
        var body = Img("body", null, 0, -400, 400);
        // The body is tinted light grey and tagged Powder to match talkamPowder.
        body.color = new Color32(225, 225, 225, 255);
        body.tag = "Powder";
        Collider(body.gameObject, false);

        // The seven tools sit in a row at y -800, 150 apart from x -450; the soap and cream-brush
        // tools are untagged.
        spa.actualSoapTool = Tool("actualSoapTool", -450, -800);
        spa.CramBrushTool = Tool("CramBrushTool", -300, -800);
        spa.showerToo = Tool("showerToo", -150, -800, "Shower");
        spa.showerToo.AddComponent<SpaWasherTool>();
        spa.SteamTool = Tool("SteamTool", 0, -800, "Steam");
        // The steam and talcum tools start with their tips hidden.
        spa.SteamTool.transform.GetChild(0).gameObject.SetActive(false);
        spa.SteamTool.AddComponent<SpaSteamFace>();
        spa.PimpleTool = Tool("PimpleTool", 150, -800, "Pimple");
        spa.PimpleTool.AddComponent<PimpleSpaRemover>().pimple = pimple;
        spa.EyebrowTool = Tool("EyebrowTool", 300, -800, "EyeBrow");
        var remover = spa.EyebrowTool.AddComponent<EyebrowSpaRemover>();
        remover.Eyebrows = eyebrows.gameObject;
        remover.Eyebrow_Left = sides[0];
        remover.Eyebrow_Right = sides[2];
        spa.talkamPowder = Tool("talkamPowder", 450, -800, "Powder");
        spa.talkamPowder.transform.GetChild(0).gameObject.SetActive(false);
        spa.talkamPowder.AddComponent<SpaTalcumPowder>().body = body.gameObject;
        // Only these five tools get an enabled collider; the soap and cream-brush tools get none.
        foreach (var tool in new[] { spa.showerToo, spa.SteamTool, spa.PimpleTool, spa.EyebrowTool, spa.talkamPowder }) Collider(tool);

        // The long-press buttons sit one row lower, at y -900, under their tools, and each sends
        // its own name to LongButtonPress.
        spa.soapDisapper = LongPress("Soap", -450, -900, () => spa.LongButtonPress("Soap"));
        spa.CreamDisapper = LongPress("Brush", -300, -900, () => spa.LongButtonPress("Brush"));
        spa.showerButtonDisapp = LongPress("Shower", -150, -900, () => spa.LongButtonPress("Shower"));
        // A tip is added to the shower button as well, as its child.
        Obj("ShowerTip", spa.showerButtonDisapp.transform, 0, 0, 20);
        spa.SteamDisapper = LongPress("FaceSteam", 0, -900, () => spa.LongButtonPress("FaceSteam"));
        spa.PimpleRemoverBtn = LongPress("PimpleEraser", 150, -900, () => spa.LongButtonPress("PimpleEraser"));
        spa.EyebrowBtn = LongPress("EyeBrowEraser", 300, -900, () => spa.LongButtonPress("EyeBrowEraser"));
        spa.talcumPowdersBtn = LongPress("CottonPowder", 450, -900, () => spa.LongButtonPress("CottonPowder"));
        Menu();
    }

    static void Makeup()
    {
        // The snapper is kept here because every changer needs it.
        var snap = Pages(6);
        var lens = Obj("LensMakeupChanger").AddComponent<LensMakeupChanger>();
        // The lens at 60,300 lines up with the position marker made below.
        lens.RightLens = Img("RightLens", null, 60, 300, 40);
        lens.LensPanelGO = Obj("LensPanelGO", null, 0, -700, 600, false);
        lens.LensScrollbar = Bar("LensScrollbar", lens.LensPanelGO.transform);
        lens.selectParticles = Obj("selectParticles", lens.transform);
        lens.position = Obj("position", null, 60, 300).transform;

        var blush = Obj("BlushMakeupChanger").AddComponent<BlushMakeupChanger>();
        blush.stopHorizontalMovement = snap;
        // Each of the four changers gets the same layout: a 256 overlay from Overlay, a brush at x
        // -400, a remover at x 400, radius 10, and four 256 sprites that match the overlay's size.
        blush.foundationImage = Overlay("foundationImage", FoundationOverlay);
        blush.brush = Tool("brush", -400, -700);
        blush.foundationEraser = Tool("foundationEraser", 400, -700);
        blush.circleRadius = 10;
        blush.foundationSprits = Shades("Blush", 4, 256);
        blush.brushSprits = Shades("BlushBrush", 4);
        // Four buttons at x -150, -50, 50 and 150; each lambda gets its own i, so Blush2 calls
        // LongButtonPress(2).
        blush.foundationGO = Many("Blush", 4, (n, i) => LongPress(n, i * 100 - 150, -850, () => blush.LongButtonPress(i)));
        // The end position sits 50 above the brush's starting point.
        blush.foundationEndAnimPos = (RectTransform)Obj("foundationEndAnimPos", null, -400, -650).transform;

        var lashes = Obj("EyeLeashesMakeupChanger").AddComponent<EyeLeashesMakeupChanger>();
        lashes.stopHorizontalMovement = snap;
        lashes.EyeLashesImage = Overlay("EyeLashesImage", LashesOverlay);
        lashes.EyeLashesBrush = Tool("EyeLashesBrush", -400, -700);
        lashes.Remover = Tool("Remover", 400, -700);
        lashes.circleRadius = 10;
        lashes.EyelashesSprite = Shades("Lashes", 4, 256);
        lashes.EyeLashesBrushSprite = Shades("LashesBrush", 4);
        lashes.EyeLashesButtons = Many("Lashes", 4, (n, i) => LongPress(n, i * 100 - 150, -850, () => lashes.LongButtonPressed(i)));
        lashes.EyeLinerEndAnimPos = (RectTransform)Obj("EyeLinerEndAnimPos", null, -400, -650).transform;

        var shadow = Obj("EyeShadowMakeupChanger").AddComponent<EyeShadowMakeupChanger>();
        shadow.stopHorizontalMovement = snap;
        shadow.eyeBackImage = Overlay("eyeBackImage", ShadowOverlay);
        shadow.ShadowBrushGO = Tool("ShadowBrushGO", -400, -700);
        shadow.shadowRemover = Tool("shadowRemover", 400, -700);
        shadow.shadowRadius = 10;
        shadow.ShadowSprite = Shades("Shadow", 4, 256);
        shadow.eyeBrushSprits = Shades("ShadowBrush", 4);
        shadow.eyeShadowImage = Many("Shadow", 4, (n, i) => LongPress(n, i * 100 - 150, -850, () => shadow.LongButtonPressed(i)));
        shadow.EyeShadowEndAnimPos = (RectTransform)Obj("EyeShadowEndAnimPos", null, -400, -650).transform;

        var lip = Obj("LipStickMakeupChanger").AddComponent<LipStickMakeupChanger>();
        lip.stopHorizontalMovement = snap;
        lip.LipsTickActualImage = Overlay("LipsTickActualImage", LipOverlay);
        lip.LipstickGO = Tool("LipstickGO", -400, -700);
        lip.LipstickRemover = Tool("LipstickRemover", 400, -700);
        lip.circleRadius = 10;
        lip.LipSprites = Shades("Lip", 4, 256);
        lip.LipStickSprite = Shades("LipStick", 4);
        lip.OriginalLipstickButtons = Many("Lip", 4, (n, i) => LongPress(n, i * 100 - 150, -850, () => lip.LongButtonPress(i)));
        lip.LipstickPos = (RectTransform)Obj("LipstickPos", null, -400, -650).transform;

        var tools = Obj("ButtonToolSelection").AddComponent<ButtonToolSelection>();
        // Five hidden inventory panels at x 450, each with its own scrollbar child
        // InventoryPanelScroll0 to InventoryPanelScroll4.
        tools.InventoryPanelSelection = Many("InventoryPanelSelection", 5, (n, i) => Obj(n, null, 450, 0, 150, false));
        tools.InventoryPanelScroll = tools.InventoryPanelSelection.Select((p, i) => Bar("InventoryPanelScroll" + i, p.transform)).ToArray();
        Menu();
    }

    /// <summary>A makeup overlay at the face, its texture's pixel 0,0 at its position.</summary>
    static Image Overlay(string name, Sprite sprite)
    {
        // With the pivot at zero and size 256, the overlay spans x -128 to 128 and y 0 to 256,
        // centred horizontally.
        var image = Img(name, null, -128, 0, 256, sprite);
        image.rectTransform.pivot = Vector2.zero;
        return image;
    }

    static void Dressup()
    {
        var cloth = Obj("ClothChangerScript").AddComponent<ClothChangerScript>();
        // Every clothing image is a child of Girl, the same object BottomToolSelection receives.
        var girl = Obj("Girl");
        cloth.Dress1 = Img("Dress1", girl.transform, 0, -200, 400);
        cloth.Hair1 = Img("Hair1", girl.transform, 0, 300, 300);
        cloth.Shoes1 = Img("Shoes1", girl.transform, 0, -700);
        cloth.Necklace1 = Img("Necklace1", girl.transform, 0, 100);
        cloth.EarringLeft1 = Img("EarringLeft1", girl.transform, -80, 250, 20);
        cloth.Purse = Img("Purse", girl.transform, 200, -200);
        cloth.goggles = Img("goggles", girl.transform, 0, 300);
        cloth.gloves = Img("gloves", girl.transform, 200, -100);
        cloth.headWears = Img("headWears", girl.transform, 0, 450);
        cloth.rEyeLens = Img("rEyeLens", girl.transform, 60, 300, 40);
        // NonImage is a fully clear 8-pixel sprite.
        cloth.NonImage = Solid("NonImage", 8, Color.clear);
        cloth.selectParticles = Obj("selectParticles", cloth.transform);
        // Eight markers run down from y 400 in steps of 120, reaching y -440 at position7.
        cloth.position = Many("position", 8, (n, i) => Obj(n, girl.transform, 0, 400 - i * 120).transform);

        var bottom = Obj("BottomToolSelection").AddComponent<BottomToolSelection>();
        // Four hidden inventory panels at y -750, each with its own scrollbar.
        bottom.InventoryPanelSelection = Many("InventoryPanelSelection", 4, (n, i) => Obj(n, null, 0, -750, 150, false));
        bottom.InventoryPanelScroll = bottom.InventoryPanelSelection.Select((p, i) => Bar("InventoryPanelScroll" + i, p.transform)).ToArray();
        bottom.menuScrollBar = Bar("menuScrollBar");
        bottom.Girl = girl;
        // Here the pages are built after the clothing and bottom-bar objects, so they come later
        // in the scene's object order.
        Pages(3);
        Menu();
    }

    static void ReadyScene()
    {
        var doll = Obj("FinalDollScript").AddComponent<FinalDollScript>();
        doll.Bg = Img("Bg", null, 0, 0, 1000);
        string[] parts = { "blush", "lips", "eyeLeash", "eyeBack", "rEyeLens", "gloves", "headwears", "dress", "hair", "shoes", "necklace", "earring" };
        // Twelve images stacked from y 600 down in steps of 100 to -500; the tuple assignments
        // below give images[k] to the field named by parts[k].
        var images = parts.Select((n, i) => Img(n, null, 0, 600 - i * 100)).ToArray();
        (doll.blush, doll.lips, doll.eyeLeash, doll.eyeBack, doll.rEyeLens, doll.gloves) = (images[0], images[1], images[2], images[3], images[4], images[5]);
        (doll.headwears, doll.dress, doll.hair, doll.shoes, doll.necklace, doll.earring) = (images[6], images[7], images[8], images[9], images[10], images[11]);
        (doll.foundationSprite, doll.LipStickSprite, doll.eyeBrowsSprite, doll.eyeShadowSprite) = (FoundationOverlay, LipOverlay, LashesOverlay, ShadowOverlay);
        // The three particle objects are children of FinalDollScript, all at y 500.
        doll.particles = Many("particles", 3, (n, i) => Obj(n, doll.transform, 0, 500));

        var shot = Obj("ScreenShotAndShare").AddComponent<ScreenShotAndShare>();
        // The screenshot panel starts hidden, and its tap-to-close layer is a full-size Button
        // child.
        shot.ScreenShotPanel = Obj("ScreenShotPanel", null, 0, 0, 900, false);
        shot.ScreenShotImage = Img("ScreenShotImage", shot.ScreenShotPanel.transform, 0, 0, 800);
        // Two close buttons at x -100 and 100.
        shot.CloseOtherBtn = Many("CloseOtherBtn", 2, (n, i) => Img(n, null, i * 200 - 100, -850).gameObject);
        shot.CloseOtherPanel = new[] { Obj("CloseOtherPanel0", null, 0, 850, 600) };
        shot.TapClosePanel = Obj("TapClosePanel", shot.ScreenShotPanel.transform, 0, 0, 900);
        shot.TapClosePanel.AddComponent<Button>();

        // PinchZoomPan gets a new Canvas on an object of its own.
        Obj("PinchZoomPan").AddComponent<PinchZoomPan>().canvas = Obj("canvas").AddComponent<Canvas>();
        Obj("NativeSharehandler").AddComponent<NativeSharehandler>();
        Obj("MainCamera").AddComponent<Camera>();
        Obj("GameManager").AddComponent<GameManager>().bottomPanels =
            new[] { (RectTransform)Obj("bottomPanels0", null, 0, -850, 200).transform };
        Menu();
    }
}
