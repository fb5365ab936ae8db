/*
 * Builds the multiplayer parts of the menu scene, the level scene and the truck and trailer
 * prefabs, as static methods of Scenes on top of SceneKit's Make, Get, Trigger and Sound. Each
 * builder makes named objects, adds network scripts and wires their fields either to objects it
 * has just made or to components and children that must already exist when it runs. MpOwn reuses
 * an object by name where another builder may have made it. MpView and MpSound bundle the
 * NetworkView or AudioSource that each sync part needs.
 */
using System;
using System.Linq;
using UnityEngine;
using static SceneKit;

public static partial class Scenes
{
    /// <summary>The host's `--server` option: the boot scene's CargaPlayerPref.isServer (the dedicated multiplayer server).</summary>
    public static bool Server;

    /// <summary>The object of that name the scene's other builders made, or a new one, with those scripts added where missing.</summary>
    static GameObject MpOwn(string name, params Type[] scripts)
    {
        // The lookup comes first, so repeated calls and other builders share one object; a new one
        // is made only when the lookup yields null.
        GameObject go = GameObject.FindActive(name) ?? Make(name);
        // Each type is checked before it is added, so a script that is already present, or listed
        // twice, ends up on the object once.
        foreach (Type t in scripts)
            if (go.GetComponent(t) == null) go.AddComponent(t);
        return go;
    }

    /// <summary>
    /// Makes an input with a BoxCollider and a child named Label holding a UILabel. It returns the
    /// UIInput so that callers can set its value, as the port field does below.
    /// </summary>
    static UIInput MpInput(Transform parent, string name)
    {
        GameObject go = Make(parent, name, typeof(UIInput), typeof(BoxCollider));
        Make(go.transform, "Label", typeof(UILabel));
        return go.GetComponent<UIInput>();
    }

    static GameObject MpPanel(string name)
    {
        // Every panel gets UIPanel and TweenAlpha through MpOwn, so a panel another builder
        // already made keeps its scripts and gains only the missing ones. The Panel tag is set
        // either way.
        GameObject go = MpOwn(name, typeof(UIPanel), typeof(TweenAlpha));
        go.tag = "Panel";
        return go;
    }

    /// <summary>
    /// The menu's multiplayer part: NetworkManager (kept across scenes), the server list (PanelMP, ten
    /// MPGUIControl rows tagged "LabelArray"), the create panels for a player host and for the dedicated
    /// server, the password panel, and the inputs their buttons read.
    /// </summary>
    static void MultiplayerMenu()
    {
        MpOwn("LevelManager", typeof(MPGUIControl));
        // This goes through Make rather than MpOwn, so no lookup by name happens before the
        // NetworkManager object is made.
        var nm = Make("NetworkManager", typeof(NetworkManager)).GetComponent<NetworkManager>();
        nm.networkingLevel = "level1";
        nm.disconnectedLevel = "Menu";
        nm.gameName = "TruckGameMP";

        Transform mp = MpPanel("PanelMP").transform;
        Make(mp, "ButtonMp", typeof(ButtonMp), typeof(BoxCollider));
        Make(mp, "ButtonRefreshServers", typeof(ButtonRefreshServers), typeof(BoxCollider));
        // Both page buttons share one script and differ only by the page string, up or down.
        Make(mp, "ButtonPageUp", typeof(ButtonPage), typeof(BoxCollider)).GetComponent<ButtonPage>().page = "up";
        Make(mp, "ButtonPageDown", typeof(ButtonPage), typeof(BoxCollider)).GetComponent<ButtonPage>().page = "down";
        Make(mp, "LabelPageNumber", typeof(UILabel));
        Make(mp, "WifiSpriteMP", typeof(UISprite));
        MpInput(mp, "InputNameMP");
        // Ten rows, each a ServerRow child tagged LabelArray whose parts carry the row index as a
        // suffix. For i = 3 the row is ServerRow3, holding GameName3, Players3, Checkmark3,
        // PassBack3, ServerType3 and Join3.
        for (int i = 0; i < 10; i++)
        {
            GameObject row = Make(mp, "ServerRow" + i);
            row.tag = "LabelArray";
            Make(row.transform, "GameName" + i, typeof(UILabel));
            Make(row.transform, "Players" + i, typeof(UILabel));
            Make(row.transform, "Checkmark" + i, typeof(UISprite));
            Make(row.transform, "PassBack" + i, typeof(UISprite));
            Make(row.transform, "ServerType" + i, typeof(UISprite));
            Make(row.transform, "Join" + i, typeof(ButtonJoin), typeof(BoxCollider));
        }
        // When pressed, this button opens PanelMPCreate and closes PanelMP; MpOpenButton wraps
        // each name in a one-element array.
        MpOpenButton(mp, "ButtonOpenMPCreate", "PanelMPCreate", "PanelMP");

        Transform create = MpPanel("PanelMPCreate").transform;
        MpInput(create, "InputGameName");
        MpInput(create, "InputPassword");
        Make(create, "ButtonCreateGame", typeof(ButtonCreateGame), typeof(BoxCollider));

        Transform password = MpPanel("PanelMPPassword").transform;
        MpInput(password, "InputPasswordMP");
        Make(password, "ButtonEnterPass", typeof(ButtonEnterPass), typeof(BoxCollider));

        Transform server = MpPanel("PanelMPServer").transform;
        MpInput(server, "InputGameNameMPServer");
        MpInput(server, "InputPasswordMPServer");
        // The dedicated server's port field starts filled with 25002.
        MpInput(server, "InputPortMPServer").value = "25002";
        Make(server, "ButtonCreateGameMPServer", typeof(ButtonCreateGameMPServer), typeof(BoxCollider));
    }

