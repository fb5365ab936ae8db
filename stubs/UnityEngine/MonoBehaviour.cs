// Stand-in for UnityEngine.MonoBehaviour and its coroutines: StartCoroutine (by routine or name), StopCoroutine and the yields, Invoke, print.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, mainPending;

        public static void print(object message) { Debug.Log(message); }

        public Coroutine StartCoroutine(IEnumerator routine) { return StartCoroutine(routine, null); }

        /// <summary>Starts the named coroutine method of this script; StopCoroutine with the name stops it.</summary>
        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine((IEnumerator)EngineLoop.Method(GetType(), methodName, 0).Invoke(this, null), methodName);
        }

        Coroutine StartCoroutine(IEnumerator routine, string methodName)
        {
            var c = new Coroutine(this, routine) { methodName = methodName };
            EngineLoop.coroutines.Add(c);
            c.Step();
            return c;
        }

        public void StopCoroutine(string methodName)
        {
            EngineLoop.coroutines.ForEach(c => { if (c.owner == this && c.methodName == methodName) c.finished = true; });
        }

        public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }

        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0f); }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            EngineLoop.invokes.Add(new EngineLoop.PendingInvoke { owner = this, method = methodName, at = Time.time + time, repeat = repeatRate });
        }

    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    /// <summary>A yield that holds its coroutine until isDone, as a WWW does.</summary>
    public interface IYieldUntilDone
    {
        bool isDone { get; }
    }

    /// <summary>A running coroutine: a stack of iterators and what the top one waits for.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal enum Wait { Frame, Seconds, FixedUpdate, EndOfFrame, Until }

        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal string methodName;
        internal bool finished;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal Wait wait;
        internal float resumeAt;
        internal int resumeFrame;
        internal long yieldOrder;
        static long yields;
        Func<bool> until;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
            stack.Push(routine);
        }

        internal bool Ready(Wait phase)
        {
            if (finished) return false;
            switch (wait)
            {
                case Wait.Frame: return phase == Wait.Frame && Time.frameCount >= resumeFrame;
                case Wait.Seconds: return phase == Wait.Frame && Time.time >= resumeAt;
                case Wait.Until: return phase == Wait.Frame && until();
                default: return phase == wait && Time.frameCount >= resumeFrame;
            }
        }

        internal void Step()
        {
            while (!finished)
            {
                if (owner.missing) { finished = true; return; }
                IEnumerator top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e)
                {
                    EngineLoop.LogException(e, owner, "coroutine");
                    finished = true;
                    return;
                }
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0) finished = true;
                    continue;
                }
                object y = top.Current;
                yieldOrder = ++yields;
                resumeFrame = Time.frameCount + 1;
                switch (y)
                {
                    case null: wait = Wait.Frame; break;
                    case WaitForSeconds s: wait = Wait.Seconds; resumeAt = Time.time + s.seconds; break;
                    case WaitForFixedUpdate _: wait = Wait.FixedUpdate; break;
                    case WaitForEndOfFrame _: wait = Wait.EndOfFrame; resumeFrame = Time.frameCount; break;
                    case Coroutine c: wait = Wait.Until; until = () => c.finished; break;
                    case IYieldUntilDone d: wait = Wait.Until; until = () => d.isDone; break;
                    case IEnumerator nested: stack.Push(nested); continue;
                    default: wait = Wait.Frame; break;
                }
                return;
            }
        }
    }
}
