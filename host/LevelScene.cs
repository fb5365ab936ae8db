/*
 * Builds the driving level as a tree of GameObjects through SceneKit's Make, linking components to
 * each other by direct field writes and by the object names the level's scripts look up. Level
 * works in a fixed order: RegisterVehicles puts the truck, trailer, particle and traffic prefabs
 * into Resources, then the LevelManager object and its managers are made, then the zones, spawn
 * points, world triggers, HUD, cameras, labels and sounds, and MultiplayerLevel comes last.
 * Trigger, HudButton, Texts, Barrier, Lamps and ParkingChecks make the recurring shapes, and Spot
 * moves an object already made under a given name. Truck and Trailer each end by calling their
 * multiplayer counterpart, once all of their children exist.
 */
using System;
using System.Linq;
using UnityEngine;
using static SceneKit;

public static partial class Scenes
{
    /// <summary>The driving level ("level1", also loaded as "pruebaterreno3ds").</summary>
    static void Level()
    {
        // Runs before the LevelManager exists, so "Truck{n}" and "Acoplado{t}" are already
        // registered in Resources when LoadCars, the first script on that object, loads them.
        RegisterVehicles();
        // LevelManager comes first, and LoadCars first on it: its Awake makes "Player" and "Acoplado"
        // before any other script of the level looks them up.
        GameObject lm = Make("LevelManager", typeof(LoadCars), typeof(LevelManager), typeof(StatusManager), typeof(PanelsManagerInGame),
            typeof(PauseManager), typeof(TimeManager), typeof(SaveManager), typeof(ResultsManager), typeof(CamaraManager),
            typeof(InputManager), typeof(SunManager), typeof(ArrowMasterControl), typeof(TiltMasterControl), typeof(JoystickMasterControl),
            typeof(AutomaticLOD), typeof(CamSwipe), typeof(CamSwipeCockpit), typeof(MuteSound), typeof(SetMods), typeof(TrafficManager), typeof(ParseManagerInGame));
        lm.GetComponent<TrafficManager>().limitCars = 10;
        var results = lm.GetComponent<ResultsManager>();
        // The three thresholds rise 100, 1000, 5000, in the same order as the "License B",
        // "License C" and "License D" texts that "LabelNewLicense" gets further down.
        results.pointsForB = 100; results.pointsForC = 1000; results.pointsForD = 5000;
        var save = lm.GetComponent<SaveManager>();
        save.enableSave = true; save.saveTime = 30;
        var level = lm.GetComponent<LevelManager>();
        // Both arrays are sized 3 to match the loop bound below, so adding a route means changing
        // both sizes and the bound. Zone i sits at x = 1000·i: ParkingZone2 ends at (2000, 0,
        // 5000) and CargoZone2 at (2000, 0, 3000), each parking zone 2000 m further along z than
        // its cargo zone.
        level.parkingZone = new GameObject[3];
        level.cargoZone = new GameObject[3];
        // Delivery zones, one a route group: "TriggerPZ" takes the rig's five parking checks, "TriggerPZBig" the wider area.
        for (int i = 0; i < 3; i++)
        {
            level.parkingZone[i] = Make("ParkingZone" + i);
            // The rig's five checks are the truck's two at local z 1 and -1 plus the trailer's
            // three at 3, -1 and -5, all named "checkSecureParking". The triggers are made as
            // children at the zone's origin before the zone is moved, so moving the zone carries
            // them along.
            Trigger(level.parkingZone[i].transform, "TriggerPZ", new Vector3(6, 4, 20), typeof(TriggerParking));
            // Both boxes are centred on the zone's origin and 4 m high, and at 30 by 60 against 6
            // by 20 this one wholly contains TriggerPZ.
            Trigger(level.parkingZone[i].transform, "TriggerPZBig", new Vector3(30, 4, 60), typeof(TriggerParkingBIG));
            Trigger(level.parkingZone[i].transform, "TriggerCameraParking", new Vector3(30, 10, 60), typeof(TriggerCameraParking)); // the trailer's kingpin in the zone: the top view
            level.parkingZone[i].transform.position = new Vector3(1000 * i, 0, 5000);
            // Chassis jobs load the truck first at a cargo zone, its "TriggerCargo" taking the truck's five checks.
            level.cargoZone[i] = Make("CargoZone" + i);
            // The five checks here are the truck's two plain ones at z 1 and -1 and its three at
            // -3, -5 and -7 that carry DestroyPT; the box has the same 6 by 20 footprint as
            // TriggerPZ.
            Trigger(level.cargoZone[i].transform, "TriggerCargo", new Vector3(6, 4, 20), typeof(TriggerCargo));
            level.cargoZone[i].transform.position = new Vector3(1000 * i, 0, 3000);
        }
        Make("Directional light", typeof(Light));
        // The top camera is made disabled, and nothing else in this method enables it.
        Make("CameraTop", typeof(Camera)).GetComponent<Camera>().enabled = false;
        // The spawn points are made here because Spot finds them by name. SPLastPosition and
        // SPLastPositionTrailer get no Spot call and stay where Make puts them.
        foreach (string sp in new[] { "SPHome0", "SPFuel", "SPLastPosition", "SPLastPositionTrailer", "SPPlataformaTrailer",
                 "SPLogistica1Trailer0", "SPLogistica2Trailer0", "SPLogistica3Trailer0" })
            Make(sp);
        // Home sits at the origin, the trailer platform 12 m behind it on z, the fuel spot at x
        // 200 (where FuelStation is moved below) and the three logistics trailer spots 1000 m
        // apart along x.
        Spot("SPHome0", 0, 0, 0);
        Spot("SPPlataformaTrailer", 0, 0, -12);
        Spot("SPFuel", 200, 0, 0);
        Spot("SPLogistica1Trailer0", 1000, 0, 0);
        Spot("SPLogistica2Trailer0", 2000, 0, 0);
        Spot("SPLogistica3Trailer0", 3000, 0, 0);

        // The world's triggers, each at a place of its own.
        GameObject station = Make("FuelStation", typeof(MeshRenderer));
        // The trigger is a child made at the station's origin, so moving the station to x 200 puts
        // the trigger on the same spot as SPFuel.
        Trigger(station.transform, "NaftaTrigger", new Vector3(10, 4, 10), typeof(NaftaTrigger));
        station.transform.position = new Vector3(200, 0, 0);

        // The repair area: its floor marking holds the trigger.
        GameObject repair = Make("RepairArea", typeof(MeshRenderer));
        // As with the station, the trigger is a child and follows its parent to (300, 0, 0).
        Trigger(repair.transform, "RepairTrigger", new Vector3(10, 4, 10), typeof(RepairTrigger));
        repair.transform.position = new Vector3(300, 0, 0);

        // Houses for sale: the trigger under the house it removes once bought.
        for (int i = 1; i <= 2; i++)
        {
            GameObject house = Make("House" + i);
            // For i = 1 the house costs 20000 and holds 4; for i = 2 it costs 40000 and holds 6.
            // "house1" and "house2" are the pprefName keys, and house i is placed at x = -200·i,
            // that is -200 and -400.
            var home = Trigger(house.transform, "HomeTrigger" + i, new Vector3(10, 4, 10), typeof(HomeTrigger)).GetComponent<HomeTrigger>();
            home.pprefName = "house" + i; home.price = 20000 * i; home.capacity = 2 * i + 2; // the menu's housesSizes[i]
            house.transform.position = new Vector3(-200 * i, 0, 0);
        }

        // Hazards: a wall, a car of the traffic, the river, the map's top limit and a speed check.
        GameObject wall = Make("Wall", typeof(BoxCollider));
        // Unlike the triggers, the wall and the traffic car below get plain BoxColliders, with no
        // isTrigger set and no NoCollidable.
        wall.GetComponent<BoxCollider>().size = new Vector3(1, 4, 1); // as high as the brake assist's rays
        wall.transform.position = new Vector3(-50, 0, -50);
        // The traffic car carries DamageAISecure on its solid collider and stands 50 m further
        // along -x than the wall.
        Make("TrafficCar", typeof(BoxCollider), typeof(DamageAISecure)).transform.position = new Vector3(-100, 0, -50);
        // With a null parent, Trigger makes the object at the top of the scene, and the returned
        // object is moved in the same statement. Water, top limit and speed check sit at z -1000,
        // -2000 and -3000.
        Trigger(null, "WaterTrigger", new Vector3(50, 4, 10), typeof(WaterTrigger)).transform.position = new Vector3(0, 0, -1000);
        Trigger(null, "TopLimitTrigger", new Vector3(50, 4, 10), typeof(TopLimitTrigger)).transform.position = new Vector3(0, 0, -2000);
        // This statement keeps only the SpeedCheckTrigger, to set maxSpeed, so the next line
        // fetches the object again through SceneKit.Get by the name just given in order to move
        // it.
        Trigger(null, "SpeedCheckTrigger", new Vector3(10, 4, 2), typeof(SpeedCheckTrigger)).GetComponent<SpeedCheckTrigger>().maxSpeed = 80;
        SceneKit.Get<SpeedCheckTrigger>("SpeedCheckTrigger").transform.position = new Vector3(0, 0, -3000);
        level.speedTicketsOn = true;

        // A street lamp that lights at night while the truck is near.
        GameObject lamp = Trigger(null, "StreetLamp", new Vector3(20, 4, 20), typeof(MapLightsTrigger), typeof(LightsControlMap));
        // MapLightsTrigger and LightsControlMap sit on the same object, and the controller is
        // handed that sibling trigger directly.
        lamp.GetComponent<LightsControlMap>().mapLightsTrigger = lamp.GetComponent<MapLightsTrigger>();
        GameObject bulb = Make(lamp.transform, "LampLight", typeof(Light), typeof(MeshRenderer));
        // The bulb's Light and its renderer both start disabled, so the lamp is dark until its
        // controller turns them on.
        bulb.GetComponent<Light>().enabled = false;
        bulb.GetComponent<MeshRenderer>().enabled = false;
        lamp.transform.position = new Vector3(-300, 0, 300);

        // The repair area's lamp: it lights at night while the truck's tank (SecureNafta) is under it.
        GameObject repairLamp = Trigger(null, "RepairLamp", new Vector3(20, 4, 20), typeof(RepairLightsTrigger), typeof(LightsControlMap));
        // Same build as the street lamp, but here the controller's repairLightsTrigger field is
        // filled instead of mapLightsTrigger, and the lamp stands 300 m further along z, at (-300,
        // 0, 600).
        repairLamp.GetComponent<LightsControlMap>().repairLightsTrigger = repairLamp.GetComponent<RepairLightsTrigger>();
        GameObject repairBulb = Make(repairLamp.transform, "RepairLampLight", typeof(Light), typeof(MeshRenderer));
        repairBulb.GetComponent<Light>().enabled = false;
        repairBulb.GetComponent<MeshRenderer>().enabled = false;
        repairLamp.transform.position = new Vector3(-300, 0, 600);

        // A parked car of the traffic: its halos light at night while the truck's projectors are near.
        GameObject aiCar = Make("AICarParked", typeof(BoxCollider), typeof(LightsControlAI));
        var aiLights = aiCar.GetComponent<LightsControlAI>();
        // One halo, made inactive, and one spot light, made disabled: both stay off until
        // LightsControlAI switches them.
        aiLights.lightsHalos = new[] { Make(aiCar.transform, "AICarHalo") };
        aiLights.lightsHalos[0].SetActive(false);
        aiLights.spotLight = Make(aiCar.transform, "AICarSpot", typeof(Light)).GetComponent<Light>();
        aiLights.spotLight.enabled = false;
        // The lights trigger is a child 20 m ahead of the car on z, so once the car is moved its
        // centre is at (-500, 0, 620).
        Trigger(aiCar.transform, "AILightsTrigger", new Vector3(30, 4, 30), typeof(AILightsTrigger)).transform.localPosition = new Vector3(0, 0, 20);
        aiCar.transform.position = new Vector3(-500, 0, 600);

        // A part of the terrain: the truck (CheckPart) entering shows its part, hides the next and records the zone.
        GameObject partTrigger = Trigger(null, "TriggerTerrainParts", new Vector3(20, 4, 20), typeof(TriggerTerrainParts));
        var part = partTrigger.GetComponent<TriggerTerrainParts>();
        // The zone number 2 goes with TerrainPart2, which starts with its renderer off, so it
        // shows only once the truck enters; TerrainPart1 is the part hidden.
        part.zoneNumber = 2;
        part.enableParts = new[] { Make("TerrainPart2", typeof(MeshRenderer)) };
        part.disableParts = new[] { Make("TerrainPart1", typeof(MeshRenderer)) };
        part.enableParts[0].GetComponent<MeshRenderer>().enabled = false;
        // Traffic group 1 is switched on and none off; disableTraffic is an empty array rather
        // than null. The number 1 is shared with the "SPTraffic1" spot made next and with the
        // "Traffic1" prefab.
        part.enableTraffic = new[] { 1 };
        part.disableTraffic = new int[0];
        // The inner Make creates "TrafficSP" at the top of the scene and the outer one makes
        // "SPTraffic1" its child. That child is then moved to (-700, 0, 700), 100 m along z past
        // the trigger.
        Make(Make("TrafficSP").transform, "SPTraffic1").transform.position = new Vector3(-700, 0, 700);
        Make("WaterSurface", typeof(MeshRenderer));
        partTrigger.transform.position = new Vector3(-700, 0, 600);

        // A jump: the trailer's kingpin (TriggerRigidBody) in it switches to the jump's camera, and back on leaving.
        var jump = Trigger(null, "TriggerCameraJump", new Vector3(20, 10, 20), typeof(TriggerCameraJump)).GetComponent<TriggerCameraJump>();
        // The jump camera starts disabled; TriggerCameraJump switches to it and back.
        jump.cameraJump = Make("CameraJump", typeof(Camera)).GetComponent<Camera>();
        jump.cameraJump.enabled = false;
        jump.transform.position = new Vector3(-900, 0, 600);

        // Thunder: two flashes of its light, then its sound, every 30 s or so.
        Make("Thunder", typeof(Thunder)).GetComponent<Thunder>().enableTrueno = true;
        Sound(null, "TruenoSound", false, 8);
        // The thunder's light starts disabled.
        Make("TruenoLight", typeof(Light)).GetComponent<Light>().enabled = false;

        // The automatic toll: its barrier, its lights; and the manual booth with its way out.
        GameObject toll = Trigger(null, "AutoTollTrigger", new Vector3(10, 4, 4), typeof(AutoTollTrigger), typeof(NetworkView));
        // The barrier is made as a child of the automatic toll; its BarreraControl is not kept
        // here, unlike the booth's below.
        Barrier(toll.transform);
        var auto = toll.GetComponent<AutoTollTrigger>();
        // The three signal lights are empty children of the toll and move with it to x 400.
        auto.greenLight = Make(toll.transform, "GreenLight");
        auto.redLight = Make(toll.transform, "RedLight");
        auto.yellowLight = Make(toll.transform, "YellowLight");
        toll.transform.position = new Vector3(400, 0, 0);
        GameObject booth = Trigger(null, "PeajeTrigger", new Vector3(10, 4, 4), typeof(PeajeTrigger));
        var peaje = booth.GetComponent<PeajeTrigger>();
        // One BarreraControl serves both triggers: PeajeTrigger holds it and TriggerOutPeaje gets
        // the same reference, so either one moves the same barrier.
        peaje.barreraControl = Barrier(booth.transform);
        peaje.semaforoRed = Make(booth.transform, "SemaforoRed", typeof(MeshRenderer));
        peaje.semaforoGreen = Make(booth.transform, "SemaforoGreen", typeof(MeshRenderer));
        GameObject way = Trigger(booth.transform, "TriggerOutPeaje", new Vector3(10, 4, 4), typeof(TriggerOutPeaje));
        way.GetComponent<TriggerOutPeaje>().barreraControl = peaje.barreraControl;
        // triggerOut is the BoxCollider that Trigger added to the way-out object. It starts
        // disabled, so at first it raises no trigger events.
        peaje.triggerOut = way.GetComponent<BoxCollider>();
        peaje.triggerOut.enabled = false;
        // The way out is a child 20 m ahead on z, so once the booth is moved it ends at (600, 0,
        // 20).
        way.transform.localPosition = new Vector3(0, 0, 20);
        booth.transform.position = new Vector3(600, 0, 0);
        var lights = Make("SemaforoController", typeof(SemaforoController)).GetComponent<SemaforoController>();
        // Each traffic light gets three renderers in the order green, yellow, red, named like
        // "Semaforo2Yellow". The phases last 2 (yellow) and 10 (red and green), in the
        // controller's own unit.
        lights.semaforo1 = Lamps(lights, 1); lights.semaforo2 = Lamps(lights, 2); lights.semaforo3 = Lamps(lights, 3);
        lights.timeYellow = 2; lights.timeRedGreen = 10;

        // The HUD: the buttons under the names the code finds them by.
        HudButton("LlaveArranque", typeof(LlaveArranque)).GetComponent<LlaveArranque>().delay = 1;
        // The large start button gets a collider and a fade but no UISprite, since it is not made
        // through HudButton.
        Make("BotonArranqueGrande", typeof(BoxCollider), typeof(TweenAlpha));
        HudButton("acelerador", typeof(BotonAcelerador));
        HudButton("freno", typeof(BotonFreno));
        HudButton("shiftGear", typeof(BotonPalancaCambio));
        HudButton("HandBrakeButton", typeof(HandBrakeButton));
        HudButton("BrakeEngineButton", typeof(BrakeEngineButton)).GetComponent<BrakeEngineButton>().brakeEnginePower = 0.75f; // under the accelerator's 1.5: a stronger engine brake
        HudButton("ButtonTruckAxleLift", typeof(ButtonTruckAxleLift));
        HudButton("TrailerAxleLiftButton", typeof(ButtonLiftAxle)).GetComponent<BoxCollider>().enabled = false; // hitching a trailer with a lifting axle enables it
        // Names ending in "Audio" get an AudioSource and the rest a UISprite: two sounds and the
        // trailer's green LED sprite.
        foreach (string name in new[] { "BalancinFadeAudio", "BalancinLoopAudio", "GreenLedATrailer" })
            Make(name, name.EndsWith("Audio") ? typeof(AudioSource) : typeof(UISprite));
        // direccion here and side below take the lowercased names, "left" and "right".
        foreach (string side in new[] { "Left", "Right" })
            HudButton("Arrow" + side, typeof(ArrowPress)).GetComponent<ArrowPress>().direccion = side.ToLower();
        Make("Volante GUI", typeof(SteeringWheel), typeof(RotableGui));
        Make("FondoNegro", typeof(UIPanel), typeof(FadePanel));
        // The slider calls SetSensivity, bound as a method group on this level's LevelManager.
        Make("SensivitySlider", typeof(UISlider)).GetComponent<UISlider>().onChange = level.SetSensivity;
        HudButton("ButtonSteerControl", typeof(ButtonSteerControl));
        HudButton("BotonPause", typeof(BotonPause));
        HudButton("BotonResume", typeof(BotonResume));
        HudButton("BotonHorn", typeof(BotonHorn));
        HudButton("ButtonLowLights", typeof(BotonLowLights));
        HudButton("ButtonLongLightBeam", typeof(LongLightButton));
        HudButton("BalizaButton", typeof(BalizaButton), typeof(TweenAlpha));
        foreach (string side in new[] { "Left", "Right" })
            HudButton("Giro" + side + "Button", typeof(GiroButton), typeof(TweenAlpha)).GetComponent<GiroButton>().side = side.ToLower();
        HudButton("CamButton", typeof(BotonCam), typeof(TweenPosition), typeof(TweenAlpha), typeof(UIAnchor));
        HudButton("ButtonMirrors", typeof(ButtonMirrors), typeof(TweenAlpha));
        HudButton("ButtonCenterCam", typeof(ButtonCenterCam));
        foreach (string zoom in new[] { "In", "Out" })
            HudButton("CamZoom" + zoom, typeof(CamZoom), typeof(TweenAlpha)).GetComponent<CamZoom>().zoomIn = zoom == "In";
        foreach (string cam in new[] { "camChase1", "camChase2" })
        {
            // Both chase cameras follow "Player" with and without a trailer. Only the distance
            // changes: 10 for the truck alone, 18 with a trailer.
            var follow = Make(cam, typeof(Camera), typeof(CamSmoothFollow), typeof(AdaptativeCamSmoothFollow)).GetComponent<AdaptativeCamSmoothFollow>();
            follow.targetNoTrailer = follow.targetWithTrailer = "Player";
            follow.distanceNoTrailer = 10; follow.distanceWithTrailer = 18;
        }
        Make("camCockpit1", typeof(Camera), typeof(AcelerometerCam));
        foreach (string cam in new[] { "CamWheel", "CamaraEspejo", "CamaraEspejo2", "EngancheCam", "CamaraBack" })
            Make(cam, typeof(Camera));
        Make("CamWaterSplash", typeof(Camera), typeof(CamSmoothFollow));
        Make("VelocityLabel", typeof(UILabel), typeof(VelocityLabel));
        Make("LabelGear", typeof(UILabel), typeof(UISprite));
        HudButton("EngancheButton", typeof(BotonEnganche));
        HudButton("ButtonToolBar", typeof(ToolbarControl), typeof(DestroyIfMPServer)); // the player's toolbar; the dedicated server has none
        // Seven textures, the same count as the atlases MapManagerMenu gets in the menu scene.
        Make("MapSystem", typeof(MapSystem)).GetComponent<MapSystem>().textures = Enumerable.Range(0, 7).Select(i => new Texture()).ToArray();
        Make("Map", typeof(MeshRenderer));
        Make("PlayerMap", typeof(MeshRenderer)); // the minimap's marker of the truck
        // The tag is what lets Unity's Camera.main find this camera.
        Make("Main Camera", typeof(Camera)).tag = "MainCamera";

        // Translated labels: every language gets the same texts here (no translations are written).
        Texts("LabelGenericText", Enumerable.Range(0, 80).Select(i => "text " + i).ToArray());
        // "LabelGenericText" above gets 80 texts, "text 0" to "text 79". Each label here gets five
        // texts: its name with "Label" removed, then four empty strings, so "LabelToll" becomes {
        // "Toll", "", "", "", "" }.
        foreach (string name in new[] { "LabelOutOfTimePenalty", "LabelInJobHealthPenalty", "LabelInJobFuelPenalty", "LabelLoadCargo",
                 "LabelToll", "LabelFuelEarned", "LabelTimeEarned", "LabelCapacityBuyHome" })
            Texts(name, name.Replace("Label", ""), "", "", "", "");
        Texts("LabelNewLicense", "License B", "License C", "License D");
        // The three cancel buttons differ only in their cancel string: "time", "fuel" or "health".
        HudButton("BotonCancelJob", typeof(BotonCancelJob)).GetComponent<BotonCancelJob>().cancel = "time";
        HudButton("BotonCancelJobFuel", typeof(BotonCancelJob)).GetComponent<BotonCancelJob>().cancel = "fuel";
        HudButton("BotonCancelJobHealth", typeof(BotonCancelJob)).GetComponent<BotonCancelJob>().cancel = "health";
        HudButton("BotonPedirGrua", typeof(BotonPedirGrua));
        HudButton("BotonGruaStuck", typeof(BotonGruaStuck));
        HudButton("ButtonClosePanelStuck", typeof(ButtonClosePanelStuck));
        HudButton("ButtonBuyHome", typeof(ButtonBuyHome));
        HudButton("BotonRestart", typeof(BotonRestart));
        HudButton("botonQuit", typeof(botonQuit));
        HudButton("MapButton", typeof(MapButton));
        Make("CameraMapBig", typeof(Camera));
        Make("CameraMap", typeof(Camera));
        HudButton("ColliderBigMap", typeof(ButtonBigMap));
        HudButton("CamMapTrigger", typeof(CamMapTrigger));
        for (int i = 1; i <= 2; i++)
        {
            // Two bottom bars, controlNbr 1 and 2, each with timerAutoHide 3.
            var bar = HudButton("ButtonBottomToolBar" + i, typeof(ControlBottomBar), typeof(TweenAlpha)).GetComponent<ControlBottomBar>();
            bar.controlNbr = i;
            bar.timerAutoHide = 3;
        }
        // The lock button is linked to bar 1 only, fetched by name once the loop has made it.
        HudButton("BotonLockBottomBar", typeof(BotonLockBottomBar)).GetComponent<BotonLockBottomBar>().controlBottomBar = SceneKit.Get<ControlBottomBar>("ButtonBottomToolBar1");
        // This button closes "PanelHud" and opens "PanelPause"; both lists are arrays of panel
        // names.
        var settings = HudButton("BotonCloseAndOpenPanel", typeof(BotonCloseAndOpenPanel)).GetComponent<BotonCloseAndOpenPanel>();
        settings.closePanels = new[] { "PanelHud" };
        settings.openPanels = new[] { "PanelPause" };
        HudButton("TollButton", typeof(TollButton));
        HudButton("BotonCargaNafta", typeof(BotonCargaNafta));
        HudButton("BotonBuyExtraTime", typeof(BotonBuyExtraTime));
        HudButton("ButtonCloseResults", typeof(ButonCloseResults), typeof(TweenScale));
        // Sounds that switch clips.
        foreach (string name in new[] { "EngineIdle", "EngineMid", "EngineHi", "EngineSlowDown", "Turbo", "StartEngine", "StopMotor", "ChifleGearbox" })
            Make(name, typeof(AudioSource), typeof(SwitchSoundEngine)).GetComponent<SwitchSoundEngine>().myAudioClip = Clips(4);
        // Each engine sound above gets four new clips from Clips, and the crash sound gets two.
        Make("CrashSound", typeof(AudioSource), typeof(SwitchCrashSound)).GetComponent<SwitchCrashSound>().myAudioClip = Clips(2);
        // What the HUD and the panels show (labels and bars the level's scripts fill), and the sounds whose play the scripts wait on.
        foreach (string name in new[] { "City1Label", "City2Label", "City3Label", "Debug", "LabelBreachContractNumber", "LabelCostNumber", "LabelCruiseControl",
                 "LabelDamageThirdPartiesNumber", "LabelEarningsNumber", "LabelFPS", "LabelFuelNumber", "LabelFuelPricexLts", "LabelGruaTimeFuel",
                 "LabelGruaTimeHealth", "LabelLateDeliveryNumber", "LabelMoney", "LabelMoneyBuyMoney", "LabelMoneyNaftaNumber", "LabelPointsNumber",
                 "LabelPriceBuyHome", "LabelTime", "LabelTotalNumber", "LabelTowCostNumber", "LabelTrafficTicketsNumber", "PointsContainerLabel" })
            Make(name, typeof(UILabel));
        foreach (string name in new[] { "FuelBar", "ParkingBar", "PointsBar" }) Make(name, typeof(UISlider));
        foreach (string name in new[] { "LabelResultsTitle", "LabelResultsTitleNo" }) Make(name, typeof(UILabel), typeof(TweenScale));
        Sound(null, "HornLoop", true);
        Sound(null, "RegisterCash");
        Sound(null, "LegsScratch"); // the trailer's legs: TrailerControl.UpLegs plays it
        var chat = Make("NetworkChat", typeof(NetworkChat)).GetComponent<NetworkChat>();
        // Six labels, "ChatLabel0" to "ChatLabel5", are made as children of the chat and stored in
        // index order.
        chat.chatLabel = Enumerable.Range(0, 6).Select(i => Make(chat.transform, "ChatLabel" + i, typeof(UILabel)).GetComponent<UILabel>()).ToArray();
        // Runs last, once every object of the level exists.
        MultiplayerLevel();
    }

