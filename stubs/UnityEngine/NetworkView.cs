// Stand-in for UnityEngine.NetworkView: its id and owner, group, and RPC run on the scripts of its own object when the mode includes this peer; plus the networkView shortcuts.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public sealed class NetworkView : Behaviour
    {
        public int group;

        public NetworkView() { Network.ViewID(this); }

        public NetworkViewID viewID { get { return Network.ViewID(this); } }

        public bool isMine { get { return viewID.owner == Network.player; } }

        /// <summary>All and AllBuffered run here, Server when this peer is the server; Others never reach this peer.</summary>
        public void RPC(string name, RPCMode mode, params object[] args)
        {
            if (!Connected()) return;
            if (mode == RPCMode.All || mode == RPCMode.AllBuffered || (mode == RPCMode.Server && Network.isServer)) Run(name, args ?? new object[0]);
        }

        public void RPC(string name, NetworkPlayer target, params object[] args)
        {
            // An RPC to any player other than this peer is dropped here, whereas Unity sends it
            // over the connection to that player.
            if (Connected() && target == Network.player) Run(name, args ?? new object[0]);
        }

        static bool Connected()
        {
            if (Network.isServer || Network.isClient) return true;
            Debug.LogError("Can't send RPC function since no connection was started");
            return false;
        }

        /// <summary>Calls the first script of this object that has an [RPC] method of that name; a last NetworkMessageInfo parameter gets an info.</summary>
        internal void Run(string name, object[] args)
        {
            foreach (MonoBehaviour b in gameObject.GetComponents(typeof(MonoBehaviour)))
            {
                MethodInfo m = Find(b.GetType(), name, args.Length);
                if (m == null) continue;
                ParameterInfo[] ps = m.GetParameters();
                var call = new object[ps.Length];
                for (int i = 0; i < args.Length; i++) call[i] = Fit(args[i], ps[i].ParameterType);
                if (ps.Length > args.Length)
                    call[args.Length] = new NetworkMessageInfo { sender = Network.player, timestamp = Time.time, networkView = this };
                object result;
                try { result = m.Invoke(b, call); }
                catch (TargetInvocationException e)
                {
                    Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (RPC " + name + " on " + this.name + ")");
                    return;
                }
                if (result is IEnumerator routine) b.StartCoroutine(routine);
                return;
            }
            Debug.LogError("RPC call failed because the function '" + name + "' does not exist in any script attached to'" + this.name + "'");
        }

        static MethodInfo Find(Type type, string name, int args)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name || !Attribute.IsDefined(m, typeof(RPC), true)) continue;
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == args || (ps.Length == args + 1 && ps[args].ParameterType == typeof(NetworkMessageInfo))) return m;
                }
            return null;
        }

        static object Fit(object arg, Type type)
        {
            if (arg == null || type.IsInstanceOfType(arg) || !type.IsPrimitive || !(arg is IConvertible)) return arg;
            return Convert.ChangeType(arg, type);
        }
    }

    public partial class Component
    {
        public NetworkView networkView { get { return GetComponent<NetworkView>(); } }
    }

    public sealed partial class GameObject
    {
    }
}
