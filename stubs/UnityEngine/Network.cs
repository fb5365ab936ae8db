// Stand-in for Unity's legacy networking in one process: Network, NetworkPlayer, NetworkViewID, NetworkMessageInfo, BitStream, MasterServer, HostData, the RPC attribute and the enums; Network.AddClient and InstantiateFrom and MasterServer.AddHost stand for another machine's player and game, which a test supplies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace UnityEngine
{
    public enum NetworkPeerType { Disconnected = 0, Server = 1, Client = 2, Connecting = 3 }

    public enum RPCMode { Server = 0, Others = 1, All = 2, OthersBuffered = 5, AllBuffered = 6 }

    public enum NetworkDisconnection { LostConnection = 11, Disconnected = 19 }

    public enum NetworkConnectionError
    {
        NoError = 0,
        CreateSocketOrThreadFailure = -2,
        InternalDirectConnectFailed = -5,
        ConnectionFailed = 15,
        TooManyConnectedPlayers = 18,
        InvalidPassword = 23,
        NATTargetNotConnected = 69,
        NATTargetConnectionLost = 71,
        NATPunchthroughFailed = 73
    }

    public enum MasterServerEvent { RegistrationFailedGameName = 0, RegistrationFailedGameType = 1, RegistrationFailedNoServer = 2, RegistrationSucceeded = 3, HostListReceived = 4 }

    /// <summary>Marks a method that NetworkView.RPC may call.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class RPC : Attribute { }

    /// <summary>A peer of the session: 0 is the server (and this peer when offline), clients count up from 1.</summary>
    public struct NetworkPlayer
    {
        readonly int index;
        readonly string ip;
        readonly int listenPort;

        internal NetworkPlayer(int index, string ip, int port)
        {
            this.index = index;
            this.ip = ip;
            listenPort = port;
        }

        public string ipAddress { get { return ip ?? ""; } }

        public int port { get { return listenPort; } }

        public static bool operator ==(NetworkPlayer a, NetworkPlayer b) { return a.index == b.index; }

        public static bool operator !=(NetworkPlayer a, NetworkPlayer b) { return a.index != b.index; }

        public override bool Equals(object other) { return other is NetworkPlayer p && p.index == index; }

        public override int GetHashCode() { return index; }

        public override string ToString() { return index.ToString(); }
    }

    /// <summary>A network view's identity: a number and the player that owns it.</summary>
    public struct NetworkViewID
    {
        readonly int id;
        internal readonly NetworkPlayer owner;

        internal NetworkViewID(int id, NetworkPlayer owner)
        {
            this.id = id;
            this.owner = owner;
        }

        public override bool Equals(object other) { return other is NetworkViewID v && v.id == id; }

        public override int GetHashCode() { return id; }

        public override string ToString() { return "ViewID " + id; }
    }

    /// <summary>What an RPC or OnNetworkInstantiate is told about the message.</summary>
    public struct NetworkMessageInfo
    {
        public NetworkPlayer sender;
        public double timestamp;
        public NetworkView networkView;
    }

    /// <summary>State synchronization data; this one process sends no OnSerializeNetworkView, so none is ever made.</summary>
    public sealed class BitStream
    {
        public bool isWriting { get; }

        public void Serialize(ref float value) { }

        public void Serialize(ref Quaternion value) { }
    }

    /// <summary>
    /// This process is the only peer. As a server it has no clients unless one is added; as a client its server
    /// is a host in the master server's list. Messages go to the scripts of every active object in the scene.
    /// </summary>
    public static class Network
    {
        static NetworkPlayer me;
        static int listenPort, nextView, attempt, lastClient;
        static MasterServer.Listing joined;
        static readonly List<NetworkPlayer> clients = new List<NetworkPlayer>();
        static readonly Dictionary<NetworkView, NetworkViewID> views = new Dictionary<NetworkView, NetworkViewID>(ReferenceEqualityComparer.Instance);
        static NetworkPlayer? instantiatingFor;
        static Pump pump;

        /// <summary>Runs the stand-in's replies a frame later, as answers from the network come.</summary>
        sealed class Pump : MonoBehaviour { }

        static Network()
        {
            EngineLoop.OnReset += Reset;
            Reset();
        }

        static void Reset()
        {
            peerType = NetworkPeerType.Disconnected;
            me = new NetworkPlayer(0, LocalAddress(), 0);
            listenPort = 0;
            nextView = 0;
            lastClient = 0;
            attempt++;
            joined = null;
            clients.Clear();
            views.Clear();
            instantiatingFor = null;
            pump = null;
            maxConnections = 0;
            useNat = false;
            incomingPassword = "";
            natFacilitatorIP = "";
            natFacilitatorPort = 0;
            isMessageQueueRunning = true;
        }

        public static NetworkPeerType peerType { get; private set; }

        public static bool isServer { get { return peerType == NetworkPeerType.Server; } }

        public static bool isClient { get { return peerType == NetworkPeerType.Client; } }

        public static NetworkPlayer player { get { return me; } }

        /// <summary>On a server the connected clients; on a client the server.</summary>
        public static NetworkPlayer[] connections { get { return clients.ToArray(); } }

        public static int maxConnections { get; private set; }

        internal static bool useNat;
        internal static int port { get { return listenPort; } }

        public static string incomingPassword { get; set; }

        public static string natFacilitatorIP { get; set; }

        public static int natFacilitatorPort { get; set; }

        /// <summary>Unity holds incoming messages while false; here no message comes in from another peer.</summary>
        public static bool isMessageQueueRunning { get; set; }

        /// <summary>True when one of this machine's addresses is not a private, link-local or loopback one.</summary>
        public static bool HavePublicAddress()
        {
            return Addresses().Any(a =>
            {
                byte[] b = a.GetAddressBytes();
                return !(b[0] == 10 || b[0] == 127 || (b[0] == 172 && b[1] >= 16 && b[1] < 32) || (b[0] == 192 && b[1] == 168) || (b[0] == 169 && b[1] == 254));
            });
        }

        static IEnumerable<IPAddress> Addresses()
        {
            try
            {
                return NetworkInterface.GetAllNetworkInterfaces().Where(n => n.OperationalStatus == OperationalStatus.Up)
                    .SelectMany(n => n.GetIPProperties().UnicastAddresses).Select(u => u.Address)
                    .Where(a => a.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(a)).ToList();
            }
            catch (NetworkInformationException) { return new IPAddress[0]; }
        }

        static string LocalAddress() { return Addresses().FirstOrDefault()?.ToString() ?? "127.0.0.1"; }

        /// <summary>Makes this peer the server and sends OnServerInitialized.</summary>
        public static NetworkConnectionError InitializeServer(int connections, int listenPort, bool useNat)
        {
            if (peerType != NetworkPeerType.Disconnected)
            {
                Debug.LogError("Failed to initialize network interface. Is the listen port already in use?");
                return NetworkConnectionError.CreateSocketOrThreadFailure;
            }
            maxConnections = connections;
            Network.listenPort = listenPort;
            Network.useNat = useNat;
            me = new NetworkPlayer(0, LocalAddress(), listenPort);
            clients.Clear();
            peerType = NetworkPeerType.Server;
            Send("OnServerInitialized", null);
            return NetworkConnectionError.NoError;
        }

        /// <summary>Connects to a host of the master server's list; the answer comes the next frame.</summary>
        public static NetworkConnectionError Connect(HostData hostData, string password)
        {
            if (peerType != NetworkPeerType.Disconnected)
            {
                Debug.LogError("Failed to connect: already connected or connecting.");
                return NetworkConnectionError.ConnectionFailed;
            }
            peerType = NetworkPeerType.Connecting;
            int mine = ++attempt;
            string ip = hostData?.ip?.FirstOrDefault();
            int hostPort = hostData?.port ?? 0;
            Later(() =>
            {
                if (mine != attempt) return;
                MasterServer.Listing host = MasterServer.Find(ip, hostPort);
                NetworkConnectionError error = NetworkConnectionError.NoError;
                if (host == null) error = NetworkConnectionError.ConnectionFailed;
                else if (host.password != "" && host.password != (password ?? "")) error = NetworkConnectionError.InvalidPassword;
                else if (host.data.connectedPlayers >= host.data.playerLimit) error = NetworkConnectionError.TooManyConnectedPlayers;
                if (error != NetworkConnectionError.NoError)
                {
                    peerType = NetworkPeerType.Disconnected;
                    Send("OnFailedToConnect", error);
                    return;
                }
                joined = host;
                me = new NetworkPlayer(host.data.connectedPlayers++, LocalAddress(), 0);
                clients.Clear();
                clients.Add(new NetworkPlayer(0, ip, hostPort));
                peerType = NetworkPeerType.Client;
                Send("OnConnectedToServer", null);
                foreach (var rpc in host.buffered) GameObject.FindActive(rpc.view)?.GetComponent<NetworkView>()?.Run(rpc.method, rpc.args);
            });
            return NetworkConnectionError.NoError;
        }

        /// <summary>Ends the session: a server leaves the master server's list; both sides get OnDisconnectedFromServer.</summary>
        public static void Disconnect()
        {
            NetworkPeerType was = peerType;
            attempt++;
            peerType = NetworkPeerType.Disconnected;
            if (was == NetworkPeerType.Server) MasterServer.UnregisterHost();
            if (was == NetworkPeerType.Client && joined != null) joined.data.connectedPlayers--;
            joined = null;
            clients.Clear();
            me = new NetworkPlayer(0, LocalAddress(), 0);
            if (was == NetworkPeerType.Server || was == NetworkPeerType.Client)
                Send("OnDisconnectedFromServer", NetworkDisconnection.Disconnected);
        }

        /// <summary>The server drops a client: it leaves connections and the server gets OnPlayerDisconnected.</summary>
        public static void CloseConnection(NetworkPlayer target, bool sendDisconnectionNotification)
        {
            if (isServer && clients.Remove(target)) Send("OnPlayerDisconnected", target);
        }

        /// <summary>Instantiates locally; the copy's network views belong to this peer, then it gets OnNetworkInstantiate.</summary>
        public static Object Instantiate(Object prefab, Vector3 position, Quaternion rotation, int group)
        {
            return InstantiateFrom(me, prefab, position, rotation, group);
        }

        /// <summary>For a test, another machine's player: a client joins this server, which gets OnPlayerConnected; returns the client's player.</summary>
        public static NetworkPlayer AddClient()
        {
            var client = new NetworkPlayer(++lastClient, "10.0.0." + (100 + lastClient), 0);
            clients.Add(client);
            Send("OnPlayerConnected", client);
            return client;
        }

        /// <summary>What a Network.Instantiate made by that peer makes here: the copy's views belong to it.</summary>
        public static Object InstantiateFrom(NetworkPlayer sender, Object prefab, Vector3 position, Quaternion rotation, int group)
        {
            if (peerType != NetworkPeerType.Server && peerType != NetworkPeerType.Client)
            {
                Debug.LogError("Failed Network.Instantiate because we are not connected.");
                return null;
            }
            Object copy;
            instantiatingFor = sender;
            try { copy = Object.Instantiate(prefab, position, rotation); }
            finally { instantiatingFor = null; }
            GameObject go = copy as GameObject ?? ((Component)copy).gameObject;
            foreach (NetworkView view in go.GetComponentsInChildren(typeof(NetworkView), true)) view.group = group;
            var info = new NetworkMessageInfo { sender = sender, timestamp = Time.time };
            foreach (Transform t in go.GetComponentsInChildren(typeof(Transform)))
                EngineLoop.Deliver(t.gameObject, "OnNetworkInstantiate", info);
            return copy;
        }

        /// <summary>Destroys the objects whose network views that player owns.</summary>
        public static void DestroyPlayerObjects(NetworkPlayer playerID)
        {
            foreach (var pair in views.ToList())
                if (!pair.Key.destroyed && pair.Value.owner == playerID) Object.Destroy(pair.Key.gameObject);
        }

        // No message ever leaves this process, so nothing is buffered, sent or prefixed for another peer.
        public static void RemoveRPCs(NetworkViewID viewID) { }

        public static void RemoveRPCs(NetworkPlayer playerID) { }

        public static void RemoveRPCsInGroup(int group) { }

        public static void SetSendingEnabled(int group, bool enabled) { }

        public static void SetLevelPrefix(int prefix) { }

        /// <summary>A view's id, made when the view is made: owned by the instantiating peer inside Network.Instantiate, else by the server.</summary>
        internal static NetworkViewID ViewID(NetworkView view)
        {
            if (!views.TryGetValue(view, out NetworkViewID id))
                views[view] = id = new NetworkViewID(++nextView, instantiatingFor ?? new NetworkPlayer(0, LocalAddress(), listenPort));
            return id;
        }

        /// <summary>Sends a message to the scripts of every active object, as Unity does with network events.</summary>
        internal static void Send(string message, object value)
        {
            foreach (GameObject go in EngineLoop.Live())
                if (go.activeInHierarchy) EngineLoop.Deliver(go, message, value);
        }

        internal static void Later(Action action)
        {
            if (pump == null)
            {
                var go = new GameObject("NetworkStandIn", true);
                pump = go.AddComponent<Pump>();
            }
            pump.StartCoroutine(NextFrame(action));
        }

        static IEnumerator NextFrame(Action action)
        {
            yield return null;
            action();
        }
    }

    /// <summary>A game in the master server's list.</summary>
    public sealed class HostData
    {
        public string gameType = "";
        public string gameName = "";
        public string comment = "";
        public string[] ip = new string[0];
        public int port;
        public bool passwordProtected;
        public int connectedPlayers;
        public int playerLimit;
        public bool useNat;
    }

    /// <summary>The master server's list, kept in the stand-in across scenes; answers come the next frame with OnMasterServerEvent.</summary>
    public static class MasterServer
    {
        internal sealed class Listing
        {
            public HostData data;
            public string password;
            public bool own;
            public (string view, string method, object[] args)[] buffered = new (string, string, object[])[0];
        }

        static readonly List<Listing> listings = new List<Listing>();
        static HostData[] received = new HostData[0];

        public static string ipAddress { get; set; }

        public static int port { get; set; }

        static MasterServer()
        {
            EngineLoop.OnReset += Reset;
            Reset();
        }

        static void Reset()
        {
            listings.Clear();
            received = new HostData[0];
            ipAddress = "";
            port = 0;
        }

        /// <summary>
        /// For a test, another machine's game: one that another player hosts, with its password ("" for none) and the RPCs its server
        /// buffered (the view's object, the method, the arguments), which a client that connects runs, as Unity's server sends them.
        /// </summary>
        public static void AddHost(HostData host, string password, params (string view, string method, object[] args)[] buffered)
        {
            host.passwordProtected = password != "";
            listings.Add(new Listing { data = host, password = password, buffered = buffered });
        }

        internal static Listing Find(string ip, int hostPort)
        {
            return listings.FirstOrDefault(l => l.data.port == hostPort && l.data.ip.FirstOrDefault() == ip);
        }

        public static void RegisterHost(string gameTypeName, string gameName) { RegisterHost(gameTypeName, gameName, ""); }

        /// <summary>Lists this peer's server (its port, password flag and players), or fails when it is no server.</summary>
        public static void RegisterHost(string gameTypeName, string gameName, string comment)
        {
            if (!Network.isServer)
            {
                Network.Later(() => Network.Send("OnMasterServerEvent", MasterServerEvent.RegistrationFailedNoServer));
                return;
            }
            listings.RemoveAll(l => l.own);
            listings.Add(new Listing
            {
                own = true,
                password = Network.incomingPassword ?? "",
                data = new HostData
                {
                    gameType = gameTypeName,
                    gameName = gameName,
                    comment = comment,
                    ip = new[] { Network.player.ipAddress },
                    port = Network.port,
                    passwordProtected = !string.IsNullOrEmpty(Network.incomingPassword),
                    connectedPlayers = Network.connections.Length + 1,
                    playerLimit = Network.maxConnections + 1,
                    useNat = Network.useNat
                }
            });
            Network.Later(() => Network.Send("OnMasterServerEvent", MasterServerEvent.RegistrationSucceeded));
        }

        public static void UnregisterHost() { listings.RemoveAll(l => l.own); }

        /// <summary>The games of that type arrive the next frame, with HostListReceived.</summary>
        public static void RequestHostList(string gameTypeName)
        {
            Network.Later(() =>
            {
                received = listings.Where(l => l.data.gameType == gameTypeName).Select(l => l.data).ToArray();
                Network.Send("OnMasterServerEvent", MasterServerEvent.HostListReceived);
            });
        }

        public static HostData[] PollHostList() { return received; }

        public static void ClearHostList() { received = new HostData[0]; }
    }
}