    /// <summary>A HUD button: its scripts, with the collider and sprite NGUI gives it.</summary>
    static GameObject HudButton(string name, params Type[] scripts)
    {
        // The collider and the sprite are added first, then each script in the order passed.
        GameObject go = Make(name, typeof(BoxCollider), typeof(UISprite));
        foreach (Type t in scripts) go.AddComponent(t);
        return go;
    }

    /// <summary>
    /// Makes a label whose LabelTraductorInGame has its label field pointed at the UILabel on the
    /// same object.
    /// </summary>
    static void Texts(string name, params string[] texts)
    {
        var t = Make(name, typeof(UILabel), typeof(LabelTraductorInGame)).GetComponent<LabelTraductorInGame>();
        t.label = t.GetComponent<UILabel>();
        // The chained assignment gives all eight languages the same array instance, so changing
        // one element shows in every language.
        t.spanish = t.english = t.portugues = t.german = t.turkish = t.french = t.italian = t.polish = texts;
    }

    /// <summary>
    /// Returns n new, empty AudioClips.
    /// </summary>
    static AudioClip[] Clips(int n) { return Enumerable.Range(0, n).Select(i => new AudioClip()).ToArray(); }

    /// <summary>A trigger box of that size with its script, under a parent or at the top of the scene; NoCollidable keeps it from counting as a crash.</summary>
    static GameObject Trigger(Transform parent, string name, Vector3 size, params Type[] scripts)
    {
        // Make adds the scripts before the BoxCollider exists; the collider is then made a
        // trigger, NoCollidable is added and the size is set. Callers that need the collider fetch
        // it with GetComponent<BoxCollider>(), as the toll booth's way out does.
        GameObject go = parent == null ? Make(name, scripts) : Make(parent, name, scripts);
        var box = go.AddComponent<BoxCollider>();
        box.isTrigger = true;
        go.AddComponent<NoCollidable>();
        box.size = size;
        return go;
    }

