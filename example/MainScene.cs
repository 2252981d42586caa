// The engine's part that the Unity editor would hold: the main scene and the panel prefabs, built in
// code with the objects and inspector values that the game's code looks up or reads (inspector art
// is a blank placeholder), and the player's input: taps on the panel on top and the serving drag.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using State = GameNavigationController.GameState;

public static class MainScene
{
    static readonly string[] rewards = { "Sauce", "Lettuce", "Cheese", "Cheese", "Patty", "Hair", "Dress", "Cap", "Scarf" };
    /// <summary>
    /// Three category names. Each becomes a blank texture in categoryArt, a text in the SurprizeBox
    /// and one watch-video button in the store.
    /// </summary>
    static readonly string[] categoryNames = { "Veggies Category", "Eggs Category", "Bacons Category" };
    /// <summary>
    /// Filled in Load before any panel is built. The kitchen's SurprizeBox and the store share this
    /// one array.
    /// </summary>
    static Texture[] categoryArt;

    /// <summary>
    /// Builds the scene and its prefabs, and starts the scene: its objects wake.
    /// </summary>
    public static void Load()
    {
        Host.loading = true;
        categoryArt = categoryNames.Select(Art).ToArray();

        GameObject manager = new GameObject("GameManager");
        manager.tag = "GameManager";
        manager.AddComponent<GameManager>();

        GameObject sound = new GameObject("SoundManager");
        // This first AudioSource is left unassigned. The second one, added below, becomes the loop
        // source, so the two are separate components.
        sound.AddComponent<AudioSource>();
        SoundManager soundManager = sound.AddComponent<SoundManager>();
        soundManager.inGameLoopAudioSource = sound.AddComponent<AudioSource>();
        soundManager.isMultipleSounds = true;
        // Every public AudioClip field of SoundManager is found by reflection and filled with a
        // clip named after the field. AudioClip.Create(name, 44100 samples, 1 channel, 44100 Hz,
        // no streaming) gives one second of mono audio.
        foreach (FieldInfo clip in typeof(SoundManager).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
            clip.SetValue(soundManager, AudioClip.Create(clip.Name, 44100, 1, 44100, false));

        GameObject purchases = new GameObject("InAppPurchases");
        purchases.AddComponent<InAppPurchases>();

        AdvertisementManager ads = new GameObject("AdvertisementManager").AddComponent<AdvertisementManager>();
        // These ad-unit ids are inspector values that AdvertisementManager reads in its Start, so
        // they must be set here before the scene starts.
        ads.bannerAdUnitId = "menu-banner";
        ads.interstitialAdUnitId = "game-over-interstitial";
        ads.rewardedVideoAdUnitId = "unlock-video";

        DailyBonusZalvoVo bonus = new GameObject("DailyBonus").AddComponent<DailyBonusZalvoVo>();
        // One 24-hour slot per reward, so nine entries, the same length as itemsName and
        // itemsTextures.
        bonus.hoursSlots = rewards.Select(r => 24).ToArray();
        bonus.itemsName = rewards;
        // Loaded from Resources in the same order as rewards. A path with no asset gives a null
        // entry rather than an error.
        bonus.itemsTextures = new[] { "BunItems/Sauce3", "BunItems/Lettuce3", "BunItems/Cheese3", "BunItems/Cheese4", "BunItems/Patty3", "hair/3", "FullDress/3", "caps/3", "scarf/3" }
            .Select(Resources.Load<Texture2D>).ToArray();
        bonus.DBitemsCount = rewards.Length;

        GameObject shine = new GameObject("ShineParticles");
        shine.AddComponent<ParticleEmitter>();
        shine.AddComponent<AudioSource>().clip = AudioClip.Create("shine", 44100, 1, 44100, false);
        shine.AddComponent<EmitShineParticles>();

        GameNavigationController navigation = new GameObject("UI Root").AddComponent<GameNavigationController>();
        // Sixteen prefabs, one per GameState. The controller's Prefab lookup returns the first
        // prefab whose state matches, and null when none does. A state missing from this array
        // would therefore fail when it is pushed.
        navigation.panels = new[] { MainMenu(), Panel<SelectionScreenPanel>(State.SelectionScene, false), Kitchen(), Toppings(), Eating(), Dressup(), Serving(),
            Panel<PrivacyPolicyPanel>(State.PrivacyPolicy, true), DailyBonus(), Wheel(), Rate(), Store(), WatchVideo(),
            Panel<TryLaterVideoPopup>(State.TryLaterVideoPopUp, true), Congratz(), StoreCongratz() };

        // Only these seven roots are passed. The panel prefabs and the kitchen's BurgerPiece
        // template are made as root objects but are not among them.
        Host.Load(manager, sound, purchases, ads.gameObject, bonus.gameObject, shine, navigation.gameObject);
    }

    /// <summary>
    /// A null parent leaves the object at the scene root; the prefabs and templates use this. The
    /// active flag is set on the new object itself.
    /// </summary>
    static GameObject Child(GameObject parent, string name, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
            go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    static T Add<T>(GameObject parent, string name, bool active = true) where T : Component
    {
        return Child(parent, name, active).AddComponent<T>();
    }

    static UITexture Tex(GameObject parent, string name, Texture texture, bool active = true)
    {
        UITexture widget = Add<UITexture>(parent, name, active);
        widget.mainTexture = texture;
        return widget;
    }

    static UILabel Label(GameObject parent, string name)
    {
        return Add<UILabel>(parent, name);
    }

    /// <summary>
    /// A blank 64×64 texture whose name is all that tells the pieces of placeholder art apart; Show
    /// prints that name.
    /// </summary>
    static Texture Art(string name)
    {
        return new Texture2D(64, 64) { name = name };
    }

    static GameObject[] Children(GameObject parent, params string[] names)
    {
        return names.Select(n => Child(parent, n)).ToArray();
    }

    /// <summary>
    /// Numbered("Egg", 4) gives Egg1 to Egg4. Numbered("", 7) gives "1" to "7", the names of the
    /// dress-up items.
    /// </summary>
    static string[] Numbered(string prefix, int count)
    {
        return Enumerable.Range(1, count).Select(i => prefix + i).ToArray();
    }

    /// <summary>
    /// Grid buttons showing their item's art, each with a collider and, where the item can be
    /// locked, its lock overlay as child 0.
    /// </summary>
    static GameObject[] Items(GameObject grid, string folder, string[] names, bool lockable = true)
    {
        // Each item loads folder plus name, so "BunItems/" and "Egg1" load "BunItems/Egg1". The
        // Lock child is created active and is the item's only child.
        return names.Select(n =>
        {
            GameObject item = Tex(grid, n, Resources.Load<Texture>(folder + n)).gameObject;
            item.AddComponent<BoxCollider>();
            if (lockable)
                Child(item, "Lock");
            return item;
        }).ToArray();
    }

    /// <summary>
    /// Each prefab is a root object with a UIPanel added ahead of the panel script. The state and
    /// isPopup set here are what GameNavigationController matches and tests.
    /// </summary>
    static T Panel<T>(State state, bool popup) where T : BasePanel
    {
        GameObject go = Child(null, typeof(T).Name);
        go.AddComponent<UIPanel>();
        T panel = go.AddComponent<T>();
        panel.state = state;
        panel.isPopup = popup;
        return panel;
    }

    /// <summary>
    /// Always a popup. Its TweenAlpha fades to 0 but is disabled, so nothing fades until the panel
    /// enables it.
    /// </summary>
    static T Fading<T>(State state) where T : BasePanel
    {
        T panel = Panel<T>(state, true);
        TweenAlpha fade = panel.gameObject.AddComponent<TweenAlpha>();
        fade.to = 0;
        fade.enabled = false;
        return panel;
    }

    static BasePanel MainMenu()
    {
        MainMenuPanel p = Panel<MainMenuPanel>(State.MainMenu, false);
        p.musicOn = Child(p.gameObject, "MusicOn");
        // Music starts shown as on: MusicOn is active and MusicOff inactive.
        p.musicOff = Child(p.gameObject, "MusicOff", false);
        return p;
    }

    static BasePanel Kitchen()
    {
        BurgurMakingPanel p = Panel<BurgurMakingPanel>(State.BurgurMakingPanel, false);
        GameObject go = p.gameObject;
        p.baseBun = Tex(go, "BaseBun", Resources.Load<Texture>("BunItems/0.0"));
        p.itemsParent = Child(go, "Burger");
        // This piece template sits at the scene root rather than under the panel. When the panel
        // is copied, the copy still points at this one template instead of at a copy of it.
        p.bunItems = Child(null, "BurgerPiece");
        p.bunItems.AddComponent<UITexture>();

        p.mainGripPanel = Child(go, "MainGrid");
        GameObject categories = Child(p.mainGripPanel, "Categories");
        categories.AddComponent<UIGrid>();
        // Sauce, Lettuce, Cheese, Patty (i < 4) and Bun (i == 7) start active; Veggies, Egg and
        // Bacon (i = 4 to 6) start hidden. Each button gets hidden Lock and New children.
        p.categories = new[] { "Sauce", "Lettuce", "Cheese", "Patty", "Veggies", "Egg", "Bacon", "Bun" }.Select((name, i) =>
        {
            GameObject button = Child(categories, name, i < 4 || i == 7);
            Child(button, "Lock", false);
            Child(button, "New", false);
            return button;
        }).ToArray();

        p.sidePanel = Child(go, "SidePanel");
        p.sideGrids = new[] { "Bun", "Egg", "Veggies", "Bacon", "Patty", "Sauce", "Lettuce", "Cheese" }.Select((name, i) => Child(p.sidePanel, name + "Grid", i == 0)).ToArray();
        // Bun items have no Lock child. Their names "0.0" to "3.0" match the base bun's texture
        // "BunItems/0.0".
        p.bunGridItems = Items(p.sideGrids[0], "BunItems/", new[] { "0.0", "1.0", "2.0", "3.0" }, false);
        p.eggGridItems = Items(p.sideGrids[1], "BunItems/", Numbered("Egg", 4));
        p.veggiesGridItems = Items(p.sideGrids[2], "BunItems/", Numbered("Veggies", 10));
        p.baconGridItems = Items(p.sideGrids[3], "BunItems/", Numbered("Bacon", 4));
        p.pattyGridItems = Items(p.sideGrids[4], "BunItems/", Numbered("Patty", 4));
        p.sauceGridItems = Items(p.sideGrids[5], "BunItems/", Numbered("Sauce", 4));
        p.letuceGridItems = Items(p.sideGrids[6], "BunItems/", Numbered("Lettuce", 4));
        p.CheeseGridItems = Items(p.sideGrids[7], "BunItems/", Numbered("Cheese", 4));

        p.delButton = Child(go, "Delete");
        // The delete button's scale (to 1.2×) and rotation (to 15° on z) tweens are added
        // disabled, so they play only when the panel enables them.
        p.delButton.AddComponent<TweenScale>().enabled = false;
        p.delButton.GetComponent<TweenScale>().to = new Vector3(1.2f, 1.2f, 1);
        p.delButton.AddComponent<TweenRotation>().enabled = false;
        p.delButton.GetComponent<TweenRotation>().to = new Vector3(0, 0, 15);
        UITexture red = Tex(go, "Red", Art("Red"));
        // The red overlay starts fully transparent, and its alpha tween, aimed at 0, is added
        // disabled.
        red.alpha = 0;
        p.red = red.gameObject.AddComponent<TweenAlpha>();
        p.red.to = 0;
        p.red.enabled = false;
        p.redScreen = Child(go, "RedScreen", false);
        p.nextButton = Child(go, "Next", false);
        p.setting = Child(go, "Setting");
        p.frame = Child(go, "Frame", false);
        // The five end-of-round buttons sit under Frame, which starts hidden. Only the Logo, also
        // hidden, is listed as onButton.
        p.offButton = Children(p.frame, "Eat", "Share", "Home", "Replay", "MoreGames");
        p.onButton = new[] { Child(p.frame, "Logo", false) };

        SurprizeBox box = Add<SurprizeBox>(go, "SurprizeBox");
        // The box's scale tween starts from zero size.
        box.gameObject.AddComponent<TweenScale>().from = Vector3.zero;
        box.categoriesText = categoryNames;
        box.categoriesTextures = categoryArt;
        return p;
    }

    static BasePanel Toppings()
    {
        AddOnPanel p = Panel<AddOnPanel>(State.AddOnPanel, true);
        p.backGroundTex = Tex(p.gameObject, "Background", Resources.Load<Texture>("BG/1"));
        p.tableTex = Tex(p.gameObject, "Table", Resources.Load<Texture>("Table/1"));
        p.burgurPanel = Child(p.gameObject, "BurgerHolder");
        // Drink and fries start hidden with no texture; the panel supplies both.
        p.drink = Tex(p.gameObject, "Drink", null, false);
        p.fries = Tex(p.gameObject, "Fries", null, false);
        p.itemsToTurnOff = new[] { Child(p.gameObject, "Buttons") };
        return p;
    }

    static BasePanel Eating()
    {
        BurgurEatingPanel p = Panel<BurgurEatingPanel>(State.BurgurEatingPanel, false);
        // All four eating-scene textures start empty.
        p.backGroundTex = Tex(p.gameObject, "Background", null);
        p.tableTex = Tex(p.gameObject, "Table", null);
        p.drink = Tex(p.gameObject, "Drink", null);
        p.fries = Tex(p.gameObject, "Fries", null);
        return p;
    }

    static BasePanel Dressup()
    {
        DressupPanel p = Panel<DressupPanel>(State.DressUpPanel, false);
        GameObject girl = Child(p.gameObject, "Girl");
        // The five default outfit textures are blank art, and each of the girl's texture slots
        // starts showing its default.
        p._defaultcap = Art("DefaultCap");
        p._defaultdress = Art("DefaultDress");
        p._defaulthair = Art("DefaultHair");
        p._defaultscarf = Art("DefaultScarf");
        p._defaultshoes = Art("DefaultShoes");
        p.capTexture = Tex(girl, "CapTexture", p._defaultcap);
        p.fullDressTexture = Tex(girl, "DressTexture", p._defaultdress);
        p.hairsTexture = Tex(girl, "HairTexture", p._defaulthair);
        p.scarfTexture = Tex(girl, "ScarfTexture", p._defaultscarf);
        p.shoesTexture = Tex(girl, "ShoesTexture", p._defaultshoes);
        p.defaultHair = Child(girl, "DefaultHair");

        p.sideGrid = Child(p.gameObject, "SideGrid");
        string[] kinds = { "Caps", "Dress", "Hair", "Scarf", "Shoes" };
        string[] folders = { "caps/", "FullDress/", "hair/", "scarf/", "shoes/" };
        // Five scrolls, one per kind; only CapsScroll (i == 0) starts active.
        p.sideGridScrolls = kinds.Select((k, i) => Child(p.sideGrid, k + "Scroll", i == 0)).ToArray();
        GameObject[] grids = p.sideGridScrolls.Select((s, i) => Child(s, kinds[i] + "Grid")).ToArray();
        foreach (GameObject grid in grids)
            grid.AddComponent<UIWrapContent>().enabled = false;
        // Each grid gets seven lockable items loaded from its folder, for example "caps/1" to
        // "caps/7"; index i pairs kinds, folders and grids.
        GameObject[][] items = grids.Select((g, i) => Items(g, folders[i], Numbered("", 7))).ToArray();
        p.capsGrid = grids[0];
        p.dressCrid = grids[1];
        p.hairGrid = grids[2];
        p.scarfGrid = grids[3];
        p.shoeGrid = grids[4];
        p.capsInGrid = items[0];
        p.dressInGrid = items[1];
        p.hairInGrid = items[2];
        p.scarfInGrid = items[3];
        p.shoesInGrid = items[4];

        p.bottomGrid = Child(p.gameObject, "BottomGrid");
        // The five bottom buttons exist for taps to find by name but are not stored on the panel.
        Children(p.bottomGrid, "Cap", "Dress", "Hair", "Scarf", "Shoe");
        p.nextButtom = Child(p.gameObject, "Next", false);
        p.deleteButton = Child(p.gameObject, "Delete");
        p.settingPanel = Child(p.gameObject, "Setting");
        p.finalPanel = Child(p.gameObject, "FinalPanel", false);
        p.offButton = Children(p.finalPanel, "Share", "Home", "Replay");
        p.onButton = new[] { Child(p.finalPanel, "Logo", false) };
        return p;
    }

    static BasePanel Serving()
    {
        ServingPanel p = Panel<ServingPanel>(State.ServingPanel, false);
        GameObject go = p.gameObject;
        // Inspector values of ServingPanel: a 60 allowed time, two timer speeds and a 2 animation
        // duration.
        p.timeAllowed = 60;
        p.timerSpeed1 = 0.002f;
        p.timerSpeed2 = 0.004f;
        p.animationDuration = 2;
        // Three empty entries, each -1.
        p.pessangersList = new List<int> { -1, -1, -1 };
        p.servingBg = Child(go, "ServingBg");
        p.servingBg.AddComponent<BoxCollider>();
        p.timeText = Label(go, "Time");
        p.blueCircle = Tex(go, "BlueCircle", Art("BlueCircle"));
        // The blue circle and the progress bar start with a fill of 0.
        p.blueCircle.fillAmount = 0;
        p.progressBar = Tex(go, "ProgressBar", Art("ProgressBar"));
        p.progressBar.fillAmount = 0;

        GameObject seats = Child(go, "Passengers");
        GameObject circles = Child(go, "RedCircles");
        GameObject hints = Child(go, "Tuts");
        p.pessangers = new GameObject[6];
        p.redCircle = new UITexture[6];
        p.tuts = new GameObject[6];
        p.pos = new Vector3[6];
        // Six seats named "0" to "5", which Drop finds as "Passengers/0" and so on. pos[i] runs 80
        // apart from y 200 (i = 0) down to y −200 (i = 5).
        for (int i = 0; i < 6; i++)
        {
            p.pessangers[i] = Child(seats, i.ToString());
            // The seat collider starts disabled, so Drop gives a dish to a passenger only after
            // the panel enables that seat's collider.
            p.pessangers[i].AddComponent<BoxCollider>().enabled = false;
            Children(p.pessangers[i], "Passenger");
            // Each seat holds hidden Sandwitch and Burger children next to its Passenger.
            Child(p.pessangers[i], "Sandwitch", false);
            Child(p.pessangers[i], "Burger", false);
            p.redCircle[i] = Tex(circles, i.ToString(), Art("RedCircle"), false);
            p.tuts[i] = Child(hints, i.ToString(), false);
            p.pos[i] = new Vector3(0, 200 - 80 * i, 0);
        }

        // This red screen is not a panel field; it reaches the panel only through each OrderServe
        // below.
        GameObject redScreen = Child(go, "RedScreen", false);
        p.sidePanel = Child(go, "SidePanel");
        p.grid = Child(p.sidePanel, "Grid");
        p.grid.AddComponent<TweenPosition>().enabled = false;
        // Meal "1" carries BurgerMeal art and meal "2" SandwichMeal art. Drop finds them as
        // "Grid/1" and "Grid/2".
        foreach (string meal in new[] { "1", "2" })
        {
            OrderServe serve = Tex(p.grid, meal, Art(meal == "1" ? "BurgerMeal" : "SandwichMeal")).gameObject.AddComponent<OrderServe>();
            serve.gameObject.AddComponent<BoxCollider>();
            // Both meals share the panel's six red circles and its progress bar.
            serve.redCircle = p.redCircle;
            serve.progressBar = p.progressBar;
            serve.redscreen = redScreen;
        }
        p.bottomPanel = Child(go, "BottomPanel");
        p.settingPanel = Child(go, "Setting");
        p.airHostess = Child(go, "AirHostess");
        p.airHostess.AddComponent<UI2DSpriteAnimation>();
        p.handNavigation = Child(go, "HandNavigation", false);
        p.instructionPanel = Child(go, "Instructions");
        p.frame = Child(go, "Frame", false);
        p.youWin = Child(p.frame, "YouWin", false);
        p.youLose = Child(p.frame, "YouLose", false);
        // The end buttons sit under Frame with hidden YouWin and YouLose banners, and the hidden
        // Logo is listed as onButton.
        p.offButton = Children(p.frame, "Share", "Home", "Replay");
        p.onButton = new[] { Child(p.frame, "Logo", false) };
        return p;
    }

    static BasePanel DailyBonus()
    {
        DailyBonusPopup p = Panel<DailyBonusPopup>(State.DailyBonusPopUp, true);
        // One hidden tick per reward, Tick0 to Tick8.
        p.tick = rewards.Select((r, i) => Child(p.gameObject, "Tick" + i, false)).ToArray();
        return p;
    }

    static BasePanel Wheel()
    {
        CongratulationPopUp p = Panel<CongratulationPopUp>(State.DailyBonusCongratulations, true);
        // The popup's position tween starts 800 units below its resting place.
        p.gameObject.AddComponent<TweenPosition>().from = new Vector3(0, -800, 0);
        p.circle = Add<TweenRotation>(p.gameObject, "Wheel");
        // The wheel spins two full turns (720°) in 3 seconds.
        p.circle.to = new Vector3(0, 0, 720);
        p.circle.duration = 3;
        p.label = Label(p.gameObject, "Label");
        p.label.text = "You won";
        p.itemTag = Label(p.gameObject, "ItemTag");
        p.numberOfItems = rewards.Length;
        p.itemNames = rewards;
        return p;
    }

    static BasePanel Rate()
    {
        RateScript p = Panel<RateScript>(State.RateUsPopUp, true);
        p.emptyStar = Art("EmptyStar");
        p.fullStar = Art("FullStar");
        p.starsRoot = Child(p.gameObject, "Stars");
        // Five stars named "1" to "5", all starting as the empty star.
        for (int i = 1; i <= 5; i++)
            Tex(p.starsRoot, i.ToString(), p.emptyStar);
        return p;
    }

    static BasePanel Store()
    {
        StorePanel p = Panel<StorePanel>(State.Store, true);
        p.itemsTextures = categoryArt;
        p.watchButtonGreyed = Art("WatchVideoGreyed");
        p.buyButtonGreyed = Art("BuyGreyed");
        // One watch button per category, such as "Watch Veggies Category", each showing the
        // WatchVideo art.
        p.watchVideoButtons = categoryNames.Select(n => Tex(p.gameObject, "Watch " + n, Art("WatchVideo"))).ToArray();
        p.buyButton = Tex(p.gameObject, "Buy", Art("Buy")).gameObject.AddComponent<UIButton>();
        // Append puts the buy button's texture last, so each of the four buttons gets a
        // BoxCollider and a UIButton.
        foreach (UITexture button in p.watchVideoButtons.Append(p.buyButton.GetComponent<UITexture>()))
        {
            button.gameObject.AddComponent<BoxCollider>();
            button.gameObject.AddComponent<UIButton>();
        }
        return p;
    }

    static BasePanel WatchVideo()
    {
        WatchVideoPopup p = Panel<WatchVideoPopup>(State.WatchVideoPopUp, true);
        p.itemToUnlockTexture = Tex(p.gameObject, "Item", null);
        p.itemToUnloclText = Label(p.gameObject, "ItemName");
        return p;
    }

    static BasePanel Congratz()
    {
        CongratzPopup p = Fading<CongratzPopup>(State.Congratulations);
        p.imageHolder = Tex(p.gameObject, "Item", null);
        p.imageName = Label(p.gameObject, "ItemName");
        return p;
    }

    static BasePanel StoreCongratz()
    {
        // This popup has only its fade and no children.
        return Fading<StoreCongratzPopup>(State.StoreCongratsPopup);
    }

    // The player's input.

    public static GameObject Top
    {
        // The open copy on top of the navigation stack. With an empty stack topPanel is null, and
        // reading gameObject throws.
        get { return GameNavigationController.Instance.topPanel.gameObject; }
    }

    /// <summary>
    /// The object under root named by a path's last name, whose ancestors hold its other names in
    /// order, e.g. "CapsGrid/4".
    /// </summary>
    public static GameObject Find(GameObject root, string path)
    {
        string[] names = path.Split('/');
        // Names after the first need not be direct parents, only ancestors in order: "CapsGrid/4"
        // matches an object "4" with a CapsGrid anywhere above it. The first match wins, and null
        // is returned when none matches.
        return Host.Tree(root, false).FirstOrDefault(go => go.name == names.Last() && Under(go.transform.parent, names, names.Length - 2));
    }

    static bool Under(Transform t, string[] names, int i)
    {
        // i counts down through the earlier names, and each ancestor that matches names[i] uses
        // that name up. A one-name path starts at i = −1 and succeeds at once. The walk may
        // continue above root.
        for (; i >= 0 && t != null; t = t.parent)
            if (t.name == names[i])
                i--;
        return i < 0;
    }

    /// <summary>
    /// A tap on a button: its handler is sent to the panel on top and its children. The argument
    /// names an object under the panel where the handler takes an object or one of its components,
    /// and is passed as written otherwise. PauseGame and UnPauseGame go to the GameManager.
    /// </summary>
    public static void Tap(string handler, string arg = null)
    {
        if (handler == "PauseGame" || handler == "UnPauseGame")
        {
            // The setting buttons send these to the scene's GameManager.
            Singleton<GameManager>.Instance.gameObject.SendMessage(handler);
            return;
        }
        GameObject panel = Top;
        // The handler's parameter type is read from the top panel's own script, public or not. A
        // handler that exists only on a child therefore always receives the raw string.
        MethodInfo method = panel.GetComponent<BasePanel>().GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        Type type = method == null ? null : method.GetParameters().Select(p => p.ParameterType).FirstOrDefault();
        object value = arg;
        // Only a GameObject or Component parameter makes the argument a path. When nothing matches
        // the path, a GameObject handler receives null and a Component lookup throws on the null
        // target.
        if (arg != null && type != null && (type == typeof(GameObject) || type.IsSubclassOf(typeof(Component))))
        {
            GameObject target = Find(panel, arg);
            value = type == typeof(GameObject) ? (object)target : target.GetComponent(type);
        }
        // Sent to the panel and every child, so each component with this method name runs it.
        panel.BroadcastMessage(handler, value);
    }

    /// <summary>
    /// The serving round's drag: the meal touches the passenger, if the passenger's collider is on,
    /// then is let go.
    /// </summary>
    public static void Drop(string meal, string passenger)
    {
        GameObject dish = Find(Top, "Grid/" + meal);
        Collider seat = Find(Top, "Passengers/" + passenger).GetComponent<Collider>();
        // OnTriggerEnter is simulated only for an enabled seat, but the release message is sent
        // either way.
        if (seat.enabled)
            dish.SendMessage("OnTriggerEnter", seat);
        dish.SendMessage("OnobjectReleased");
    }

    /// <summary>
    /// Prints the active objects of the panel on top, with their textures, texts and positions.
    /// </summary>
    public static void Show()
    {
        foreach (GameObject go in Host.Tree(Top, true))
        {
            UITexture texture = go.GetComponent<UITexture>();
            UILabel label = go.GetComponent<UILabel>();
            int depth = 0;
            // Depth counts the steps up to the top panel, so the panel prints with no indent and
            // each level below adds two spaces.
            for (Transform t = go.transform; t != Top.transform; t = t.parent)
                depth++;
            // z is dropped from the position. The texture name is shown in brackets when there is
            // one, and a label's text in quotes.
            Console.WriteLine(new string(' ', 2 * depth) + go.name + " " + (Vector2)go.transform.localPosition
                + (texture != null && texture.mainTexture != null ? " [" + texture.mainTexture.name + "]" : "")
                + (label != null ? " \"" + label.text + "\"" : ""));
        }
    }
}