    /// <summary>
    /// Makes a BotonCloseAndOpenPanelsMenu button that lists exactly one panel to open and one to
    /// close.
    /// </summary>
    static void MpOpenButton(Transform parent, string name, string open, string close)
    {
        var b = Make(parent, name, typeof(BotonCloseAndOpenPanelsMenu), typeof(BoxCollider)).GetComponent<BotonCloseAndOpenPanelsMenu>();
        b.openPanels = new[] { open };
        b.closePanels = new[] { close };
    }

    /// <summary>
    /// The level's multiplayer part: the chat, the dedicated server's spectator cameras and buttons,
    /// NetworkGameManager (what stays only online or only offline) and the server's culling and shadow.
    /// </summary>
    static void MultiplayerLevel()
    {
        // The online spawn points, where a truck or a job's trailer goes on while its spot is taken: 20 m apart on x.
        var cars = Get<LoadCars>("LevelManager");
        // Makes six points per anchor, each a new object named SPMP plus the anchor name plus the
        // index, placed at the anchor's position plus 20 times the index on x. For SPHome0 that
        // runs from SPMPSPHome00 at +0 to SPMPSPHome05 at +100. ToArray runs the query once here,
        // so the points are made now and not again on each later enumeration. The anchor must
        // exist, or reading its transform throws.
        Func<string, Transform[]> points = at => Enumerable.Range(0, 6).Select(i =>
        {
            Transform p = Make("SPMP" + at + i).transform;
            p.position = GameObject.FindActive(at).transform.position + new Vector3(20 * i, 0, 0);
            return p;
        }).ToArray();
        // Four anchors give four arrays of six points: the home spot and three trailer spots.
        cars.mpSpawnPoints = points("SPHome0");
        cars.mpLog1SpawnPoints = points("SPLogistica1Trailer0");
        cars.mpLog2SpawnPoints = points("SPLogistica2Trailer0");
        cars.mpLog3SpawnPoints = points("SPLogistica3Trailer0");
        // The chat is taken over by name if another builder made it. It gets a NetworkView next to
        // NetworkChat where either is missing.
        GameObject chatGo = MpOwn("NetworkChat", typeof(NetworkView), typeof(NetworkChat));
        var chat = chatGo.GetComponent<NetworkChat>();
        chat.delayFadeOut = 3;
        // A second NetworkChat copies the main chat's label reference and fade delay as they are
        // at this moment. Assigning a new label to the main chat later does not reach this copy.
        var portable = Make("ChatPortatil", typeof(NetworkView), typeof(NetworkChat)).GetComponent<NetworkChat>();
        portable.chatLabel = chat.chatLabel;
        portable.delayFadeOut = chat.delayFadeOut;
        // The player HUD gets DestroyIfMPServer, while the server HUD, camera and camera manager
        // below get DestroyIfNoptMPServer instead.
        GameObject mpHud = Make("MPHud", typeof(DestroyIfMPServer));
        // The chat field: its submit (Enter) sends the line, the link the scene made to NetworkChat.SendChat.
        Make(mpHud.transform, "ButtonChat", typeof(UIInput), typeof(BoxCollider)).GetComponent<UIInput>().onSubmit = chat.SendChat;

        GameObject serverHud = Make("MPServerHud", typeof(DestroyIfNoptMPServer));
        Make(serverHud.transform, "ChatMPServer", typeof(UIInput));
        Make(serverHud.transform, "ButtonChatMPServer", typeof(ButtonChatMPServer), typeof(BoxCollider));
        Make(serverHud.transform, "ButtonKickPlayer", typeof(ButtonKickPlayer), typeof(BoxCollider));
        Make(serverHud.transform, "LabelNickName", typeof(UILabel));
        // The next and previous camera buttons share ButtonMPSelectCam and only the first sets
        // next. The zoom buttons and the cam and mic buttons follow the same pattern of one flag
        // per pair.
        Make(serverHud.transform, "ButtonMPSelectCam", typeof(ButtonMPSelectCam), typeof(BoxCollider)).GetComponent<ButtonMPSelectCam>().next = true;
        Make(serverHud.transform, "ButtonMPSelectCamPrev", typeof(ButtonMPSelectCam), typeof(BoxCollider));
        Make(serverHud.transform, "CamZoomMPServer", typeof(CamZoomMPServer), typeof(BoxCollider)).GetComponent<CamZoomMPServer>().zoomIn = true;
        Make(serverHud.transform, "CamZoomMPServerOut", typeof(CamZoomMPServer), typeof(BoxCollider));
        Make(serverHud.transform, "ButtonCamMPServer", typeof(ButtonCamMPServer), typeof(UISprite), typeof(BoxCollider)).GetComponent<ButtonCamMPServer>().cam = true;
        Make(serverHud.transform, "ButtonSoundMPServer", typeof(ButtonCamMPServer), typeof(UISprite), typeof(BoxCollider)).GetComponent<ButtonCamMPServer>().mic = true;

        // One object carries the camera, both follow scripts, the server LOD and the destroy
        // marker, so all of them live and go together.
        GameObject cam = Make("camChaseMPServer1", typeof(Camera), typeof(CamSmoothFollow), typeof(AdaptativeCamSmoothFollow), typeof(MPServerLOD), typeof(DestroyIfNoptMPServer));
        cam.GetComponent<Camera>().farClipPlane = 25000;
        cam.GetComponent<CamSmoothFollow>().distance = 15;
        Make(cam.transform, "Alistener", typeof(AudioListener));
        var lod = cam.GetComponent<MPServerLOD>();
        // The five LOD distances fall from 900 through 400, 300 and 200 to 100.
        lod.distaciaCullingGral = 900; lod.distanciaCars = 400; lod.distanciaProps = 300; lod.distanciaLightHalo = 200; lod.distaciaIgnoreRayCast = 100;
        Make("ServerMPCamManager", typeof(ServerMPCamManager), typeof(DestroyIfNoptMPServer));
        // The projector is switched off as built, on the object that also carries
        // TurnOnShadowMPServer.
        Make("ShadowMPServer", typeof(Projector), typeof(TurnOnShadowMPServer)).GetComponent<Projector>().enabled = false;

        // The crossing's lights, switched by the server and sent to the clients.
        var traffic = Make("NetworkTrafficLights", typeof(NetworkView), typeof(NetworkTrafficLights)).GetComponent<NetworkTrafficLights>();
        // nview points at the NetworkView that the line above made on this same object.
        traffic.nview = traffic.GetComponent<NetworkView>();
        traffic.lightDuration = 10;
        traffic.yellowLightDuration = 2;
        // Each light group is a one-element array holding a new child of the traffic object, named
        // RedA through GreenB.
        Func<string, GameObject[]> lights = n => new[] { Make(traffic.transform, n) };
        traffic.redA = lights("RedA"); traffic.yellowA = lights("YellowA"); traffic.greenA = lights("GreenA");
        traffic.redB = lights("RedB"); traffic.yellowB = lights("YellowB"); traffic.greenB = lights("GreenB");

        // Only mpHud is listed for goToDestroyNotMP. BotonRestart goes through MpOwn, so an
        // existing restart button is reused for goToDestroy and a new one is made when none is
        // found.
        var ngm = Make("NetworkGameManager", typeof(NetworkGameManager)).GetComponent<NetworkGameManager>();
        ngm.goToDestroyNotMP = new[] { mpHud };
        ngm.goToDestroy = new[] { MpOwn("BotonRestart") };
    }
    /// <summary>A child of the vehicle with a network view of its own and those scripts.</summary>
    static GameObject MpView(Transform parent, string name, params Type[] scripts)
    {
        // Puts NetworkView ahead of the given scripts in the type list passed to Make, so every
        // sync child carries its own view.
        return Make(parent, name, new[] { typeof(NetworkView) }.Concat(scripts).ToArray());
    }