    static BarreraControl Barrier(Transform parent)
    {
        // The barrier is a child named "Barrera" whose barrera field is its own transform, so
        // BarreraControl works on the object it sits on, with velocidad 5.
        var barrier = Make(parent, "Barrera", typeof(BarreraControl)).GetComponent<BarreraControl>();
        barrier.barrera = barrier.transform;
        barrier.velocidad = 5;
        return barrier;
    }

    static MeshRenderer[] Lamps(SemaforoController control, int n)
    {
        // Three renderers per light, made as children of the controller in green, yellow, red
        // order.
        return new[] { "Green", "Yellow", "Red" }.Select(c => Make(control.transform, "Semaforo" + n + c, typeof(MeshRenderer)).GetComponent<MeshRenderer>()).ToArray();
    }

    /// <summary>
    /// The object must already exist under that name, since GameObject.FindActive looks it up; only
    /// its position is set.
    /// </summary>
    static void Spot(string name, float x, float y, float z) { GameObject.FindActive(name).transform.position = new Vector3(x, y, z); }

    /// <summary>The prefabs LoadCars loads: "Truck{n}" (the tractor) and "Acoplado{t}" (the trailers).</summary>
    static void RegisterVehicles()
    {
        // Ten truck prefabs, "Truck0" to "Truck9", each filled by Truck.
        for (int n = 0; n < 10; n++)
            Resources.Register("Truck" + n, EngineLoop.MakePrefab("Truck" + n, Truck));
        foreach (string particle in new[] { "SplashParticle", "OndasWater" })
            Resources.Register(particle, EngineLoop.MakePrefab(particle, go => go.AddComponent<ParticleEmitter>()));
        // Nine trailer prefabs, "Acoplado0" to "Acoplado8", one for each trailer in the menu's
        // garage.
        for (int t = 0; t < 9; t++)
            Resources.Register("Acoplado" + t, EngineLoop.MakePrefab("Acoplado" + t, Trailer));
        // One traffic prefab, filled by Traffic.
        Resources.Register("Traffic1", EngineLoop.MakePrefab("Traffic1", Traffic));
    }

