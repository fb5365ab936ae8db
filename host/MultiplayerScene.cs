using System;
using System.Linq;
using UnityEngine;
using static SceneKit;

public static partial class Scenes
{
    /// <summary>The host's `--server` option: the boot scene's CargaPlayerPref.isServer (the dedicated multiplayer server).</summary>
    public static bool Server;

    /// <summary>The object of that name the scene's other builders made, or a new one with those scripts.</summary>
    static GameObject MpOwn(string name, params Type[] scripts)
    {
        GameObject go = GameObject.FindActive(name) ?? Make(name);
        foreach (Type t in scripts)
            if (go.GetComponent(t) == null) go.AddComponent(t);
        return go;
    }

    static UIInput MpInput(Transform parent, string name)
    {
        GameObject go = Make(parent, name, typeof(UIInput), typeof(BoxCollider));
        Make(go.transform, "Label", typeof(UILabel));
        return go.GetComponent<UIInput>();
    }

    static GameObject MpPanel(string name)
    {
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
        var nm = Make("NetworkManager", typeof(NetworkManager)).GetComponent<NetworkManager>();
        nm.networkingLevel = "level1";
        nm.disconnectedLevel = "Menu";
        nm.gameName = "TruckGameMP";

        Transform mp = MpPanel("PanelMP").transform;
        Make(mp, "ButtonMp", typeof(ButtonMp), typeof(BoxCollider));
        Make(mp, "ButtonRefreshServers", typeof(ButtonRefreshServers), typeof(BoxCollider));
        Make(mp, "ButtonPageUp", typeof(ButtonPage), typeof(BoxCollider)).GetComponent<ButtonPage>().page = "up";
        Make(mp, "ButtonPageDown", typeof(ButtonPage), typeof(BoxCollider)).GetComponent<ButtonPage>().page = "down";
        Make(mp, "LabelPageNumber", typeof(UILabel));
        Make(mp, "WifiSpriteMP", typeof(UISprite));
        MpInput(mp, "InputNameMP");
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
        MpInput(server, "InputPortMPServer").value = "25002";
        Make(server, "ButtonCreateGameMPServer", typeof(ButtonCreateGameMPServer), typeof(BoxCollider));
    }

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
        // The level's own objects that the multiplayer code reads (the level builder's where it made them).
        MpOwn("LevelManager", typeof(StatusManager), typeof(PanelsManagerInGame), typeof(SunManager));
        MpOwn("botonQuit", typeof(botonQuit), typeof(BoxCollider));
        MpOwn("SPHome0");
        GameObject chatGo = MpOwn("NetworkChat", typeof(NetworkView), typeof(NetworkChat));
        var chat = chatGo.GetComponent<NetworkChat>();
        if (chat.chatLabel.Length < 6)
            chat.chatLabel = Enumerable.Range(0, 6).Select(i => Make(chatGo.transform, "ChatLabel" + i, typeof(UILabel)).GetComponent<UILabel>()).ToArray();
        chat.delayFadeOut = 3;
        var portable = Make("ChatPortatil", typeof(NetworkView), typeof(NetworkChat)).GetComponent<NetworkChat>();
        portable.chatLabel = chat.chatLabel;
        portable.delayFadeOut = chat.delayFadeOut;
        GameObject mpHud = Make("MPHud", typeof(DestroyIfMPServer));
        Make(mpHud.transform, "ButtonChat", typeof(UIInput), typeof(BoxCollider));

        GameObject serverHud = Make("MPServerHud", typeof(DestroyIfNoptMPServer));
        Make(serverHud.transform, "ChatMPServer", typeof(UIInput));
        Make(serverHud.transform, "ButtonChatMPServer", typeof(ButtonChatMPServer), typeof(BoxCollider));
        Make(serverHud.transform, "ButtonKickPlayer", typeof(ButtonKickPlayer), typeof(BoxCollider));
        Make(serverHud.transform, "LabelNickName", typeof(UILabel));
        Make(serverHud.transform, "ButtonMPSelectCam", typeof(ButtonMPSelectCam), typeof(BoxCollider)).GetComponent<ButtonMPSelectCam>().next = true;
        Make(serverHud.transform, "ButtonMPSelectCamPrev", typeof(ButtonMPSelectCam), typeof(BoxCollider));
        Make(serverHud.transform, "CamZoomMPServer", typeof(CamZoomMPServer), typeof(BoxCollider)).GetComponent<CamZoomMPServer>().zoomIn = true;
        Make(serverHud.transform, "CamZoomMPServerOut", typeof(CamZoomMPServer), typeof(BoxCollider));
        Make(serverHud.transform, "ButtonCamMPServer", typeof(ButtonCamMPServer), typeof(UISprite), typeof(BoxCollider)).GetComponent<ButtonCamMPServer>().cam = true;
        Make(serverHud.transform, "ButtonSoundMPServer", typeof(ButtonCamMPServer), typeof(UISprite), typeof(BoxCollider)).GetComponent<ButtonCamMPServer>().mic = true;

        GameObject cam = Make("camChaseMPServer1", typeof(Camera), typeof(CamSmoothFollow), typeof(AdaptativeCamSmoothFollow), typeof(MPServerLOD), typeof(DestroyIfNoptMPServer));
        cam.GetComponent<Camera>().farClipPlane = 25000;
        cam.GetComponent<CamSmoothFollow>().distance = 15;
        Make(cam.transform, "Alistener", typeof(AudioListener));
        var lod = cam.GetComponent<MPServerLOD>();
        lod.distaciaCullingGral = 900; lod.distanciaCars = 400; lod.distanciaProps = 300; lod.distanciaLightHalo = 200; lod.distaciaIgnoreRayCast = 100;
        Make("ServerMPCamManager", typeof(ServerMPCamManager), typeof(DestroyIfNoptMPServer));
        Make("ShadowMPServer", typeof(Projector), typeof(TurnOnShadowMPServer)).GetComponent<Projector>().enabled = false;

        // The crossing's lights, switched by the server and sent to the clients.
        var traffic = Make("NetworkTrafficLights", typeof(NetworkView), typeof(NetworkTrafficLights)).GetComponent<NetworkTrafficLights>();
        traffic.nview = traffic.GetComponent<NetworkView>();
        traffic.lightDuration = 10;
        traffic.yellowLightDuration = 2;
        Func<string, GameObject[]> lights = n => new[] { Make(traffic.transform, n) };
        traffic.redA = lights("RedA"); traffic.yellowA = lights("YellowA"); traffic.greenA = lights("GreenA");
        traffic.redB = lights("RedB"); traffic.yellowB = lights("YellowB"); traffic.greenB = lights("GreenB");

        var ngm = Make("NetworkGameManager", typeof(NetworkGameManager)).GetComponent<NetworkGameManager>();
        ngm.goToDestroyNotMP = new[] { mpHud };
        ngm.goToDestroy = new[] { MpOwn("BotonRestart") };
    }
}
