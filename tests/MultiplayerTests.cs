/*
 * Multiplayer tests carry a player from the menu's game list into level1 through Network and
 * MasterServer calls in the same process, with hosts the tests add through MasterServer.AddHost.
 * The menu's internet check passes only inside an Internet block, which serves HTTP 200 on a
 * loopback port and points http_proxy at it; outside one, the check ends in the "No connection"
 * text. Menu prepares a player who owns and has selected truck 0, and with server set it boots a
 * dedicated server Session instead. HostAs and UntilLevel take a player from the list to the
 * loaded level, and Get and Text read components of active objects by name.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

/// <summary>Multiplayer from the menu's PanelMP to the networked level, on the stand-in network of one process.</summary>
public class MultiplayerTests
{
    /// <summary>A player who owns truck 0 and has it selected, in the menu; `server` boots as the dedicated server.</summary>
    static GameRun Menu(bool server = false)
    {
        // The first boot runs 30 seconds so its prefs exist before they are changed and read again
        // on Restart.
        var game = new GameRun();
        game.Do("wait 30");
        PlayerPrefs.SetInt("truck", 0);
        PlayerPrefs.SetInt("truck0buyed", 1);
        game = game.Restart();
        if (server)
        {
            // The Session is replaced before the 30-second wait into the menu, so the dedicated
            // server mode holds from its boot.
            game.Session = new Session(game.DataPath, true);
            // The "show" command's output must carry the server's version line.
            Assert.Contains("  Version: Multiplayer Server v. 1.0", game.Do("wait 1", "show"));
        }
        game.Do("wait 30");
        Assert.Equal("Menu", Application.loadedLevelName);
        return game;
    }

    /// <summary>The internet check's site: a server on 127.0.0.1, which http_proxy points at, answers 200 to any request.</summary>
    sealed class Internet : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system pick a free port; LocalEndpoint then gives the one actually
        /// bound.
        /// </summary>
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);

        public Internet()
        {
            listener.Start();
            // Each connection gets one read of up to 4096 bytes, which is not parsed, then an
            // empty 200 reply, and is closed by the using block.
            Task.Run(async () =>
            {
                while (true)
                    using (TcpClient c = await listener.AcceptTcpClientAsync())
                    {
                        NetworkStream s = c.GetStream();
                        await s.ReadAsync(new byte[4096]);
                        await s.WriteAsync(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 0\r\nConnection: close\r\n\r\n"));
                    }
            });
            // Set after Start, so the endpoint carries the bound port.
            Environment.SetEnvironmentVariable("http_proxy", "http://" + listener.LocalEndpoint);
        }

        public void Dispose()
        {
            // http_proxy is pointed elsewhere before the listener stops, so requests after the
            // block no longer reach it.
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:9");
            listener.Stop();
        }
    }

    static HostData Host(string name, int port, int players = 1, int limit = 6)
    {
        // The game type must match the "TruckGameMP" the host list is requested with.
        return new HostData { gameType = "TruckGameMP", gameName = name, ip = new[] { "10.0.0.5" }, port = port, connectedPlayers = players, playerLimit = limit };
    }

    [Fact]
    public void TheServerListShowsTenGamesAPageAfterTheInternetCheck()
    {
        var game = new GameRun();
        game.Do("wait 30", "tap ButtonMp", "wait 1");
        Assert.Equal(50, Text()); // "Select a truck first"
        game = Menu();
        game.Do("tap ButtonMp", "wait 8");
        Assert.Equal(48, Text()); // "No connection"
        Assert.True(Get<PanelsManager>("LevelManager").panelMenuStatus);
        // Eleven hosts fill two pages of ten; only Game10 differs, with 3 of 8 players and the
        // password "pw".
        for (int i = 0; i < 11; i++) MasterServer.AddHost(Host("Game" + i, 25000 + i, i == 10 ? 3 : 1, i == 10 ? 8 : 6), i == 10 ? "pw" : "");
        using (new Internet()) game.Do("tap ButtonMp", "wait 1");
        Assert.True(Get<PanelsManager>("LevelManager").panelMPStatus);
        Assert.Equal("Game0", Get<UILabel>("GameName0").text);
        Assert.Equal("1 / 6", Get<UILabel>("Players0").text);
        Assert.Equal("MPCellPhone", Get<UISprite>("ServerType0").spriteName);
        Assert.Equal("1 / 2", Get<UILabel>("LabelPageNumber").text);
        game.Do("tap ButtonPageUp");
        Assert.Equal("2 / 2", Get<UILabel>("LabelPageNumber").text);
        Assert.Equal("Game10", Get<UILabel>("GameName0").text);
        Assert.Equal("3 / 8", Get<UILabel>("Players0").text);
        Assert.Equal("MPPC", Get<UISprite>("ServerType0").spriteName);
        Assert.True(Get<UISprite>("Checkmark0").enabled);
        // Page 2 holds the one host, so the second row's join button is not active.
        Assert.Null(GameObject.FindActive("Join1"));
        MasterServer.AddHost(Host("Game11", 25011), "");
        // Refreshing goes back to page 1, and twelve hosts still make two pages.
        using (new Internet()) game.Do("tap ButtonRefreshServers", "wait 1");
        Assert.Equal("1 / 2", Get<UILabel>("LabelPageNumber").text);
        // 14 is ten hosts with 1 player, 3 from Game10 and 1 from Game11.
        Assert.Equal(14, Get<NetworkManager>("NetworkManager").totalPlayersOnline);
    }

    /// <summary>Lists the games (with the site reachable) and opens the create panel.</summary>
    static void HostAs(GameRun game, string nick, string name, string password)
    {
        using (new Internet())
        {
            // The whole list and create sequence stays inside the Internet block, because the
            // check runs on the tap of ButtonMp.
            game.Do("type InputNameMP " + nick, "tap ButtonMp", "wait 1", "tap ButtonOpenMPCreate", "type InputGameName " + name);
            // An empty password is not typed.
            if (password != "") game.Do("type InputPassword " + password);
            game.Do("tap ButtonCreateGame");
        }
        // The level is awaited after the block ends, so the level does not depend on the proxy.
        UntilLevel(game);
    }

    /// <summary>Runs the game until the networked level is up.</summary>
    static void UntilLevel(GameRun game)
    {
        // At most 200 steps of 0.02 seconds, 4 seconds of game time, stopping as soon as level1 is
        // loaded.
        for (int i = 0; i < 200 && Application.loadedLevelName != "level1"; i++) game.Do("wait 0.02");
        // One more step lets the newly loaded level run a frame before the caller checks it.
        game.Do("wait 0.02");
    }

    [Fact]
    public void APlayerHostsAGameAndADedicatedServerHostsOneOnItsPort()
    {
        var game = Menu();
        var manager = Get<NetworkManager>("NetworkManager");
        HostAs(game, "Ana", "Ana's road", "secret");
        Assert.True(Network.isServer);
        // A player host allows 5 connections; the dedicated server below allows 7.
        Assert.Equal(5, Network.maxConnections);
        Assert.Equal("Ana", PlayerPrefs.GetString("NickNameMP"));
        Assert.Equal("level1", Application.loadedLevelName);
        // The same NetworkManager instance survives the load into level1.
        Assert.Same(manager, Get<NetworkManager>("NetworkManager"));
        MasterServer.RequestHostList("TruckGameMP");
        game.Do("wait 0.1");
        // Only the hosted game is listed, with its name, the password flag and 1 of 6 players.
        HostData listed = Assert.Single(MasterServer.PollHostList());
        Assert.Equal("Ana's road", listed.gameName);
        Assert.True(listed.passwordProtected);
        Assert.Equal("1 / 6", listed.connectedPlayers + " / " + listed.playerLimit);

        game = Menu(server: true);
        Assert.True(Get<PanelsManager>("LevelManager").panelMPServerStatus);
        // The dedicated server hosts on the typed port 26000 and takes the nickname "Admin".
        using (new Internet()) game.Do("type InputGameNameMPServer Night haul", "type InputPortMPServer 26000", "tap ButtonCreateGameMPServer", "wait 3");
        Assert.True(Network.isServer);
        Assert.Equal(7, Network.maxConnections);
        Assert.Equal(26000, Network.player.port);
        Assert.Equal("Admin", Get<NetworkManager>("NetworkManager").nickName);
        Assert.Equal("level1", Application.loadedLevelName);
    }

    [Fact]
    public void JoiningAsksForThePasswordAndAWrongOneShowsItsText()
    {
        var game = Menu();
        // The locked host carries the password "secret" and the NetworkManager LoadLevel call with
        // "level1" and 1, which a joining client receives.
        MasterServer.AddHost(Host("Locked", 25001), "secret", ("NetworkManager", "LoadLevel", new object[] { "level1", 1 }));
        MasterServer.AddHost(Host("Full", 25002, 6, 6), "");
        using (new Internet()) game.Do("type InputNameMP Bea", "tap ButtonMp", "wait 1");
        // Join1 is the second host added, the full one with 6 of 6 players.
        game.Do("tap Join1", "wait 4");
        Assert.Equal(51, Text()); // "The game is full"
        Assert.True(Get<PanelsManager>("LevelManager").panelMPStatus);
        game.Do("tap Join0", "wait 0.1");
        Assert.True(Get<PanelsManager>("LevelManager").panelMPPasswordStatus);
        game.Do("type InputPasswordMP guess", "tap ButtonEnterPass", "wait 1");
        Assert.Equal(49, Text()); // "Wrong password"
        Assert.Equal(Get<LabelTraductorMenu>("LabelGenericText").english[49], Get<UILabel>("LabelGenericText").text);
        // A wrong password leaves the peer disconnected.
        Assert.Equal(NetworkPeerType.Disconnected, Network.peerType);
        game.Do("wait 6");
        // Six seconds later the password panel is still open, so a second try needs no new join
        // tap.
        Assert.True(Get<PanelsManager>("LevelManager").panelMPPasswordStatus);
        game.Do("type InputPasswordMP secret", "tap ButtonEnterPass", "wait 1");
        Assert.True(Network.isClient);
        Assert.Equal("Bea", PlayerPrefs.GetString("NickNameMP"));
        Assert.Contains("Connected to server", game.Log);
        // The server's buffered LoadLevel: the client's truck is its own; its lights go out as a code, and it chats.
        game.Do("wait 2", "tap ButtonLowLights", "type ButtonChat hello all", "submit ButtonChat");
        Assert.Equal("level1", Application.loadedLevelName);
        Assert.True(GameObject.FindActive("Player").GetComponent<NetworkView>().isMine);
        // A nonzero hash shows the client's own NetworkPlayer was assigned.
        Assert.NotEqual(0, Network.player.GetHashCode());
        Assert.Equal("Bea: hello all", Get<UILabel>("ChatLabel0").text);
        // Submitting the chat clears its input.
        Assert.Equal("", Get<UIInput>("ButtonChat").value);
        Assert.DoesNotContain("RPC call failed", game.Log);
        Assert.DoesNotContain("Exception", game.Log);
    }

    [Fact]
    public void TheHostLoadsTheNetworkedLevelWithItsTruckAndTheServerRunsTheTrafficLights()
    {
        var game = Menu();
        // Both prefs are set before hosting, so the level loads with a job trailer.
        PlayerPrefs.SetInt("IsInMission", 1);
        PlayerPrefs.SetInt("travel", 1); // the trailer's spot is (1000, 0, 0)
        HostAs(game, "Ana", "Road", "");
        Assert.Equal("level1", Application.loadedLevelName);
        Assert.True(Get<StatusManager>("LevelManager").isMp);
        // In multiplayer the restart button is gone, the chat is shown, and the server HUD is
        // absent for a player host.
        Assert.Null(GameObject.FindActive("BotonRestart"));
        Assert.NotNull(GameObject.FindActive("MPHud/ButtonChat"));
        Assert.Null(GameObject.FindActive("MPServerHud"));
        // A client's truck stands on the job trailer's spot: the trailer goes on to the next spawn point.
        Network.InstantiateFrom(Network.AddClient(), Resources.Load("Truck0"), new Vector3(1000, 0, 0), Quaternion.identity, 0);
        game.Do("wait 2.5");
        Assert.Contains("OnNetworkLoadedLevel", game.Log);
        // The trailer moves from the blocked spot at x 1000 to the next spawn point, x 1020.
        Assert.Equal(1020, GameObject.FindActive("Acoplado").transform.position.x);
        Assert.True(GameObject.FindActive("NetworkTrafficLights/GreenA") != null && GameObject.FindActive("NetworkTrafficLights/RedB") != null);
        // At this point the lights show green on A and red on B, with A's yellow off.
        Assert.Null(GameObject.FindActive("NetworkTrafficLights/YellowA"));
        GameObject truck = GameObject.FindActive("Player");
        Assert.True(truck.GetComponent<NetworkView>().isMine);
        // The truck is moved beside the trailer at (1020, 0, 6) before the hitch button is tapped.
        game.Do("tap LlaveArranque", "wait 3", "press BotonHorn", "wait 1", "release BotonHorn", "tap ButtonLowLights", "move Player 1020 0 6", "wait 1", "tap EngancheButton", "wait 1");
        // The truck's own RPCs: to the server (here) its nickname, to all its engine's data and its hitch (the trailer, in a job, is networked too).
        Assert.True(GameObject.FindActive("Acoplado").GetComponent<NetworkView>().isMine);
        Assert.Equal("Ana", truck.GetComponentInChildren<NetworkNickName>().nickName);
        Assert.True(truck.GetComponentInChildren<CarSoundNetwork>().engineRPM > 0);
        Assert.True(truck.GetComponentInChildren<LightsControlNetwork>().enganchado);
        game.Do("move Player AutoTollTrigger", "wait 1", "tap TollButton", "wait 3"); // the toll online: its barrier state goes to the others
        Assert.True(GameObject.FindActive("AutoTollTrigger/GreenLight") != null);
        Assert.DoesNotContain("RPC call failed", game.Log);
        Assert.DoesNotContain("Exception", game.Log);
    }

    [Fact]
    public void TheDedicatedServerChatsWatchesThePlayersCamerasAndKicksNobodyWhenNoneIsWatched()
    {
        var game = Menu(server: true);
        using (new Internet()) game.Do("type InputGameNameMPServer Night", "tap ButtonCreateGameMPServer", "wait 3");
        game.Do("wait 2", "type ChatMPServer hello all", "tap ButtonChatMPServer");
        Assert.Equal("Admin: hello all", Get<UILabel>("ChatLabel3").text);
        Assert.Equal("", Get<UIInput>("ChatMPServer").value);
        var cams = Get<ServerMPCamManager>("ServerMPCamManager");
        // A counter of -1 means no player is watched; the chase camera then follows the home spawn
        // point SPHome0.
        Assert.Equal(-1, cams.counter);
        Assert.Equal(GameObject.FindActive("SPHome0").transform, Get<CamSmoothFollow>("camChaseMPServer1").target);
        game.Do("tap ButtonMPSelectCam", "tap ButtonKickPlayer", "wait 1");
        // With nobody connected, selecting and kicking changes nothing and logs no kick.
        Assert.Equal(-1, cams.counter);
        Assert.DoesNotContain("was kicked", game.Log);
        game.Do("tap ButtonCamMPServer", "tap ButtonSoundMPServer", "press CamZoomMPServer", "wait 1", "release CamZoomMPServer");
        // Switching the camera off leaves a far clip of 0.35; switching the sound off moves the
        // listener to a height of 999999.
        Assert.Equal(0.35f, Get<Camera>("camChaseMPServer1").farClipPlane);
        Assert.Equal("CameraButtonOffMP", Get<UISprite>("ButtonCamMPServer").spriteName);
        Assert.Equal(999999, GameObject.FindActive("Alistener").transform.localPosition.y);
        Assert.Equal(10, Get<CamSmoothFollow>("camChaseMPServer1").distance, 0);
        // The cull distance of layer 21 and the shadow projector are part of the server camera's
        // setup.
        Assert.Equal(400, Get<Camera>("camChaseMPServer1").layerCullDistances[21]);
        Assert.True(Get<Projector>("ShadowMPServer").enabled);
        Assert.DoesNotContain("Exception", game.Log); // nothing runs of a truck the server lacks, nor of the map and toolbar it destroys
    }

    [Fact]
    public void TheDedicatedServerWatchesTwoPlayersHearsOnesHornAndKicksTheOther()
    {
        var game = Menu(server: true);
        using (new Internet()) game.Do("type InputGameNameMPServer Night", "tap ButtonCreateGameMPServer");
        UntilLevel(game);
        // Two clients join and spawn their trucks here, each then telling the server its nickname, as their NetworkNickName does.
        var trucks = new[] { "Bea", "Cid" }.Select((nick, i) =>
        {
            NetworkPlayer client = Network.AddClient();
            // The two trucks are spawned 50 apart on x, at 0 and 50.
            var truck = (GameObject)Network.InstantiateFrom(client, Resources.Load("Truck0"), new Vector3(50 * i, 0, 0), Quaternion.identity, 0);
            truck.GetComponentInChildren<NetworkNickName>().networkView.RPC("SendNickNameRPC", RPCMode.Server, nick, client);
            return truck;
        }).ToArray();
        // The first select shows the second truck spawned, and Prev steps back to the first.
        game.Do("wait 2", "tap ButtonMPSelectCam");
        Assert.Equal("Cid", Get<UILabel>("LabelNickName").text);
        Assert.Equal(trucks[1].transform, Get<CamSmoothFollow>("camChaseMPServer1").target);
        game.Do("tap ButtonMPSelectCamPrev");
        Assert.Equal("Bea", Get<UILabel>("LabelNickName").text);
        // Cid sounds the horn and starts the engine on his machine: the RPCs reach his truck here.
        trucks[1].GetComponentInChildren<NetworkHornSync>().StartHornRPC();
        trucks[1].GetComponentInChildren<NetworkEngineStart>().StartEngineRPC();
        // The kick removes the player whose truck is watched after Prev, the first one spawned.
        game.Do("tap ButtonKickPlayer", "wait 3");
        Assert.True(trucks[1].GetComponentInChildren<NetworkHornSync>().hornLoop.isPlaying);
        Assert.True(trucks[1].GetComponentInChildren<CarSoundNetwork>().EngineAudio.isPlaying);
        Assert.Equal("Bea was kicked by admin", Get<UILabel>("ChatLabel4").text);
        Assert.Single(Network.connections);
        // Unity's == null holds for a destroyed object, so the kicked player's truck is gone.
        Assert.True(trucks[0] == null);
        // After the kick the view moves to the one player left.
        Assert.Equal("Cid", Get<UILabel>("LabelNickName").text);
    }

    [Fact]
    public void LeavingEndsTheGameAndReturnsToTheMenu()
    {
        var game = Menu();
        HostAs(game, "Ana", "Road", "secret");
        // The key is set so the check after quitting shows that leaving deletes it.
        PlayerPrefs.SetInt("truck0loaded", 1);
        game.Do("tap botonQuit", "wait 3");
        Assert.Contains("Se perdio la conexion con el Server", game.Log);
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.Equal(NetworkPeerType.Disconnected, Network.peerType);
        Assert.False(PlayerPrefs.HasKey("truck0loaded"));
        // Returning to the menu leaves a single NetworkManager, not a second from the menu scene.
        Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(NetworkManager)));
        MasterServer.RequestHostList("TruckGameMP");
        game.Do("wait 0.1");
        // After quitting, the game is no longer listed.
        Assert.Empty(MasterServer.PollHostList());
        HostAs(game, "Ana", "Open road", ""); // a game hosted without a password after a locked one is open
        MasterServer.RequestHostList("TruckGameMP");
        game.Do("wait 0.1");
        Assert.False(Assert.Single(MasterServer.PollHostList()).passwordProtected);
    }

    /// <summary>The number of the text PanelGenericText shows.</summary>
    static int Text() { return Get<LabelTraductorMenu>("LabelGenericText").selectedText; }

    /// <summary>
    /// GameObject.FindActive may return null, so a name that is missing or inactive throws here
    /// instead of returning null.
    /// </summary>
    static T Get<T>(string name) where T : Component { return GameObject.FindActive(name).GetComponent<T>(); }
}