    static void Truck(GameObject go)
    {
        // All components are added first, so the fields written below find CarControl, TruckSetup
        // and the rest in place.
        foreach (Type t in new[] { typeof(Rigidbody), typeof(BoxCollider), typeof(CarControl), typeof(CarSound), typeof(GearChangeManager), typeof(DashboardManager),
                 typeof(TruckSetup), typeof(LightsControl), typeof(NeumaticAxle), typeof(ConfigurableJoint), typeof(ConstantForce), typeof(tableromanager), typeof(smokeController) })
            go.AddComponent(t);
        var setup = go.GetComponent<TruckSetup>();
        // Two ranges: low with 12 gears, ratio 14 and a 4000 rpm top; high with 6 gears, ratio 8
        // and 6000 rpm. The two five-point rpm curves below follow the same split.
        setup.gearsQtyLow = 12; setup.gearsQtyHi = 6;
        setup.transmissionRatioLow = 14; setup.transmissionRatioHi = 8;
        setup.transmissionMaxRPMLo = 4000; setup.transmissionMaxRPMHi = 6000;
        setup.airDragEnganchado = 0.2f; setup.airDragVacio = 0.1f;
        setup.consumoVacio = 0.1f; setup.fuelTanks = 600; setup.axles = 3;
        setup.rpmCurveHi = new[] { 0, 100, 200, 300, 400 };
        setup.rpmCurveLo = new[] { 0, 50, 100, 150, 200 };
        setup.speedLimiter = 100; setup.weightFactor = 2; setup.penteMinimumGearUp = 2;
        var board = go.GetComponent<tableromanager>();
        board.shiftLightUp = Make(go.transform, "ShiftLightUp", typeof(MeshRenderer));
        board.shiftLightDown = Make(go.transform, "ShiftLightDown", typeof(MeshRenderer));
        board.lightRed = Make(go.transform, "LightRed", typeof(Light)).GetComponent<Light>();
        board.lightYellow = Make(go.transform, "LightYellow", typeof(Light)).GetComponent<Light>();
        var smoke = go.GetComponent<smokeController>();
        smoke.smoke = Make(go.transform, "Smoke", typeof(ParticleEmitter));
        smoke.fireIn = Make(go.transform, "FireIn", typeof(ParticleEmitter));
        smoke.fireOut = Make(go.transform, "FireOut", typeof(ParticleEmitter));
        smoke.fireLight = Make(go.transform, "FireLight", typeof(Light)).GetComponent<Light>();
        // CoM is an empty child at the truck's origin, and CarControl takes its transform as the
        // centre of mass.
        GameObject com = Make(go.transform, "CoM");
        Make(go.transform, "ShadowGO"); // what the minimap follows
        Make(go.transform, "DriverFrontPos"); // the cockpit view's pivot, which CamSwipeCockpit turns
        go.GetComponent<CarControl>().centerOfMass = com.transform;
        Make(go.transform, "SecureNafta", typeof(SecureNafta), typeof(BoxCollider));
        // Two checks without DestroyPT, at local z 1 and -1; with the three below the truck has
        // five.
        ParkingChecks(go, 1, -1);
        // The chassis' own checks: DestroyPT keeps them only on a chassis job, where the truck alone fills a zone.
        foreach (Transform check in ParkingChecks(go, -3, -5, -7)) check.gameObject.AddComponent<DestroyPT>();
        // The hitch trigger is 1 m across and sits 2 m behind the truck's origin. With the
        // trailer's kingpin 4 m ahead of the trailer's origin, meeting the two puts the truck's
        // origin 4 + 2 = 6 m ahead of the trailer's.
        Trigger(go.transform, "EngancheTrigger", Vector3.one, typeof(DetectJoint)).transform.localPosition = new Vector3(0, 0, -2);
        var assist = Make(go.transform, "BrakeAssistSystem", typeof(BrakeAssist)).GetComponent<BrakeAssist>();
        assist.myTransform = new Transform[3];
        assist.layerMask.value = 1; // the Default layer
        assist.minSpeed = 20; assist.rayDistanceMax = 100; assist.relationDistanceMax = 2; assist.relSpeed = 0.25f;
        // Three rays, "Ray0" to "Ray2", at local x -1, 0 and 1, 1 m up and 4 m ahead of the
        // origin.
        for (int i = 0; i < 3; i++) Make(go.transform, "Ray" + i).transform.localPosition = new Vector3(i - 1, 1, 4);
        var dash = go.GetComponent<DashboardManager>();
        dash.luzBaja = Make(go.transform, "LuzBaja", typeof(Light)).GetComponent<Light>();
        dash.luzAlta = Make(go.transform, "LuzAlta", typeof(Light)).GetComponent<Light>();
        dash.littleLights = Make(go.transform, "LittleLightsHalo", typeof(MeshRenderer));
        dash.cabinLights = Make(go.transform, "CabinLightsHalo", typeof(MeshRenderer));
        dash.frontLightsHalo = Make(go.transform, "FrontLightsHalo", typeof(MeshRenderer));
        dash.longLightsHalo = Make(go.transform, "LongLightsHalo", typeof(MeshRenderer));
        // Each halo colour array holds two entries, left at their default values.
        dash.c_haloLittleLights = new Color32[2]; dash.c_haloCabinLights = new Color32[2];
        dash.c_haloFrontLights = new Color32[2]; dash.c_haloLongLights = new Color32[2];
        dash.delayStartEngine = 1; dash.velocidadDescensoRPM = 1000;
        var lights = go.GetComponent<LightsControl>();
        lights.frontLightSet = Make(go.transform, "FrontLightSet");
        lights.reglamentaryLightSet = Make(go.transform, "ReglamentaryLightSet");
        lights.longLightSet = Make(go.transform, "LongLightSet");
        lights.stopLightSet = Make(go.transform, "StopLightSet");
        lights.reverseLightSet = Make(go.transform, "ReverseLightSet");
        lights.littleLightSet = Make(go.transform, "LittleLightSet");
        lights.cabinLights = Make(go.transform, "CabinLightsSet");
        lights.balizaLights = Make(go.transform, "BalizaLights");
        lights.giroRightLights = Make(go.transform, "GiroRightLights");
        lights.giroLeftLights = Make(go.transform, "GiroLeftLights");
        // The front wheels carry only a WheelCollider; the four rear wheels also carry CarWheel.
        Make(go.transform, "WheelFL", typeof(WheelCollider));
        Make(go.transform, "WheelFR", typeof(WheelCollider));
        var axle = go.GetComponent<NeumaticAxle>();
        // The order of the names fixes the indexes: 0 RL, 1 RR, 2 RRL, 3 RRR. That is why
        // CarControl's WheelRRL and WheelRRR below take indexes 2 and 3.
        axle.wheels = new[] { "WheelRL", "WheelRR", "WheelRRL", "WheelRRR" }
            .Select(w => Make(go.transform, w, typeof(WheelCollider), typeof(CarWheel)).GetComponent<WheelCollider>()).ToArray();
        axle.speedBalancin = 0.5f; axle.topLimitPosition = 0.3f;
        var control = go.GetComponent<CarControl>();
        control.WheelRRL = axle.wheels[2].GetComponent<CarWheel>();
        control.WheelRRR = axle.wheels[3].GetComponent<CarWheel>();
        // Shadow makes the projector trigger as a child with a "Shadow" Projector under it.
        Shadow(go, "ProjectorTriggerPlayer");
        Make(go.transform, "CheckSecureProjectors", typeof(CheckSecureProjectors), typeof(BoxCollider));
        // The bumper: what it touches in front of the cab is a crash.
        Trigger(go.transform, "ApplyDamage", new Vector3(3, 3, 2), typeof(ApplyDamage)).transform.localPosition = new Vector3(0, 0, 3);
        // ApplyDamage above and this trigger are the same 3 by 3 by 2 box, at the same spot 3 m
        // ahead.
        Trigger(go.transform, "CollisionDetectAI", new Vector3(3, 3, 2), typeof(CollisionDetectAI)).transform.localPosition = new Vector3(0, 0, 3);
        // The windscreen breaks (its shards show) and the side windows crack on what they touch; CheckPart marks the truck for the terrain's parts.
        var screen = Trigger(go.transform, "Parabrisas", new Vector3(3, 3, 2), typeof(AudioSource), typeof(roturaParabrisas)).GetComponent<roturaParabrisas>();
        // The windscreen sits 1 m up and 3 m ahead, with its "Astillas" renderer as a child. The
        // side windows sit at x -1.5 (left) and 1.5 (right), 1 m up and 1 m ahead.
        screen.transform.localPosition = new Vector3(0, 1, 3);
        screen.astillas = Make(screen.transform, "Astillas", typeof(MeshRenderer));
        foreach (float x in new[] { -1.5f, 1.5f })
            Trigger(go.transform, x < 0 ? "VentanillaLeft" : "VentanillaRight", new Vector3(1, 2, 2), typeof(AudioSource), typeof(roturaVentanilla)).transform.localPosition = new Vector3(x, 1, 1);
        Make(go.transform, "CheckPart", typeof(CheckPart), typeof(BoxCollider));
        // Runs last, once every child of the truck exists.
        MultiplayerTruck(go);
    }

