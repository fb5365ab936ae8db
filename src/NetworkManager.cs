/*
 * Runs the game's multiplayer flow on Unity's legacy networking: it checks internet reachability,
 * hosts or joins games through the master server, pages the host list into a ten-row UI and loads
 * the shared level on every peer. CreateGame ends in Network.InitializeServer, and the
 * OnServerInitialized callback then registers the host and sends a buffered LoadLevel RPC.
 * RefreshMasterServer fills data, which RefreshMPGUI, PageUp, PageDown and ConnectTo read by
 * index. The stillRunning flag is shared: ShowConnectingLabel sets it while it waits for a
 * connection, and the connection callbacks clear it so the timeout screen and the failure panels
 * don't both appear.
 */
using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// The required NetworkView carries every RPC below, and Awake moves it into group 5.
/// </summary>
[Serializable]
[RequireComponent(typeof(NetworkView))]
public class NetworkManager : MonoBehaviour {
    /// <summary>
    /// The UI references are looked up by object name in Main, CreateGame and RefreshMasterServer,
    /// and the methods that use them depend on one of those having run first.
    /// </summary>
    PanelsManager panelsManager;
    MPGUIControl mpGUIControl;
    ButtonEnterPass buttonEnterPass;
    /// <summary>
    /// Looked up lazily in OnNetworkLoadedLevel, once the level containing LevelManager is loaded.
    /// </summary>
    SunManager sunManager;
    public bool isServer;
    public string networkingLevel;
    public string disconnectedLevel;
    public string gameName;
    public string ipMs;
    public int serverPort;
    public int totalPlayersOnline;
    /// <summary>
    /// The host list snapshot from the last RefreshMasterServer; ButtonJoin.elementNumber and
    /// ConnectTo hold indices into this array.
    /// </summary>
    public HostData[] data;
    public string[] arrayExample;
    /// <summary>
    /// currentPage is 1-based, and minElement/maxElement form a half-open window [min, max) of data
    /// indices ten wide.
    /// </summary>
    public int currentPage;
    public int totalPages;
    public int minElement;
    public int maxElement;
    public bool masterServerFail;
    public string currentGameName;
    public string clientPassword;
    public string nickName;
    public NetworkPlayer playerId;
    /// <summary>
    /// timer counts whole seconds inside ShowConnectingLabel, and stillRunning is true only while
    /// that wait is active.
    /// </summary>
    public float timer;
    public bool stillRunning;
    public NetworkPlayer[] players;
    /// <summary>
    /// OnServerInitialized sends this plus one, so every level load uses a new prefix.
    /// </summary>
    int lastLevelPrefix;

    /// <summary>
    /// Values saved on the component in the scene are applied after construction and take
    /// precedence over these defaults.
    /// </summary>
    public NetworkManager() {
        serverPort = 25002;
        currentPage = 1;
    }

    /// <summary>
    /// The manager survives scene loads; if another instance already exists, this GameObject is
    /// destroyed so only one manager remains. Destroy takes effect at the end of the frame, so the
    /// rest of Awake still runs.
    /// </summary>
    public void Awake() {
        DontDestroyOnLoad(this);
        if(FindObjectsOfType(GetType()).Length > 1) {
            Destroy(gameObject);
        }
        ((NetworkView)GetComponent(typeof(NetworkView))).group = 5;
        // The master server and the NAT facilitator are redirected to the configured host only
        // when an address is set, and both ports are fixed.
        if(ipMs != string.Empty) {
            MasterServer.ipAddress = ipMs;
            MasterServer.port = 23466;
            Network.natFacilitatorIP = ipMs;
            Network.natFacilitatorPort = 50005;
        }
        // If this scene is reached while still connected, the old session is dropped and any
        // registered host is removed.
        if(Network.peerType != NetworkPeerType.Disconnected && Network.peerType != NetworkPeerType.Connecting) {
            Network.Disconnect();
            MasterServer.UnregisterHost();
        }
    }