    /// <summary>
    /// Returns the AudioSource of a new child so that callers can store it straight into the sync
    /// scripts' fields.
    /// </summary>
    static AudioSource MpSound(Transform parent, string name) { return Make(parent, name, typeof(AudioSource)).GetComponent<AudioSource>(); }

    /// <summary>
    /// The truck prefab's network parts: a network view on the truck (its state, and what DestroyPlayerObjects
    /// removes) and on SecureNafta; CarNetworkControl with its networking part (removed offline), where each sync
    /// script has a network view of its own; the spawn trigger; the tag the server's cameras look for. The parts'
    /// names are apart from those the level's scripts find (HornLoop, StartEngine, Lights, ...).
    /// </summary>
    static void MultiplayerTruck(GameObject truck)
    {
        // The truck must already have a SecureNafta child, the six wheel children and a
        // LightsControl and a DashboardManager; a missing child or either of those components
        // throws once its fields are read. A missing CarControl or CarSound only leaves a null
        // field.
        Transform t = truck.transform;
        truck.tag = "OtherPlayer";
        truck.AddComponent<NetworkView>();
        truck.AddComponent<checkSecurePlayer>();
        truck.AddComponent<MpSpawnSecure>();
        t.Find("SecureNafta").gameObject.AddComponent<NetworkView>();
        var control = truck.AddComponent<CarNetworkControl>();
        // The spawn trigger is kept in CarNetworkControl and points back at the truck through its
        // go field.
        control.triggerMPSpawn = Trigger(t, "TriggerMPSpawn", new Vector3(3, 3, 8), typeof(TriggerMPSpawn)).GetComponent<TriggerMPSpawn>();
        control.triggerMPSpawn.go = truck;
        // The assignment sits inside the parentheses, so networkingGO holds the new Networking
        // child and net is its transform. Most sync parts below are made under it.
        Transform net = (control.networkingGO = Make(t, "Networking")).transform;
        MpView(net, "NickName", typeof(NetworkNickName));
        MpView(net, "Skin", typeof(NetworkSkin)).GetComponent<NetworkSkin>().bodyMat = new Material();

        var horn = MpView(net, "Horn", typeof(NetworkHornSync)).GetComponent<NetworkHornSync>();
        horn.hornStart = MpSound(horn.transform, "NetHornStart");
        // The loop source comes from SceneKit's Sound with true, unlike the start and end sources
        // that MpSound makes.
        horn.hornLoop = Sound(horn.transform, "NetHornLoop", true);
        horn.hornEnd = MpSound(horn.transform, "NetHornEnd");

        // CarSoundNetwork reads the truck's own CarControl and CarSound and holds four engine
        // sources. The sound sync below gets those same four sources as 1 to 4, so both scripts
        // work on one set of AudioSources.
        var sound = MpView(net, "EngineSoundNet", typeof(CarSoundNetwork)).GetComponent<CarSoundNetwork>();
        sound.carControl = truck.GetComponent<CarControl>();
        sound.carSound = truck.GetComponent<CarSound>();
        sound.EngineAudio = MpSound(sound.transform, "EngineAudio");
        sound.EngineExtraAudio = MpSound(sound.transform, "EngineExtraAudio");
        sound.engineSlowDownAudio = MpSound(sound.transform, "EngineSlowDownAudio");
        sound.EngineExtraAudio2 = MpSound(sound.transform, "EngineExtraAudio2");
        var soundSync = MpView(net, "EngineSoundSync", typeof(NetworkEngineSoundSync)).GetComponent<NetworkEngineSoundSync>();
        soundSync.audioSource1 = sound.EngineAudio; soundSync.audioSource2 = sound.EngineExtraAudio;
        soundSync.audioSource3 = sound.engineSlowDownAudio; soundSync.audioSource4 = sound.EngineExtraAudio2;
        var start = MpView(net, "EngineStart", typeof(NetworkEngineStart)).GetComponent<NetworkEngineStart>();
        start.startEngine = MpSound(start.transform, "NetStartEngine");
        start.stopEngine = MpSound(start.transform, "NetStopEngine");
        // The start script is linked to the CarSoundNetwork made above.
        start.carSoundNetwork = sound;
        // AudioBack is made directly under Networking, not under the TruckBack child that holds
        // the sync.
        MpView(net, "TruckBack", typeof(NetworkTruckBackSync)).GetComponent<NetworkTruckBackSync>().audioBack = MpSound(net, "AudioBack");

        // The light sets are the truck's own (LightsControl's), so the code sent is the state the player sees.
        var own = truck.GetComponent<LightsControl>();
        var lights = MpView(net, "LightsNet", typeof(LightsControlNetwork)).GetComponent<LightsControlNetwork>();
        lights.frontLightSet = own.frontLightSet; lights.reglamentaryLightSet = own.reglamentaryLightSet; lights.longLightSet = own.longLightSet;
        lights.stopLightSet = own.stopLightSet; lights.reverseLightSet = own.reverseLightSet; lights.littleLightSet = own.littleLightSet;
        lights.cabinLights = own.cabinLights; lights.balizaLights = own.balizaLights;
        lights.giroRightLights = own.giroRightLights; lights.giroLeftLights = own.giroLeftLights;
        // The three single lights are new children of the truck itself, not of Networking.
        lights.reverseLight = Make(t, "ReverseLight", typeof(Light));
        lights.brakeLight = Make(t, "BrakeLight", typeof(Light));
        lights.reglamentaryRearLight = Make(t, "ReglamentaryRearLight", typeof(Light));
        // The hook sync reaches the lights through lightsControlNetwork, so it is made after them.
        MpView(net, "Hook", typeof(NetworkEnganchado)).GetComponent<NetworkEnganchado>().lightsControlNetwork = lights;
        var dash = truck.GetComponent<DashboardManager>();
        // The color sync copies six references from the truck's DashboardManager.
        var colors = MpView(net, "LightsColor", typeof(NetworkLightsColorSync)).GetComponent<NetworkLightsColorSync>();
        colors.littleLights = dash.littleLights; colors.cabinLights = dash.cabinLights;
        colors.frontLightsHalo = dash.frontLightsHalo; colors.longLightsHalo = dash.longLightsHalo;
        colors.luzBaja = dash.luzBaja; colors.luzAlta = dash.luzAlta;

        // The wheels: each syncs its tire (the child that spins) and itself; the master sends the six at once.
        Func<string, Transform> wheel = name =>
        {
            // Each named wheel must exist under the truck. It gains a NetworkView, a
            // WheelsNetworkSync and a new Tire child that the sync's SCTire points at.
            Transform w = t.Find(name);
            w.gameObject.AddComponent<NetworkView>();
            w.gameObject.AddComponent<WheelsNetworkSync>().SCTire = Make(w, "Tire").transform;
            return w;
        };
        var master = MpView(net, "Wheels", typeof(MasterWheelSync)).GetComponent<MasterWheelSync>();
        // type_6x4 matches the six wheels wired below: a front pair and two rear pairs.
        master.type_6x4 = true;
        master.SCBrakeFrontL = wheel("WheelFL"); master.SCBrakeFrontR = wheel("WheelFR");
        master.SCBrakeRearL1 = wheel("WheelRL"); master.SCBrakeRearR1 = wheel("WheelRR");
        master.SCBrakeRearL2 = wheel("WheelRRL"); master.SCBrakeRearR2 = wheel("WheelRRR");
        // The tire fields are found by name under each wheel after the lambda has made a Tire
        // child on it.
        master.SCTireFrontL = master.SCBrakeFrontL.Find("Tire"); master.SCTireFrontR = master.SCBrakeFrontR.Find("Tire");
        master.SCTireRearL1 = master.SCBrakeRearL1.Find("Tire"); master.SCTireRearR1 = master.SCBrakeRearR1.Find("Tire");
        master.SCTireRearL2 = master.SCBrakeRearL2.Find("Tire"); master.SCTireRearR2 = master.SCBrakeRearR2.Find("Tire");
    }

