/*
 * Builds the menu and repair scenes on the shared Garage. Garage makes "LevelManager" with the
 * menu's managers and fills their arrays, then the trucks and trailers under "Trucks", the fading
 * panels, the labels, the settings toggles and each shop's buttons. Most shop buttons are linked
 * to panels through Panels, which reuses an object of the given name or makes one, then adds a
 * BotonCloseAndOpenPanelsMenu holding the names to close and to open; MenuPanels is the usual
 * list. Menu passes its four multiplayer panels to Garage and ends with MultiplayerMenu, while
 * Repair passes none and adds its own buttons and swipe. Garage ends by moving the owned-truck
 * objects under "InfoBars" by name, so all of them must be made before that step.
 */
using System;
using System.Linq;
using UnityEngine;
using static SceneKit;

public static partial class Scenes
{
    /// <summary>The menu scene.</summary>
    static void Menu()
    {
        // The four names join Garage's panel list, so they are tagged "Panel" and get the same
        // fade as the others; the repair scene has no such panels.
        Garage("PanelMP", "PanelMPCreate", "PanelMPPassword", "PanelMPServer");
        Button("BotonFireworks", typeof(BotonFireworks));
        // The question buttons differ only in their answer string, each paired with its group
        // name.
        foreach (var (name, answer) in new[] { ("ContinueGameGroup", "continue"), ("OverwriteGameGroup", "overwrite"), ("LogToFBGroup", "logToFacebook"), ("NoThanksGroup", "noThanks") })
            Button(name, typeof(ButtonParseQuestion)).GetComponent<ButtonParseQuestion>().answer = answer;
        // Runs after Garage, once the menu's objects exist.
        MultiplayerMenu();
    }

    /// <summary>The repair scene: the garage with the truck, the repair button, the way back and the swipe.</summary>
    static void Repair()
    {
        // Garage must come first: it makes the "Trucks" object that the swipe below finds by name.
        Garage();
        Make("LabelRepair", typeof(UILabel));
        Make("repairButton", typeof(repairButton));
        Make("ButtonGoMenu", typeof(ButtonGoMenu));
        // The repair swipe turns the whole "Trucks" root.
        Make("CamSwipeMenuRepair", typeof(CamSwipeMenuRepair)).GetComponent<CamSwipeMenuRepair>().rotateGO = GameObject.FindActive("Trucks");
    }

    /// <summary>A label whose text the game picks by language (LabelTraductorMenu); every language holds the same texts here.</summary>
    static GameObject Label(Transform parent, string name, params string[] texts)
    {
        // With a null parent, Make puts the label at the top of the scene; the two-argument
        // overload relies on that.
        GameObject go = Make(parent, name, typeof(UILabel), typeof(LabelTraductorMenu));
        var t = go.GetComponent<LabelTraductorMenu>();
        // As with the level's Texts, all eight languages share one array instance.
        t.spanish = t.english = t.portugues = t.german = t.turkish = t.french = t.italian = t.polish = texts;
        return go;
    }

    static GameObject Label(string name, params string[] texts) { return Label(null, name, texts); }

    /// <summary>A button: the object with its scripts and a child label, as NGUI buttons are made.</summary>
    static GameObject Button(string name, params Type[] scripts)
    {
        // The scripts go on the button itself and the UILabel on a child named "Label".
        // GetComponentInChildren<UILabel> finds that child for BotonBuyMoneyMenu further down.
        GameObject go = Make(name, scripts);
        Make(go.transform, "Label", typeof(UILabel));
        return go;
    }

    /// <summary>A BotonCloseAndOpenPanelsMenu on the object (made if need be) with its panel lists.</summary>
    static GameObject Panels(string name, string[] close, params string[] open)
    {
        // Callers mostly pass the name of a button they have just made, so that object is found
        // and reused; a name not yet in the scene, such as "ButtonSetup", gets a bare object. Each
        // call adds one more BotonCloseAndOpenPanelsMenu.
        GameObject go = GameObject.FindActive(name) ?? Make(name);
        var b = go.AddComponent<BotonCloseAndOpenPanelsMenu>();
        // The arrays are stored as given, not copied, so every button handed MenuPanels holds that
        // one array.
        b.closePanels = close;
        b.openPanels = open;
        return go;
    }

    /// <summary>
    /// The list closed on entering a shop and opened on leaving it. It names the "Trucks" root as
    /// well as two panels.
    /// </summary>
    static readonly string[] MenuPanels = { "PanelMenu", "PanelSelectTruck", "Trucks" };

    /// <summary>
    /// Materials named "Mat0" onward.
    /// </summary>
    static Material[] Mats(int n) { return Enumerable.Range(0, n).Select(i => new Material { name = "Mat" + i }).ToArray(); }