    /// <summary>
    /// Acts only when MPServer.isServerMP is set. The waits push the panel changes into later
    /// frames, after the other components' first-frame Start calls.
    /// </summary>
    public IEnumerator Start() {
        if(MPServer.isServerMP) {
            isServer = true;
            yield return new WaitForEndOfFrame();
            panelsManager.ClosePanel("All", 0);
            yield return new WaitForEndOfFrame();
            yield return new WaitForEndOfFrame();
            yield return new WaitForEndOfFrame();
            yield return new WaitForEndOfFrame();
            panelsManager.ClosePanel("Trucks", 0);
            panelsManager.OpenPanel("PanelMPServer", 0, 0, 0);
        }
    }

    /// <summary>
    /// Shows the waiting text and then runs a plain HTTP request as a reachability probe. On error
    /// it shows the failure text for 6.5 s and reopens the create panel; otherwise it starts a
    /// server, and the outcome arrives later in OnServerInitialized.
    /// </summary>
    public IEnumerator CreateGame(string gameName, string password) {
        stillRunning = false;
        currentGameName = gameName;
        panelsManager = (PanelsManager)GameObject.Find("LevelManager").GetComponent(typeof(PanelsManager));
        panelsManager.ClosePanel("All", 0);
        panelsManager.OpenPanel("PanelGenericText", 47, 0, 0);
        WWW www = new WWW("http://www.google.com");
        yield return www;
        if(!string.IsNullOrEmpty(www.error)) {
            Debug.Log(www.error);
            panelsManager.ClosePanel("All", 0);
            panelsManager.OpenPanel("PanelGenericText", 48, 6, 0);
            yield return new WaitForSeconds(6.5f);
            panelsManager.OpenPanel("PanelMPCreate", 0, 0, 0);
        } else {
            // NAT punchthrough is requested only when this machine has no public address.
            bool useNat = (!Network.HavePublicAddress());
            // An empty password clears incomingPassword so the game is open.
            if(password != string.Empty) {
                Network.incomingPassword = password;
            } else {
                Network.incomingPassword = string.Empty;
            }
            // The server accepts 5 incoming connections normally, or 7 when MPServer.isServerMP is
            // set.
            if(!MPServer.isServerMP) {
                Network.InitializeServer(5, serverPort, useNat);
            } else {
                Network.InitializeServer(7, serverPort, useNat);
            }
        }
    }

    /// <summary>
    /// Unity calls this once the server is up. It lists the game on the master server, with
    /// gameName as the type and currentGameName as the visible name, then picks a nickname after
    /// one second.
    /// </summary>
    public IEnumerator OnServerInitialized() {
        stillRunning = false;
        Debug.Log("Server initialized and ready");
        MasterServer.RegisterHost(gameName, currentGameName);
        yield return new WaitForSeconds(1);
        if(!MPServer.isServerMP) {
            // An empty name field gives a random "Player0" to "Player449" (the integer
            // Random.Range excludes its upper bound), and that name isn't saved to PlayerPrefs.
            if(mpGUIControl.inputNameMP.value == string.Empty) {
                nickName = String.Concat("Player" , UnityEngine.Random.Range(0, 450));
            } else {
                nickName = mpGUIControl.inputNameMP.value;
                PlayerPrefs.SetString("NickNameMP", nickName);
                PlayerPrefs.Save();
            }
        } else {
            nickName = "Admin";
        }
        // Clearing groups 0 and 5 drops buffered RPCs from an earlier session, so joining clients
        // replay only this LoadLevel; AllBuffered also delivers it to clients who connect later.
        Network.RemoveRPCsInGroup(0);
        Network.RemoveRPCsInGroup(5);
        networkView.RPC("LoadLevel", RPCMode.AllBuffered, networkingLevel, (lastLevelPrefix + 1));
    }

    /// <summary>
    /// Runs on the client once it joins. The fallback nickname ranges from Player0 to Player9998,
    /// and the name goes only to the server.
    /// </summary>
    public void OnConnectedToServer() {
        stillRunning = false;
        Debug.Log("Connected to server");
        if(nickName == string.Empty) {
            nickName = String.Concat("Player" , UnityEngine.Random.Range(0, 9999));
        }
        networkView.RPC("SendNameToServer", RPCMode.Server, nickName);
    }

