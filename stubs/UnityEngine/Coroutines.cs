// Part of the stand-in for the Unity engine: coroutines and yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    /// A running coroutine: a stack of nested enumerators and what the top one waits for.
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator Root;
        internal bool done;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        readonly List<Coroutine> waiters = new List<Coroutine>();
        object wait;
        int stamp;
        float resumeAt;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            Root = routine;
            stack.Push(routine);
            Engine.coroutines.Add(this);
        }

        internal void Step()
        {
            while (!done)
            {
                if (owner.destroyed) { Stop(); return; }
                IEnumerator top = stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception ex)
                {
                    Debug.LogException(ex);
                    Stop();
                    return;
                }
                if (done) return;
                if (!moved)
                {
                    stack.Pop();
                    if (stack.Count == 0) { Finish(); return; }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { stack.Push(nested); continue; }
                SetWait(y);
                return;
            }
        }

        void SetWait(object y)
        {
            wait = y;
            switch (y)
            {
                case WaitForSeconds w: resumeAt = Time.time + w.seconds; stamp = Time.frameCount; break;
                case WaitForFixedUpdate _: stamp = Engine.fixedSteps; break;
                case WaitForEndOfFrame _: stamp = Engine.endOfFramePasses; break;
                case Coroutine c: if (c.done) { wait = null; stamp = Time.frameCount; } else c.waiters.Add(this); break;
                default: stamp = Time.frameCount; break;
            }
        }

        internal enum Phase { Update, Fixed, EndOfFrame }

        internal bool Ready(Phase phase)
        {
            switch (wait)
            {
                case WaitForFixedUpdate _: return phase == Phase.Fixed && stamp < Engine.fixedSteps;
                case WaitForEndOfFrame _: return phase == Phase.EndOfFrame && stamp < Engine.endOfFramePasses;
                case Coroutine _: return false;
            }
            // null or anything else: the next frame
            if (phase != Phase.Update || stamp >= Time.frameCount) return false;
            return !(wait is WaitForSeconds) || Time.time >= resumeAt;
        }

        void Finish()
        {
            done = true;
            Detach();
            foreach (Coroutine w in waiters.ToArray())
                if (!w.done && w.wait == this) w.Step();
        }

        internal void Stop()
        {
            done = true;
            Detach();
        }

        void Detach()
        {
            owner.coroutines.Remove(this);
            Engine.coroutines.Remove(this);
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly float until;
        /// <summary>
        /// The wait here is counted from construction and never restarts. Unity's
        /// WaitForSecondsRealtime starts counting at the first keepWaiting check and resets once
        /// the time is up, so one instance can be yielded again.
        /// </summary>
        public WaitForSecondsRealtime(float time) { until = Time.realtimeSinceStartup + time; }
        public override bool keepWaiting => Time.realtimeSinceStartup < until;
    }
}