    /// <summary>
    /// Makes one "checkSecureParking" child per z, each a 0.5 m cube at (0, 0, z), and returns them
    /// in the order of zs so callers can add more components to some of them.
    /// </summary>
    static Transform[] ParkingChecks(GameObject vehicle, params float[] zs)
    {
        return zs.Select(z =>
        {
            var check = Make(vehicle.transform, "checkSecureParking", typeof(checkSecureParking), typeof(BoxCollider));
            check.transform.localPosition = new Vector3(0, 0, z);
            check.GetComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 0.5f);
            return check.transform;
        }).ToArray();
    }

    static void Shadow(GameObject vehicle, string name)
    {
        // A child of the vehicle with ProjectorTrigger, whose projector field gets a grandchild
        // "Shadow" Projector.
        var trigger = Make(vehicle.transform, name, typeof(ProjectorTrigger)).GetComponent<ProjectorTrigger>();
        trigger.projector = Make(trigger.transform, "Shadow", typeof(Projector)).GetComponent<Projector>();
    }

    /// <summary>A part of the traffic: its lane and two AI cars, which TrafficManager finds by tag.</summary>
    static void Traffic(GameObject go)
    {
        // The lane and both cars carry tags. The cars sit 10 m apart along local x, at 0 and 10.
        Make(go.transform, "TrafficLane").tag = "TrafficLane";
        for (int i = 0; i < 2; i++)
        {
            GameObject car = Make(go.transform, "AICar" + i, typeof(BoxCollider));
            car.tag = "AICar";
            car.transform.localPosition = new Vector3(10 * i, 0, 0);
        }
    }

    static void Trailer(GameObject go)
    {
        // The components are added first, so the fields written below find them in place.
        foreach (Type t in new[] { typeof(Rigidbody), typeof(ConfigurableJoint), typeof(TrailerControl), typeof(TrailerLightsControl) })
            go.AddComponent(t);
        // The kingpin 4 m ahead of the trailer's origin: the truck hitches standing 6 m ahead of it.
        Make(go.transform, "EngancheCollider", typeof(BoxCollider)).transform.localPosition = new Vector3(0, 0, 4);
        // Three checks at local z 3, -1 and -5; with the truck's two they make the rig's five.
        ParkingChecks(go, 3, -1, -5);
        var trailer = go.GetComponent<TrailerControl>();
        trailer.axles = 3; trailer.weightFactor = 2;
        // Two wheels, "TrailerWheel1" and "TrailerWheel2".
        trailer.wheels = new[] { "TrailerWheel1", "TrailerWheel2" }.Select(w => Make(go.transform, w, typeof(WheelCollider)).GetComponent<WheelCollider>()).ToArray();
        // Its lifting axle (the HUD's TrailerAxleLiftButton, usable once hitched), 0.3 m up.
        trailer.isBalancin = true;
        trailer.balancinL = Make(go.transform, "BalancinL", typeof(WheelCollider)).GetComponent<WheelCollider>();
        trailer.balancinR = Make(go.transform, "BalancinR", typeof(WheelCollider)).GetComponent<WheelCollider>();
        // Both wheels of the lifting axle share one position, 0.3 m up and 6 m behind the origin;
        // 0.3 is also limSupBalancin.
        trailer.balancinL.transform.localPosition = trailer.balancinR.transform.localPosition = new Vector3(0, 0.3f, -6);
        trailer.speedBalancin = 0.5f; trailer.limSupBalancin = 0.3f;
        // The legs, "Pie", are an empty child, with limSupLegs 0.3.
        trailer.legs = Make(go.transform, "Pie");
        trailer.limSupLegs = 0.3f;
        var lights = go.GetComponent<TrailerLightsControl>();
        lights.reglamentary = Make(go.transform, "TrailerReglamentary");
        lights.stop = Make(go.transform, "TrailerStop");
        lights.reverse = Make(go.transform, "TrailerReverse");
        lights.baliza = Make(go.transform, "TrailerBaliza");
        lights.giroRight = Make(go.transform, "TrailerGiroRight");
        lights.giroLeft = Make(go.transform, "TrailerGiroLeft");
        Shadow(go, "ProjectorTriggerTrailer");
        // The centre-of-mass child points back at the trailer root through @object, written with @
        // because object is a C# keyword.
        GameObject com = Make(go.transform, "TrailerCOM", typeof(CenterOfMass));
        com.GetComponent<CenterOfMass>().@object = go;
        // Runs last, once all of the trailer's children exist.
        MultiplayerTrailer(go);
    }
}