    /// <summary>
    /// Setting masterServerFail ends the polling loop in RefreshMasterServer.
    /// </summary>
    public void OnFailedToConnectToMasterServer(NetworkConnectionError info) {
        stillRunning = false;
        Debug.Log(String.Concat("Could not connect to Master Server: ", info));
        masterServerFail = true;
        Network.Disconnect();
    }

    public void OnMasterServerEvent(MasterServerEvent msEvent) {
        Debug.Log(String.Concat("OnMasterServerEvent(): " , msEvent));
        if(msEvent == MasterServerEvent.HostListReceived) {
        }
    }

    /// <summary>
    /// Acts only while ShowConnectingLabel is waiting; clearing stillRunning first stops that loop
    /// from showing its own timeout panel. Any error not listed here is only logged, and the wait
    /// runs on to its 20 s limit.
    /// </summary>
    public IEnumerator OnFailedToConnect(NetworkConnectionError error) {
        Debug.Log(String.Concat("Could not connect to server: ", error));
        if(stillRunning) {
            if(error == NetworkConnectionError.InvalidPassword) {
                stillRunning = false;
                panelsManager.ClosePanel("All", 0);
                panelsManager.OpenPanel("PanelGenericText", 49, 3, 0);
                yield return new WaitForSeconds(3.5f);
                panelsManager.ClosePanel("All", 0);
                panelsManager.OpenPanel("PanelMPPassword", 0, 0, 0);
            } else if(error == NetworkConnectionError.TooManyConnectedPlayers) {
                stillRunning = false;
                panelsManager.ClosePanel("All", 0);
                panelsManager.OpenPanel("PanelGenericText", 51, 3, 0);
                yield return new WaitForSeconds(3.5f);
                panelsManager.ClosePanel("All", 0);
                panelsManager.OpenPanel("PanelMP", 0, 0, 0);
            } else if(error == NetworkConnectionError.NATTargetConnectionLost || error == NetworkConnectionError.InternalDirectConnectFailed || error == NetworkConnectionError.NATTargetNotConnected || error == NetworkConnectionError.NATPunchthroughFailed || error == NetworkConnectionError.ConnectionFailed) {
                stillRunning = false;
                panelsManager.ClosePanel("All", 0);
                panelsManager.OpenPanel("PanelGenericText", 48, 3, 0);
                yield return new WaitForSeconds(3.5f);
                panelsManager.ClosePanel("All", 0);
                panelsManager.OpenPanel("PanelMP", 0, 0, 0);
            }
        }
    }

