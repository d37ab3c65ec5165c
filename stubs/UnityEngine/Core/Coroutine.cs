// Stand-in for Unity's coroutines and yield instructions, run by the frame loop in Host.
using System;
using System.Collections;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    /// <summary>
    /// Coroutine.Step has no case for this in this stub, so a routine yielding it resumes on the
    /// next frame, like yield null. Unity resumes it after the next FixedUpdate.
    /// </summary>
    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            return keepWaiting;
        }

        public void Reset()
        {
        }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;

        public WaitUntil(Func<bool> predicate)
        {
            this.predicate = predicate;
        }

        public override bool keepWaiting
        {
            get { return !predicate(); }
        }
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> predicate;

        public WaitWhile(Func<bool> predicate)
        {
            this.predicate = predicate;
        }

        public override bool keepWaiting
        {
            get { return predicate(); }
        }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly float until;

        public WaitForSecondsRealtime(float time)
        {
            until = Time.realtimeSinceStartup + time;
        }

        public override bool keepWaiting
        {
            get { return Time.realtimeSinceStartup < until; }
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal string methodName;
        internal bool done;
        readonly Coroutine parent;
        object waitingOn;
        float resumeAt;
        bool endOfFrame;
        int stepFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, Coroutine parent)
        {
            this.owner = owner;
            this.routine = routine;
            this.parent = parent;
        }

        internal void Stop()
        {
            done = true;
            owner.coroutines.Remove(this);
        }

        /// <summary>Runs the routine up to its next yield and records what it waits for.</summary>
        internal void Step()
        {
            if (done)
                return;
            stepFrame = Time.frameCount;
            bool more;
            try
            {
                more = routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                Stop();
                return;
            }
            if (!more)
            {
                Stop();
                return;
            }
            object current = routine.Current;
            waitingOn = null;
            endOfFrame = false;
            resumeAt = 0f;
            switch (current)
            {
                case WaitForSeconds w:
                    resumeAt = Time.time + w.seconds;
                    break;
                case WaitForEndOfFrame _:
                    endOfFrame = true;
                    break;
                case Coroutine c:
                    waitingOn = c;
                    break;
                case AsyncOperation op:
                    waitingOn = op;
                    break;
                case IEnumerator nested:
                    Coroutine child = new Coroutine(owner, nested, this);
                    owner.coroutines.Add(child);
                    waitingOn = child;
                    child.Step();
                    break;
            }
        }

        /// <summary>Resumes the routine when what it waits for is over.</summary>
        internal void Resume(bool atEndOfFrame)
        {
            if (done || endOfFrame != atEndOfFrame || (!atEndOfFrame && stepFrame >= Time.frameCount))
                return;
            if (waitingOn is Coroutine c && !c.done)
                return;
            if (waitingOn is AsyncOperation op && !op.isDone)
                return;
            if (resumeAt > Time.time + 1e-5f)
                return;
            Step();
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal bool done;
        /// <summary>
        /// Nothing in this stub reads this flag, so an operation completes the same way whether it
        /// is true or false. Unity holds a scene load at progress 0.9 while it is false.
        /// </summary>
        public bool allowSceneActivation { get; set; } = true;
        public int priority { get; set; }
        public event Action<AsyncOperation> completed;

        public bool isDone
        {
            get { return done; }
        }

        /// <summary>
        /// This stub only ever reports 0 or 1. Unity reports values in between while the operation
        /// loads.
        /// </summary>
        public float progress
        {
            get { return done ? 1f : 0f; }
        }

        internal void Complete()
        {
            done = true;
            completed?.Invoke(this);
        }
    }
}