    /// <summary>
    /// 2 by 2 textures named "Tex0" onward.
    /// </summary>
    static Texture2D[] Texs(int n) { return Enumerable.Range(0, n).Select(i => new Texture2D(2, 2) { name = "Tex" + i }).ToArray(); }

    static T[] Many<T>(string prefix, int n) where T : Component
    {
        // Makes n objects, named prefix plus index and each carrying a T, and returns the
        // components in index order: Many<UIPanel>("PanelTravel", 7) gives PanelTravel0 to
        // PanelTravel6.
        return Enumerable.Range(0, n).Select(i => Make(prefix + i, typeof(T)).GetComponent<T>()).ToArray();
    }

    /// <summary>
    /// What the "Menu" and "Repair" scenes share: "LevelManager" with the menu's managers, the trucks and
    /// trailers under "Trucks", the panels (and the menu's multiplayer ones), labels, buttons and the inspector values the jobs read.
    /// </summary>
    static void Garage(params string[] mpPanels)
    {
        // The main camera is tagged so that Camera.main finds it; the cockpit camera starts
        // disabled.
        GameObject camera = Make("Main Camera", typeof(Camera), typeof(autoCamCorrectMenu));
        camera.tag = "MainCamera";
        Make("CockpitCamera", typeof(Camera)).GetComponent<Camera>().enabled = false;
        foreach (string n in new[] { "Music", "Cash", "EngineSound", "AutoCharge", "TypeWritter", "PenteSound", "TurboSound", "Shiup" })
            Make(n, typeof(AudioSource));
        Sound(null, "CatoLoop", true);

        GameObject lm = Make("LevelManager", typeof(MenuManager), typeof(PanelsManager), typeof(TruckSelection), typeof(JobManager),
            typeof(DriversManager), typeof(ModsManagerMenu), typeof(ModsManagerTrailerMenu), typeof(SuspManagerMenu), typeof(BulbsManager),
            typeof(PenteManager), typeof(BrakeAssistManager), typeof(TimeManagerMenu), typeof(MapManagerMenu), typeof(GlassModManager),
            typeof(TerrainModManager), typeof(MissionManager));
        lm.GetComponent<MenuManager>().fuelCost = 2;
        // Three house sizes; the level's two houses hold 4 and 6, entries 1 and 2 here.
        lm.GetComponent<TruckSelection>().housesSizes = new[] { 2, 4, 6 };
        var jobs = lm.GetComponent<JobManager>();
        // place has three entries, travelKm six and times two, with jobsQty 7.
        jobs.jobsQty = 7;
        jobs.place = new[] { "Mombuca", "Cardeal", "Rafard" };
        jobs.travelKm = new[] { 120, 120, 200, 200, 150, 150 };
        jobs.times = new[] { 10, 20 };
        // The four driver arrays run in parallel, one entry per driver, and drvsGroups later
        // drives the loop that makes each driver's buttons and labels.
        var drivers = lm.GetComponent<DriversManager>();
        drivers.drvsNames = new[] { "Ana", "Bruno", "Carla", "Diego" };
        drivers.drvsGroups = new[] { "A", "B", "C", "D" };
        drivers.drvRating = new[] { 0.2f, 0.4f, 0.6f, 0.9f };
        drivers.drvWage = new[] { 1f, 1.5f, 2f, 3f };
        var mods = lm.GetComponent<ModsManagerMenu>();
        // Five truck body materials and textures for the five trucks, and nine for the nine
        // trailers. The currentBodyTex arrays start with null entries.
        mods.bodyMats = Mats(5);
        mods.origBodyTex = Texs(5);
        mods.currentBodyTex = new string[5];
        var trailerMods = lm.GetComponent<ModsManagerTrailerMenu>();
        trailerMods.bodyMats = Mats(9);
        trailerMods.origBodyTex = Texs(9);
        trailerMods.currentBodyTex = new string[9];
        // Five front colours, one for each BulbFront button made below.
        lm.GetComponent<BulbsManager>().frontColor = new[] { Color.white, Color.yellow, Color.blue, Color.white, Color.red };
        var time = lm.GetComponent<TimeManagerMenu>();
        time.minutosEsperaFuel = 15;
        time.minutosEsperaHealth = 20;
        var glass = lm.GetComponent<GlassModManager>();
        glass.matOriginal = Mats(5);
        glass.textOriginal = Texs(5);
        glass.modSkin = new Texture2D[5];
        var terrain = lm.GetComponent<TerrainModManager>();
        terrain.matOriginal = Mats(3);
        terrain.textOriginal = Texs(5);
        terrain.modSkin = new Texture2D[5];
        var missions = lm.GetComponent<MissionManager>();
        // missions.place and jobs.place are the same array, so both managers see the same places.
        missions.place = jobs.place;
        // Each call builds a new two-entry array, English first and Spanish second: two("Load",
        // "Carga") gives { "Load", "Carga" }.
        string[] two(string en, string es) => new[] { en, es };
        missions.travel = two("Travel", "Viaje");
        missions.load = two("Load", "Carga");
        missions.maxTime = two("Max time", "Tiempo");
        missions.earnings = two("Earnings", "Ganancia");
        missions.to = two("to", "a");
        missions.minutes = two("min", "min");
        missions.load1 = two("Wood", "Madera");
        missions.load2 = two("Fuel", "Combustible");
        missions.load3 = two("Cars", "Autos");
        missions.load4 = two("Cows", "Vacas");
        missions.load5 = two("Sand", "Arena");
        missions.load6 = two("Steel", "Acero");
        var map = lm.GetComponent<MapManagerMenu>();
        // Seven atlases and seven travel panels, but six job travel panels.
        map.atlases = Many<UIAtlas>("MapAtlas", 7);
        map.panelsTravel = Many<UIPanel>("PanelTravel", 7);
        map.panelsTravelJobs = Many<UIPanel>("PanelTravelJobs", 6);

        // The trucks (sorted by name, so Truck0..Truck4 are indexes 0..4) and the trailers, under "Trucks".
        Transform trucks = Make("Trucks").transform;
        // licences and prices are indexed by truck, so each must hold five entries for the loop;
        // Truck2, for example, gets licences { b, c, d } and price 60000.
        string[][] licences = { new[] { "a", "b", "c", "d" }, new[] { "a", "b", "c", "d" }, new[] { "b", "c", "d" }, new[] { "c", "d" }, new[] { "a", "b", "c", "d" } };
        int[] prices = { 30000, 45000, 60000, 80000, 20000 };
        for (int i = 0; i < 5; i++)
        {
            GameObject truck = Make(trucks, "Truck" + i, typeof(TruckDataMenu));
            truck.tag = "Truck";
            var d = truck.GetComponent<TruckDataMenu>();
            d.truckName = "Truck " + i;
            d.fileName = "truck" + i;
            d.price = prices[i];
            d.engine = "V8";
            // Power rises 50 per truck, from Truck0's "300 HP" to Truck4's "500 HP".
            d.power = (300 + 50 * i) + " HP";
            d.torque = "1800 Nm";
            d.gears = "12";
            d.speed = "120 km/h";
            d.tanks = 600;
            d.traction = "6x4";
            d.licensesNeed = licences[i];
            d.jobs = i == 0 ? new[] { 7, 8 } : new[] { 0, 1, 2 }; // Truck0 carries the chassis loads
            d.noJobs = new[] { 2 };
            // The starting values 0.3, 40000 and 3000 lie inside each pair of limits, and the
            // wheels below get the same values.
            d.suspDistFrontLim = new[] { 0.1f, 0.5f };
            d.suspSpringFrontLim = new[] { 20000f, 60000f };
            d.suspDamperFrontLim = new[] { 1000f, 5000f };
            d.suspDistRearLim = new[] { 0.1f, 0.5f };
            d.suspSpringRearLim = new[] { 20000f, 60000f };
            d.suspDamperRearLim = new[] { 1000f, 5000f };
            d.suspDistFront = d.suspDistRear = 0.3f;
            d.suspSpringFront = d.suspSpringRear = 40000f;
            d.suspDamperFront = d.suspDamperRear = 3000f;
            d.littleLights = Make(truck.transform, "LittleLights", typeof(MeshRenderer));
            d.cabinLights = Make(truck.transform, "CabinLights", typeof(MeshRenderer));
            d.frontLights = Make(truck.transform, "FrontLights", typeof(MeshRenderer));
            d.fronLight = Make(truck.transform, "FrontLight", typeof(Light)).GetComponent<Light>();
            d.c_LittleLights = Color.yellow;
            d.c_CabinLights = Color.white;
            d.c_FrontLights = Color.white;
            // Brake assist is off only on Truck0.
            d.brakeAssist = i != 0;
            foreach (string w in new[] { "WheelFL", "WheelFR", "WheelRL", "WheelRR" })
            {
                // Each wheel gets a new JointSpring with only spring and damper set.
                var wheel = Make(truck.transform, w, typeof(WheelCollider)).GetComponent<WheelCollider>();
                wheel.suspensionDistance = 0.3f;
                wheel.suspensionSpring = new JointSpring { spring = 40000f, damper = 3000f };
            }
            Make(truck.transform, "CockpitCameraSP");
        }
        // Trailers 0-8 as the level's Acoplado0-8: 0 and 6 double trailers, 7 and 8 the chassis loads.
        string[] all = { "a", "b", "c", "d" }, cd = { "c", "d" };
        // all and cd are each shared by several trailers; trailers 2, 5 and 6 get { c, d }.
        string[][] trailerLicences = { all, all, cd, all, all, cd, cd, all, all };
        for (int i = 0; i < 9; i++)
        {
            GameObject trailer = Make(trucks, "Trailer" + i, typeof(TrailerDataMenu));
            trailer.tag = "Trailer";
            var t = trailer.GetComponent<TrailerDataMenu>();
            // Eight identical load names, such as "Load 3" for Trailer3.
            t.loadNames = Enumerable.Repeat("Load " + i, 8).ToArray();
            t.weight = 20000;
            t.lenght = "13 m";
            // Rewards and points grow with the index: Trailer3 gets rewards { 8, 12 } and 40
            // points, Trailer8 gets { 13, 17 } and 90.
            t.rewards = new[] { 5 + i, 9 + i };
            t.licensesNeed = trailerLicences[i];
            t.winPoints = 10 * (i + 1);
        }
        Make("Spotlight", typeof(Light));
        Make("SpotlightTrailers", typeof(Light));
        Make("Point light1", typeof(Light));
        Make("Point light2", typeof(Light));
        Make("Directional light", typeof(Light));

        // Panels, tagged "Panel" for PanelsManager.CloseAll; each fades by its TweenAlpha.
        foreach (string p in new[] { "PanelLoading", "PanelSelectTruck", "PanelGenericText", "PanelSetup", "PanelSelectJobs", "PanelMenuJobs",
            "PanelMenu", "PanelMap", "PanelMods", "PanelModsTrailer", "PanelSusp", "PanelLights", "PanelMoney", "PanelTurbo", "PanelBrakeAssist",
            "PanelDrivers", "PanelFireDriver", "PanelDriverJobResult", "PanelYouTubeHelpGenericText", "PanelParseQuestion", "PanelParseSugestion" }.Concat(mpPanels))
        {
            // Concat puts the multiplayer names at the end of the list.
            GameObject panel = Make(p, typeof(UIPanel), typeof(TweenAlpha));
            panel.tag = "Panel";
            // SelectTruck, SelectJobs, MenuJobs, Susp and Menu open with PlayReverse: their tween runs from shown to hidden.
            bool reverse = p == "PanelSelectTruck" || p == "PanelSelectJobs" || p == "PanelMenuJobs" || p == "PanelSusp" || p == "PanelMenu";
            // A reversed panel starts visible (alpha 1) with a tween from 1 to 0. Every other
            // panel starts at alpha 0 with a tween from 0 to 1, each over 0.3.
            var tween = panel.GetComponent<TweenAlpha>();
            tween.from = reverse ? 1f : 0f;
            tween.to = reverse ? 0f : 1f;
            tween.duration = 0.3f;
            panel.GetComponent<UIPanel>().alpha = reverse ? 1f : 0f;
        }
        // The job browser's buttons are put under this object below.
        Transform jobButtons = Make("JobButtons").transform;

        // Labels the managers fill, and the translated ones.
        Label("LabelGenericText", Enumerable.Range(0, 52).Select(i => "txt " + i).ToArray());
        // "LabelGenericText" above gets 52 texts, "txt 0" to "txt 51"; the labels here start with
        // no text set.
        foreach (string n in new[] { "KmLabel", "MoneyLabel", "PointsLabel", "Debug", "LabelGraphicsHigh", "LabelGraphicsMed", "LabelGraphicsLow",
            "LabelGraphicsLowest", "LabelMoneyBuyMoney", "TruckName", "LoadName", "LabelPriceXKm", "LabelJobFrom", "LabelJobTo", "LabelKms",
            "LabelJobTime", "Log1", "Log2", "Log3", "LabelTimeFuel", "LabelTimeHealth", "LabelStatusDL", "LabelStatusDLTrailer" })
            Make(n, typeof(UILabel));
        Label("LabelCurrentJob", "No job");
        Label("TruckPrice", "Price");
        Label("JobEarnings", "Earnings");
        Label("LabelEngine", "Engine");
        Label("LabelHP", "Power");
        Label("LabelTorque", "Torque");
        Label("LabelGearbox", "Gearbox");
        Label("LabelSpeed", "Speed");
        Label("LabelTanks", "Tanks");
        Label("LabelTraction", "Traction");
        Make("LicenseSprite", typeof(UISprite));
        Make("HealthBar", typeof(UISlider));
        Make("FuelBar", typeof(UISlider));
        // The owned-truck objects are moved under InfoBars at the end of Garage.
        Transform infoBars = Make("InfoBars").transform;
        Make("MapReal", typeof(UISprite));
        Make("MapJobs", typeof(UISprite));
        foreach (string n in new[] { "ButtonSpeedFuel", "ButtonSpeedHealth" }) Make(n, typeof(UISprite), typeof(BoxCollider));

        // Settings: the toggles and the links the scene made from each toggle to a MenuManager method.
        var menu = lm.GetComponent<MenuManager>();
        // A local helper that gives a toggle its group number and its change handler. The four
        // resolution toggles share group 1, the textures 2 and the lights 3, while the six single
        // switches use group 0.
        void Toggle(string name, int group, Action onChange)
        {
            var toggle = Make(name, typeof(UIToggle)).GetComponent<UIToggle>();
            toggle.group = group;
            toggle.onChange = onChange;
        }
        // The handlers are method groups bound on this scene's MenuManager.
        foreach (string n in new[] { "ToggleResoHigh", "ToggleResoMed", "ToggleResoLow", "ToggleResoLowest" }) Toggle(n, 1, menu.SetReso);
        foreach (string n in new[] { "ToggleTexLo", "ToggleTexMed", "ToggleTexHi" }) Toggle(n, 2, menu.SetTex);
        foreach (string n in new[] { "ToggleLightsHigh", "ToggleLightsMed", "ToggleLightsLow" }) Toggle(n, 3, menu.SetLights);
        Toggle("ToggleMusic", 0, menu.SetMusic);
        Toggle("ToggleFPS", 0, menu.SetFPS);
        Toggle("ToggleFog", 0, menu.SetFog);
        Toggle("ToggleTraffic", 0, menu.SetTraffic);
        Toggle("ToggleProjectors", 0, menu.SetProjectors);
        Toggle("ToggleVegetation", 0, menu.SetVegetation);
        // "ButtonSetup" closes MenuPanels and opens "PanelSetup", and the close button does the
        // reverse. Button makes the close button first so that Panels reuses it by name.
        Panels("ButtonSetup", MenuPanels, "PanelSetup");
        Panels(Button("ButtonClosePanelSetup", typeof(ButtonClosePanelSetup)).name, new[] { "PanelSetup" }, MenuPanels);
        // The inner Make makes the button and the outer one a "Sprite" child under it.
        Make(Make("ButtonSteerControl", typeof(ButtonSteerControlMenu)).transform, "Sprite", typeof(UISprite));
        Make(Make("ButtonCamCockpit", typeof(ButtonCamControlMenu)).transform, "Sprite", typeof(UISprite));
        Make("musicOn", typeof(UISprite));
        Make("musicOff", typeof(UISprite));
        Make("botonMusic", typeof(botonMusic));

        // The truck browser.
        Make("ButtonNextTruck", typeof(ButtonNextTruck)).GetComponent<ButtonNextTruck>().forward = true;
        // Both truck buttons use ButtonNextTruck; only "ButtonNextTruck" sets forward, and the
        // other keeps the script's default.
        Make("ButtonLastTruck", typeof(ButtonNextTruck));
        // The select button's child label holds three texts: "Selected", "Select", "Buy".
        Label(Make("ButtonSelectTruck", typeof(ButtonSelectTruck)).transform, "Label", "Selected", "Select", "Buy");

        // Jobs.
        Button("BotonJobs", typeof(BotonJobs));
        // The next and last job buttons are children of JobButtons; BotonSelectJob is made at the
        // top and then reparented there.
        Make(jobButtons, "ButtonNextJob", typeof(buttonNextJob)).GetComponent<buttonNextJob>().forward = true;
        Make(jobButtons, "ButtonLastJob", typeof(buttonNextJob));
        Button("BotonSelectJob", typeof(BotonSelectJob)).transform.parent = jobButtons;
        // The jobs back button closes the two job panels and "Trailers", and opens MenuPanels.
        Panels("ButtonJobsBack", new[] { "PanelMenuJobs", "PanelSelectJobs", "Trailers" }, MenuPanels);
        Button("BotonMoreJobs", typeof(BotonMoreJobs));
        foreach (string n in new[] { "Trailer1Job", "Trailer2Job", "Trailer3Job" }) Make(n, typeof(UISprite));
        // Three job rows of four labels each, "t1Recorrido" to "t3Reward", alongside the three
        // Trailer{n}Job sprites.
        for (int i = 1; i <= 3; i++)
            foreach (string n in new[] { "Recorrido", "Carga", "Time", "Reward" }) Make("t" + i + n, typeof(UILabel));
        Panels("ButtonMap", MenuPanels, "PanelMap");
        Panels("ButtonMapBack", new[] { "PanelMap" }, MenuPanels);

        // Drivers.
        Make("DriverButton", typeof(DriverButton), typeof(UISprite));
        // The hire button is a plain object with its own Sprite and Label children rather than a
        // Button.
        GameObject hire = Make("ButtonHireDrv", typeof(ButtonHire), typeof(BoxCollider));
        Make(hire.transform, "Sprite", typeof(UISprite));
        Make(hire.transform, "Label", typeof(UILabel));
        Panels(Button("ButtonClosePanelDrvs", typeof(ButtonClosePanelDrvs)).name, new[] { "PanelDrivers" }, MenuPanels);
        // One set per entry of drvsGroups. Group "B" gives DrvGroupB, DrvSelectionB, DrvSpriteB,
        // DrvLicenseSpriteB, DrvBlockedB, LabelDrvNameB, LabelDrvRatingB and LabelDrvWageB, so a
        // fifth driver needs a fifth group entry.
        foreach (string g in drivers.drvsGroups)
        {
            Make("DrvGroup" + g, typeof(ButtonDrvSelection));
            foreach (string n in new[] { "DrvSelection", "DrvSprite", "DrvLicenseSprite", "DrvBlocked" }) Make(n + g, typeof(UISprite));
            Make("LabelDrvName" + g, typeof(UILabel));
            Label("LabelDrvRating" + g, "Rating");
            Label("LabelDrvWage" + g, "Wage");
        }
        foreach (string n in new[] { "FireDrvSprite", "FireDrvLicenseSprite" }) Make(n, typeof(UISprite));
        Label("LabelFireDrvRating", "Rating");
        Label("LabelFireDrvWage", "Wage");
        foreach (string n in new[] { "LabelFireDrvName", "LabelWorkDoneNumber", "LabelDriverIncomeNumber", "LabelFuelPurchasedNumber" })
            Make(n, typeof(UILabel));
        Make("LabelCompletedJobTotalNumber", typeof(UILabel), typeof(TweenColor));
        // Six status texts, in order: no job, driving, refueling, sleeping, job done, no driver.
        Label("DrvStatusLabel", "No job", "Driving", "Refueling", "Sleeping", "Job done", "No driver");
        Button("ButtonGetPaid", typeof(CollectButton));
        Make("DrvStatus", typeof(UISlider));
        Button("FireButton", typeof(FireButton));
        Panels("ButtonCloseFireDriver", new[] { "PanelFireDriver" }, MenuPanels);

        // Paint the truck: the URL field, the slots, the download link the scene made to ModsManagerMenu.Submit.
        GameObject url = Make("InputURL", typeof(UIInput));
        // The URL field's child label holds the prompt text.
        Label(url.transform, "Label", "Type the URL of the skin");
        Panels(Make("PaintButton", typeof(PaintButton)).name, MenuPanels, "PanelMods");
        // The click starts Submit as a coroutine on the ModsManagerMenu, so it runs on the
        // LevelManager object.
        Make("GetFileButton", typeof(UIButton)).GetComponent<UIButton>().onClick = () => mods.StartCoroutine(mods.Submit());
        for (int i = 1; i <= 5; i++)
        {
            Make("LabelMods" + i, typeof(UILabel));
            Make("SelSprite" + i, typeof(UISprite));
            Make("LabelModsTrailer" + i, typeof(UILabel));
            Make("SelSpriteTrailer" + i, typeof(UISprite));
        }
        // Slot 1 of the truck list and of the trailer list gets its label text here, after the
        // loop has made the labels.
        GameObject.FindActive("LabelMods1").GetComponent<UILabel>().text = "GTS Default Texture";
        GameObject.FindActive("LabelModsTrailer1").GetComponent<UILabel>().text = "GTS Default Texture";
        // Select buttons are made for slots 0, 2, 3, 4 and 5. The continue skips slot 0's delete
        // buttons, so those exist only for 2 to 5.
        foreach (int s in new[] { 0, 2, 3, 4, 5 })
        {
            Make("ButtonSelectSlot" + s, typeof(ButtonSelectSlot)).GetComponent<ButtonSelectSlot>().slotNumber = s;
            Make("ButtonSelectSlotTrailer" + s, typeof(ButtonSelectSlotTrailer)).GetComponent<ButtonSelectSlotTrailer>().slotNumber = s;
            if (s == 0) continue;
            Make("ButtonDelTexture" + s, typeof(ButtonDelTexture)).GetComponent<ButtonDelTexture>().slotNumber = s;
            Make("ButtonDelTextureTrailer" + s, typeof(ButtonDelTextureTrailer)).GetComponent<ButtonDelTextureTrailer>().slotNumber = s;
        }
        // The shop prices set here and below: paint 2000, trailer paint 1500, suspension 1000,
        // bulbs 500, 300 and 200, turbo 3000, brake assist 2500.
        Button("ButtonApplyMods", typeof(ButtonApplyMods)).GetComponent<ButtonApplyMods>().price = 2000;
        Panels(Make("ButtonModsBack", typeof(ButtonModsBack)).name, new[] { "PanelMods" }, MenuPanels);
        Make("WifiSprite", typeof(UISprite));

        // Paint the trailer (from the jobs panels).
        GameObject trailerUrl = Make("InputURLTrailer", typeof(UIInput));
        Label(trailerUrl.transform, "Label", "Type the URL of the skin");
        // The trailer's paint panel opens from the two job panels, and its back button returns to
        // them rather than to MenuPanels.
        Panels(Make("PaintTrailerButton", typeof(PaintTrailerButton)).name, new[] { "PanelMenuJobs", "PanelSelectJobs" }, "PanelModsTrailer");
        Make("GetFileTrailerButton", typeof(GetFileTrailerButton));
        Button("ButtonApplyModsTrailer", typeof(ButtonApplyModsTrailer)).GetComponent<ButtonApplyModsTrailer>().price = 1500;
        Panels(Make("ButtonModsTrailerBack", typeof(ButtonModsTrailerBack)).name, new[] { "PanelModsTrailer" }, "PanelMenuJobs", "PanelSelectJobs");

        // Suspension: the sliders, each linked by the scene to ButtonApplySusp.IsMod.
        var applySusp = Button("ButtonApplySusp", typeof(ButtonApplySusp)).GetComponent<ButtonApplySusp>();
        applySusp.price = 1000;
        foreach (string n in new[] { "SliderFrontHeight", "SliderFrontSpring", "SliderFrontDamper", "SliderRearHeight", "SliderRearSpring", "SliderRearDamper" })
        {
            GameObject slider = Make(n, typeof(UISlider));
            Make(slider.transform, "Label", typeof(UILabel));
            // All six sliders call the same IsMod handler on the apply button.
            slider.GetComponent<UISlider>().onChange = applySusp.IsMod;
        }
        Button("BotonSusp", typeof(BotonSusp));
        Make("BotonTestSusp", typeof(BotonTestSusp));
        Make("BotonDefaultSusp", typeof(BotonDefaultSusp));
        Panels(Make("BotonSuspBack", typeof(BotonSuspBack)).name, new[] { "PanelSusp" }, MenuPanels);

        // Light colours.
        Button("botonBulbs", typeof(botonBulbs));
        string[] sets = { "ButtonFrontLights", "ButtonRegLights", "ButtonCabLights" };
        for (int i = 0; i < 3; i++)
        {
            GameObject set = Make(sets[i], typeof(buttonModLights));
            // The set buttons are numbered 1 to 3 in the order of sets: front, Reg, Cab.
            set.GetComponent<buttonModLights>().number = i + 1;
            Make(set.transform, "Sprite", typeof(UISprite));
        }
        foreach (string n in new[] { "FondoFront", "FondoReg", "FondoCab" }) Make(n);
        // Five front bulbs numbered 0 to 4, one per BulbsManager.frontColor entry.
        for (int i = 0; i < 5; i++)
        {
            var front = Make("BulbFront" + i, typeof(bulbSelect)).GetComponent<bulbSelect>();
            front.front = true;
            front.number = i;
        }
        Color[] bulbColors = { Color.white, Color.yellow, Color.blue, Color.red };
        // Four Reg and four Cab bulbs, each with a Sprite child coloured from bulbColors; their
        // number field is not set here.
        for (int i = 0; i < bulbColors.Length; i++)
        {
            GameObject reg = Make("BulbReg" + i, typeof(bulbSelect));
            reg.GetComponent<bulbSelect>().reg = true;
            Make(reg.transform, "Sprite", typeof(UISprite)).GetComponent<UISprite>().color = bulbColors[i];
            GameObject cab = Make("BulbCab" + i, typeof(bulbSelect));
            cab.GetComponent<bulbSelect>().cab = true;
            Make(cab.transform, "Sprite", typeof(UISprite)).GetComponent<UISprite>().color = bulbColors[i];
        }
        var applyBulbs = Button("ButtonApplyLights", typeof(ButtonApplyBulbs)).GetComponent<ButtonApplyBulbs>();
        applyBulbs.priceFront = 500;
        applyBulbs.priceReg = 300;
        applyBulbs.priceCab = 200;
        Panels(Make("ButtonLightsBack", typeof(ButtonLightsBack)).name, new[] { "PanelLights" }, MenuPanels);

        // Turbo and brake assist.
        Panels(Make("TurboButton", typeof(TurboButton)).name, MenuPanels, "PanelTurbo");
        Make("PenteTestSound", typeof(PenteTestSound));
        Button("ButtonApplyTurbo", typeof(ButtonApplyTurbo)).GetComponent<ButtonApplyTurbo>().price = 3000;
        Panels(Make("ButtonTurboBack", typeof(ButtonTurboBack)).name, new[] { "PanelTurbo" }, MenuPanels);
        Make("SpritePente", typeof(UISprite));
        foreach (string n in new[] { "LabelInstallPente", "LabelUninstallPente", "LabelInstallBA", "LabelUninstallBA" }) Make(n, typeof(UILabel));
        Panels(Make("BrakeAssistButton", typeof(OpenBrakeAssist)).name, MenuPanels, "PanelBrakeAssist");
        Make("ButtonBA", typeof(ButtonBA), typeof(UISprite));
        Button("ButtonApplyBrakeAssist", typeof(ButtonApplyBrakeAssist)).GetComponent<ButtonApplyBrakeAssist>().price = 2500;
        Panels(Make("ButtonBrakeAssistBack", typeof(ButtonBrakeAssistBack)).name, new[] { "PanelBrakeAssist" }, MenuPanels);

        // Money.
        Panels("ButtonMoney", new[] { "All", "Trucks" }, "PanelMoney");
        GameObject buy = Button("BotonBuyMoneyMenu", typeof(BotonBuyMoneyMenu));
        buy.GetComponent<BotonBuyMoneyMenu>().moneyToBuy = 10000;
        // labelBuy is the child label that Button made.
        buy.GetComponent<BotonBuyMoneyMenu>().labelBuy = buy.GetComponentInChildren<UILabel>();
        Button("ButtonCerrarBuyMoney", typeof(ButtonClosePanelMoneyMenu));

        // Looking at the truck: the cockpit camera button, its hidden long presses, the swipe, the camera spots.
        Make("CameraButton", typeof(CamaraManagerMenu));
        // Three CamaraManagerMenu objects; the two hidden ones differ only in hiddenFunction,
        // "reset" or "pcVersion".
        Make("ButtonHiddenReset", typeof(CamaraManagerMenu)).GetComponent<CamaraManagerMenu>().hiddenFunction = "reset";
        Make("ButtonHiddenPcVersion", typeof(CamaraManagerMenu)).GetComponent<CamaraManagerMenu>().hiddenFunction = "pcVersion";
        var swipe = Make("CamSwipeMenu", typeof(CamSwipeMenu)).GetComponent<CamSwipeMenu>();
        // The swipe turns the "Trucks" root about "y", and RotateAroundCamera takes the same
        // transform as its target.
        swipe.rotateGO = trucks.gameObject;
        swipe.rotateAxis = "y";
        Make("RotateAroundCamera", typeof(RotateAroundCamera)).GetComponent<RotateAroundCamera>().target = trucks;
        Make("Fan", typeof(Rotate)).GetComponent<Rotate>().speed = new Vector3(0, 90, 0);
        // Four empty markers, of which only "HD" is then placed, at (0, 3, -9).
        foreach (string n in new[] { "HD", "Ipad", "Iphone4", "768" }) Make(n);
        GameObject.FindActive("HD").transform.position = new Vector3(0, 3, -9);

        // Links and legacy buttons.
        var youTube = Make("YouTubeHelpGenericText", typeof(YouTubeButton)).GetComponent<YouTubeButton>();
        // Two help links for the YouTube button.
        youTube.urls = new[] { "https://www.youtube.com/watch?v=help0", "https://www.youtube.com/watch?v=help1" };
        Make("FbLinkButton", typeof(FbLinkButton));
        GameObject games = Make("ButtonGames", typeof(BlinkMoreGames), typeof(BotonWebLink));
        games.GetComponent<BotonWebLink>().url = "https://play.google.com/store/apps/developer?id=Example";
        Make(games.transform, "Sprite", typeof(UISprite));
        Make("LinkCartel", typeof(LinkCartel), typeof(BoxCollider)).GetComponent<LinkCartel>().googleLink = "https://play.google.com/store/apps/details?id=example.truck";
        Make("BotonCredits", typeof(BotonCredits));
        Make("BotonChangeTruck", typeof(BotonChangeTruck));
        // soloEditor is set true on the money and points helper.
        Make("DarmeMoneyPoints", typeof(DarmeMoneyPoints)).GetComponent<DarmeMoneyPoints>().soloEditor = true;

        // What TruckSelection.SetTruck shows only for an owned truck: its bars, its shops and its driver.
        foreach (string n in new[] { "HealthBar", "FuelBar", "PaintButton", "BotonSusp", "botonBulbs", "TurboButton", "BrakeAssistButton",
            "DriverButton", "DrvStatusLabel", "DrvStatus", "ButtonGetPaid" })
            GameObject.FindActive(n).transform.parent = infoBars;
    }
}