    /// <summary>
    /// Before the load, group 0 sending and the message queue are paused so no network messages
    /// reach objects of the old scene. The new prefix makes peers ignore messages tagged for the
    /// previous level.
    /// </summary>
    [RPC]
    public IEnumerator LoadLevel(string level, int levelPrefix) {
        panelsManager.ClosePanel("All", 0);
        panelsManager.OpenPanel("PanelLoading", 0, 0, 0);
        lastLevelPrefix = levelPrefix;
        Network.SetSendingEnabled(0, false);
        Network.isMessageQueueRunning = false;
        Network.SetLevelPrefix(levelPrefix);
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel(level);
        // Application.LoadLevel finishes on the next frame, so messaging resumes only after the
        // new scene exists.
        yield return null;
        Network.isMessageQueueRunning = true;
        Network.SetSendingEnabled(0, true);
        int i = 0;
        // FindObjectsOfType returns only active objects. This manager survives the load, so it
        // also receives OnNetworkLoadedLevel.
        GameObject[] go = (GameObject[])FindObjectsOfType(typeof(GameObject));
        for(int goLength = go.Length;i < goLength;i++) {
            go[i].SendMessage("OnNetworkLoadedLevel", SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Runs on the server. RPCMode.Others sends the angle to every client, not only to the one who
    /// asked.
    /// </summary>
    [RPC]
    public void AskSunToServer() {
        networkView.RPC("AnswerSunFromServer", RPCMode.Others, sunManager.degrees);
    }

    [RPC]
    public void AnswerSunFromServer(float degrees) {
        sunManager.degrees = degrees;
    }

    /// <summary>
    /// After each networked load, clients ask the server for the sun angle and receive it through
    /// AnswerSunFromServer; the server keeps its own value.
    /// </summary>
    public void OnNetworkLoadedLevel() {
        print("OnNetworkLoadedLevel");
        if(sunManager == null) {
            sunManager = (SunManager)GameObject.Find("LevelManager").GetComponent(typeof(SunManager));
        }
        if(!Network.isServer) {
            networkView.RPC("AskSunToServer", RPCMode.Server, new object[0]);
        }
    }

    /// <summary>
    /// Losing the connection always sends this peer to disconnectedLevel.
    /// </summary>
    public void OnDisconnectedFromServer() {
        stillRunning = false;
        print("Se perdio la conexion con el Server");
        Application.LoadLevel(disconnectedLevel);
    }

    /// <summary>
    /// Removes the buffered RPCs and network-instantiated objects of the departed player. In
    /// "level1" with isServerMP set, it also refreshes the camera manager's player list.
    /// </summary>
    public void OnPlayerDisconnected(NetworkPlayer player) {
        stillRunning = false;
        Debug.Log(String.Concat("Clean up after player ", player));
        Network.RemoveRPCs(player);
        Network.DestroyPlayerObjects(player);
        if(MPServer.isServerMP && Application.loadedLevelName == "level1") {
            StartCoroutine(((ServerMPCamManager)GameObject.Find("ServerMPCamManager").GetComponent(typeof(ServerMPCamManager))).GetOtherPlayers());
        }
    }

    /// <summary>
    /// The reply targets only the new player, who stores its own NetworkPlayer in playerId.
    /// </summary>
    public void OnPlayerConnected(NetworkPlayer player) {
        Debug.Log(String.Concat(String.Concat(String.Concat(String.Concat(String.Concat("Player " , player), " connected from "), player.ipAddress), ":"), player.port));
        int connectedPlayers = Int32.Parse(player.ToString());
        networkView.RPC("SendNameIdToPlayer", player, player);
    }

    /// <summary>
    /// Resets paging and the password, then runs the same reachability probe as CreateGame; on
    /// failure it returns to the menu panels. On success it polls the host list every 0.1 s until
    /// hosts arrive, the master server fails, or panelMPStatus turns false, and then it shows rows
    /// 0 to 9.
    /// </summary>
    public IEnumerator RefreshMasterServer() {
        stillRunning = false;
        masterServerFail = false;
        mpGUIControl = (MPGUIControl)GameObject.Find("LevelManager").GetComponent(typeof(MPGUIControl));
        buttonEnterPass = (ButtonEnterPass)GameObject.Find("ButtonEnterPass").GetComponent(typeof(ButtonEnterPass));
        mpGUIControl.DeleteAll();
        currentPage = 1;
        clientPassword = string.Empty;
        if(panelsManager == null) {
            panelsManager = (PanelsManager)GameObject.Find("LevelManager").GetComponent(typeof(PanelsManager));
        }
        panelsManager.ClosePanel("All", 0);
        panelsManager.OpenPanel("PanelGenericText", 47, 0, 0);
        WWW www = new WWW("http://www.google.com");
        yield return www;
        if(!string.IsNullOrEmpty(www.error)) {
            Debug.Log(www.error);
            panelsManager.ClosePanel("All", 0);
            panelsManager.OpenPanel("PanelGenericText", 48, 6, 0);
            yield return new WaitForSeconds(6.5f);
            panelsManager.OpenPanel("PanelMenu", 0, 0, 0);
            panelsManager.OpenPanel("PanelSelectTruck", 0, 0, 0);
            panelsManager.OpenPanel("Trucks", 0, 0, 0);
        } else {
            MasterServer.ClearHostList();
            MasterServer.RequestHostList(gameName);
            if(Network.peerType == NetworkPeerType.Disconnected) {
                print("Not Connected");
            } else if(Network.peerType == NetworkPeerType.Connecting) {
                print("Connecting");
            } else if(Network.isServer) {
                print("Network started: SERVER");
            } else {
                print("Network started: CLIENT");
            }
            panelsManager.ClosePanel("All", 0);
            panelsManager.OpenPanel("PanelMP", 0, 0, 0);
            mpGUIControl.wifiSpriteMP.enabled = true;
            // The loop can also end with no hosts; data is then empty and totalPages becomes 0.
            while((MasterServer.PollHostList().Length == 0 && (!masterServerFail && panelsManager.panelMPStatus))) {
                yield return new WaitForSeconds(0.1f);
            }
            mpGUIControl.wifiSpriteMP.enabled = false;
            data = MasterServer.PollHostList();
            mpGUIControl.SetTimersToZero();
            RefreshMPGUI(0, 10);
        }
    }

    /// <summary>
    /// totalPages is the ceiling of data.Length / 10: 25 hosts gives 3, 20 gives 2 and 0 gives 0.
    /// Every host adds to totalPlayersOnline, but only hosts whose index j falls in [min, max) fill
    /// rows k = 0, 1, and so on. With min 10, max 20 and 25 hosts, hosts 10–19 fill rows 0–9, and
    /// their buttons receive elementNumber 10–19, which are data indices rather than row numbers.
    /// </summary>
    public void RefreshMPGUI(int min, int max) {
        stillRunning = false;
        totalPlayersOnline = 0;
        mpGUIControl.DeleteAll();
        int j = 0;
        int k = 0;
        int playersSum = 0;
        minElement = min;
        maxElement = max;
        if(((data.Length * 1f) % 10) != 0) {
            totalPages = ((data.Length / 10) + 1);
        } else {
            totalPages = (data.Length / 10);
        }
        mpGUIControl.labelPageNumber.text = String.Concat(String.Concat(currentPage, " / "), totalPages);
        if(currentPage < totalPages) {
            mpGUIControl.buttonPageUp.SetActive(true);
        } else {
            mpGUIControl.buttonPageUp.SetActive(false);
        }
        if(currentPage > 1) {
            mpGUIControl.buttonPageDown.SetActive(true);
        } else {
            mpGUIControl.buttonPageDown.SetActive(false);
        }
        HostData[] data1 = data;
        for(int i = 0, data1Length = data1.Length;i < data1Length;i++) {
            HostData host = data1[i];
            totalPlayersOnline += host.connectedPlayers;
            if(j >= minElement && j < maxElement) {
                mpGUIControl.gameNameLabels[k].text = host.gameName;
                mpGUIControl.playersLabels[k].text = String.Concat(String.Concat(host.connectedPlayers, " / "), host.playerLimit);
                mpGUIControl.passwordBack[k].enabled = true;
                mpGUIControl.serverType[k].enabled = true;
                // A player limit of exactly 8 selects the MPPC sprite, and any other limit selects
                // MPCellPhone.
                if(host.playerLimit == 8) {
                    mpGUIControl.serverType[k].spriteName = "MPPC";
                } else {
                    mpGUIControl.serverType[k].spriteName = "MPCellPhone";
                }
                mpGUIControl.buttonJoin[k].SetActive(true);
                ((ButtonJoin)mpGUIControl.buttonJoin[k].GetComponent(typeof(ButtonJoin))).elementNumber = j;
                // The lock mark is only ever switched on here.
                if(host.passwordProtected) {
                    mpGUIControl.passwordMarkSprites[k].enabled = true;
                }
                k++;
            }
            j++;
        }
    }

    /// <summary>
    /// Moves the window forward by ten, so page 1 [0,10) becomes page 2 [10,20). On the last page
    /// it only hides the up button.
    /// </summary>
    public void PageUp() {
        int newMinElement = default(int);
        int newMaxElement = default(int);
        if(currentPage < totalPages) {
            currentPage++;
            newMinElement = (minElement += 10);
            newMaxElement = (maxElement += 10);
            RefreshMPGUI(newMinElement, newMaxElement);
        } else {
            mpGUIControl.buttonPageUp.SetActive(false);
        }
        if(currentPage > 1) {
            mpGUIControl.buttonPageDown.SetActive(true);
        } else {
            mpGUIControl.buttonPageDown.SetActive(false);
        }
    }

    /// <summary>
    /// Mirrors PageUp, moving the window back by ten until page 1.
    /// </summary>
    public void PageDown() {
        int newMinElement = default(int);
        int newMaxElement = default(int);
        if(currentPage > 1) {
            currentPage--;
            newMinElement = (minElement -= 10);
            newMaxElement = (maxElement -= 10);
            RefreshMPGUI(newMinElement, newMaxElement);
        } else {
            mpGUIControl.buttonPageDown.SetActive(false);
        }
    }

    /// <summary>
    /// elementNumber indexes data. A protected host opens the password panel and stores the index
    /// on buttonEnterPass. Any other host connects at once, using the password field's value, and
    /// starts the connection timeout.
    /// </summary>
    public void ConnectTo(int elementNumber) {
        stillRunning = false;
        if(data[elementNumber].passwordProtected) {
            panelsManager.ClosePanel("All", 0);
            panelsManager.OpenPanel("PanelMPPassword", 0, 0, 0);
            buttonEnterPass.elementNumber = elementNumber;
        } else {
            nickName = mpGUIControl.inputNameMP.value;
            PlayerPrefs.SetString("NickNameMP", nickName);
            PlayerPrefs.Save();
            Network.Connect(data[elementNumber], mpGUIControl.inputPasswordMP.value);
            StartCoroutine(ShowConnectingLabel());
        }
    }

    /// <summary>
    /// Saves the nickname, connects with the typed password and starts the same 20 s timeout as
    /// ConnectTo.
    /// </summary>
    public void ConnectToWithPass(int elementNumber) {
        stillRunning = false;
        nickName = mpGUIControl.inputNameMP.value;
        print(String.Concat("El nick que estoy pasando es: ", mpGUIControl.inputNameMP.value));
        PlayerPrefs.SetString("NickNameMP", nickName);
        PlayerPrefs.Save();
        Network.Connect(data[elementNumber], mpGUIControl.inputPasswordMP.value);
        StartCoroutine(ShowConnectingLabel());
    }

    /// <summary>
    /// Counts up to 20 one-second steps while stillRunning holds, and the connection callbacks
    /// clear it to end the wait early. If it is still set after about 20 s, it shows the failure
    /// text for 3.5 s and returns to the host list.
    /// </summary>
    public IEnumerator ShowConnectingLabel() {
        panelsManager.ClosePanel("All", 0);
        panelsManager.OpenPanel("PanelGenericText", 47, 0, 0);
        timer = 0;
        stillRunning = true;
        while(!(timer >= 20) && stillRunning) {
            timer += 1;
            yield return new WaitForSeconds(1);
        }
        timer = 0;
        if(stillRunning) {
            stillRunning = false;
            panelsManager.ClosePanel("All", 0);
            panelsManager.OpenPanel("PanelGenericText", 48, 3, 0);
            yield return new WaitForSeconds(3.5f);
            panelsManager.ClosePanel("All", 0);
            panelsManager.OpenPanel("PanelMP", 0, 0, 0);
        }
    }

    /// <summary>
    /// Copies the server's current connection list into players.
    /// </summary>
    public void GetPlayers() {
        players = Network.connections;
    }

    /// <summary>
    /// Announces the kick in chat and waits one second, then closes the connection without sending
    /// a disconnection notice.
    /// </summary>
    public IEnumerator KickPlayer(NetworkPlayer player, string nickName) {
        NetworkChat networkChat = null;
        networkChat = (NetworkChat)GameObject.Find("NetworkChat").GetComponent(typeof(NetworkChat));
        networkChat.PlayerKicked(nickName);
        yield return new WaitForSeconds(1);
        Network.CloseConnection(player, false);
    }

    /// <summary>
    /// The server only logs the name it receives.
    /// </summary>
    [RPC]
    public void SendNameToServer(string name) {
        print(String.Concat("Se conecto un nuevo jugador con el nick: ", name));
    }

    [RPC]
    public void SendNameIdToPlayer(NetworkPlayer id) {
        print(String.Concat("Mi Player Id es: " , id));
        playerId = id;
    }

    /// <summary>
    /// Resolves the three UI references that Start, CreateGame, the paging methods and the connect
    /// methods use.
    /// </summary>
    public void Main() {
        panelsManager = (PanelsManager)GameObject.Find("LevelManager").GetComponent(typeof(PanelsManager));
        mpGUIControl = (MPGUIControl)GameObject.Find("LevelManager").GetComponent(typeof(MPGUIControl));
        buttonEnterPass = (ButtonEnterPass)GameObject.Find("ButtonEnterPass").GetComponent(typeof(ButtonEnterPass));
    }

}