    /// <summary>
    /// The trailer prefab's network parts: a network view on the trailer, TrailerNetworkControl with what a remote
    /// copy loses and its networking part (the wheels' master sync, kept on a client alone), the lights' and the
    /// wheels' syncs, the spawn trigger, and SecureTrailer.
    /// </summary>
    static void MultiplayerTrailer(GameObject trailer)
    {
        // The trailer must have EngancheCollider, TrailerCOM, ProjectorTriggerTrailer/Shadow,
        // TrailerWheel1, TrailerWheel2 and a TrailerLightsControl; a missing one throws when it is
        // dereferenced here.
        Transform t = trailer.transform;
        trailer.AddComponent<NetworkView>();
        var control = trailer.AddComponent<TrailerNetworkControl>();
        GameObject kingpin = t.Find("EngancheCollider").gameObject;
        control.triggerRigidBody = kingpin.AddComponent<TriggerRigidBody>();
        // The kingpin's BoxCollider is the only collider listed for delay.
        control.collidersToDelay = new Collider[] { kingpin.GetComponent<BoxCollider>() };
        // Transform.Find takes the slash path, reaching Shadow under ProjectorTriggerTrailer.
        control.goToDestroy = new[] { t.Find("TrailerCOM").gameObject, t.Find("ProjectorTriggerTrailer/Shadow").gameObject };
        // The trailer itself is the one object whose layer changes, and its own Rigidbody and
        // ConfigurableJoint are the ones listed for removal.
        control.goToChangeLayer = new[] { trailer };
        control.rbsToDestroy = new[] { trailer.GetComponent<Rigidbody>() };
        control.cfjsToDestroy = new[] { trailer.GetComponent<ConfigurableJoint>() };
        control.triggerMPSpawnTrailer = Trigger(t, "TriggerMPSpawnTrailer", new Vector3(3, 3, 12), typeof(TriggerMPSpawnTrailer)).GetComponent<TriggerMPSpawnTrailer>();
        control.triggerMPSpawnTrailer.go = trailer;
        // SecureTrailer is made through Trigger with Vector3.one and is not stored in any field.
        Trigger(t, "SecureTrailer", Vector3.one, typeof(SecureTrailer));

        var own = trailer.GetComponent<TrailerLightsControl>();
        var lights = MpView(t, "TrailerLightsSync", typeof(NetworkTrailerLightsSync)).GetComponent<NetworkTrailerLightsSync>();
        // Each light set maps one to one from TrailerLightsControl's short field names to the
        // sync's fields that start with trailer.
        lights.trailerReglamentaryLightSet = own.reglamentary; lights.trailerStopLightSet = own.stop; lights.trailerReverseLightSet = own.reverse;
        lights.trailerBalizaLightSet = own.baliza; lights.trailerGiroRightLightSet = own.giroRight; lights.trailerGiroLeftLightSet = own.giroLeft;
        lights.reverseLight = Make(t, "TrailerReverseLight", typeof(Light));
        lights.brakeLight = Make(t, "TrailerBrakeLight", typeof(Light));
        lights.reglamentaryRearLight = Make(t, "TrailerReglamentaryRearLight", typeof(Light));

        var master = MpView(t, "NetworkingTrailer", typeof(MasterTrailerWheelSync)).GetComponent<MasterTrailerWheelSync>();
        // The master sync's own object is the networking part, so whatever TrailerNetworkControl
        // does to networkingGO also applies to the master sync.
        control.networkingGO = master.gameObject;
        master.SCTireL1 = t.Find("TrailerWheel1");
        master.SCTireR1 = t.Find("TrailerWheel2");
        // Both tires, TrailerWheel1 as L1 and TrailerWheel2 as R1, gain a NetworkView and a
        // WheelTrailerNetworkSync; a missing wheel throws here.
        foreach (Transform w in new[] { master.SCTireL1, master.SCTireR1 })
        {
            w.gameObject.AddComponent<NetworkView>();
            w.gameObject.AddComponent<WheelTrailerNetworkSync>();
        }
    }
}
