// Stand-in for UnityEngine.Component, Behaviour and MonoBehaviour: the game's scripts attach to
// objects through these; the frame loop (Engine) calls their Unity messages by reflection.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        [NoEngineCopy] internal GameObject mGameObject;

        public GameObject gameObject { get { return mGameObject; } }
        public Transform transform { get { return mGameObject.transform; } }
        public override string name { get { return mGameObject.name; } set { mGameObject.name = value; } }
        public string tag { get { return mGameObject.tag; } set { mGameObject.tag = value; } }

        /// <summary>
        /// On a placeholder object this may add and return a blank engine component, unlike Unity,
        /// whose GetComponent returns null when no such component is attached.
        /// </summary>
        public T GetComponent<T>() { return mGameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return mGameObject.GetComponent(type); }
    }

    public class Behaviour : Component
    {
        private bool mEnabled = true;
        [NoEngineCopy] internal bool mAwoken, mStarted, mEnableSent;

        public bool enabled
        {
            get { return mEnabled; }
            set
            {
                if (mEnabled == value) return;
                mEnabled = value;
                Engine.enabledChanged(this);
            }
        }
        public bool isActiveAndEnabled { get { return mEnabled && mGameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        [NoEngineCopy] internal List<Coroutine> mCoroutines = new List<Coroutine>();

        /// <summary>
        /// This starts the routine even when the object is inactive, unlike Unity, which logs an
        /// error and does not start it. As an example, on an inactive object the routine still runs
        /// up to its first yield here.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine(routine);
            mCoroutines.Add(c);
            // Unity runs a coroutine up to its first yield at once.
            Engine.stepCoroutine(c);
            return c;
        }
        public void StopCoroutine(Coroutine c) { if (c != null) c.mDone = true; }
        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine c in mCoroutines) if (c.mStack.Count > 0 && c.mStack.ToArray()[c.mStack.Count - 1] == routine) c.mDone = true;
        }
    }

    public class YieldInstruction { }

    public class Coroutine : YieldInstruction
    {
        internal readonly Stack<IEnumerator> mStack = new Stack<IEnumerator>();
        internal float mWait;
        internal bool mDone;
        internal Coroutine mWaitFor;
        internal Coroutine(IEnumerator routine) { mStack.Push(routine); }
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal float mSeconds;
        public WaitForSeconds(float seconds) { mSeconds = seconds; }
    }
}
