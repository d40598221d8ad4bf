// Stand-in for the Unity player's frame loop (not a Unity API): it keeps the live objects, calls
// the scripts' messages (Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnDisable,
// OnDestroy, trigger messages) by reflection as Unity does, runs coroutines, destroys objects at the
// end of a frame and loads scenes from the table that the start program fills.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>The one size of every blank sprite, collider and UI rect: 12 pixels at 100 pixels a unit, a tile of the game's art.</summary>
        public const float BLANK_SIZE = 0.12f;

        /// <summary>Scene name → builder of the objects that the scene holds.</summary>
        public static readonly Dictionary<string, Action> SceneTable = new Dictionary<string, Action>();
        /// <summary>Resource path → builder of the prefab there (an object that is not in any scene).</summary>
        public static readonly Dictionary<string, Func<GameObject>> PrefabTable = new Dictionary<string, Func<GameObject>>();
        /// <summary>Folder that Resources.Load reads text assets from.</summary>
        public static string ResourcesFolder = "Resources";

        public static int FrameCount { get; private set; }
        public static bool QuitRequested;

        private static readonly List<GameObject> sObjects = new List<GameObject>();
        private static readonly List<Behaviour> sBehaviours = new List<Behaviour>();
        private static readonly List<Object> sDestroyQueue = new List<Object>();
        private static string sPendingScene;
        private static int sBuildingPrefab;
        private static int sLoadingScene;
        private static readonly List<Behaviour> sAwakeQueue = new List<Behaviour>();
        private static readonly Dictionary<(Type, string), MethodInfo> sMessages = new Dictionary<(Type, string), MethodInfo>();

        #region Objects
        internal static void register(GameObject go)
        {
            if (sBuildingPrefab > 0 || go.mRegistered) return;
            registerTree(go);
            if (go.activeInHierarchy) awakeTree(go);
        }

        private static void registerTree(GameObject go)
        {
            go.mRegistered = true;
            sObjects.Add(go);
            foreach (Component c in go.mComponents) if (c is Behaviour b) sBehaviours.Add(b);
            foreach (Transform child in go.transform.mChildren) registerTree(child.gameObject);
        }

        internal static void componentAdded(Component c)
        {
            if (!c.gameObject.mRegistered) return;
            if (c is Behaviour b)
            {
                sBehaviours.Add(b);
                if (c.gameObject.activeInHierarchy) wake(b);
            }
        }

        internal static IEnumerable<GameObject> roots()
        {
            foreach (GameObject go in sObjects.ToArray()) if (!go.mDestroyed && go.transform.mParent == null) yield return go;
        }

        /// <summary>The live object of that name, an active one first; NAME#K is the K-th active one (from 0). Null when there is none: nothing is made up.</summary>
        public static GameObject FindLive(string nameIn)
        {
            int k = splitIndex(ref nameIn);
            GameObject first = null;
            foreach (GameObject go in sObjects)
            {
                if (go.mDestroyed || go.name != nameIn) continue;
                if (go.activeInHierarchy && k <= 0) return go;
                if (go.activeInHierarchy) k--;
                else if (first == null && k < 0) first = go;
            }
            return first;
        }

        /// <summary>Takes "#K" off the end of a name and returns K, or -1 when there is none.</summary>
        private static int splitIndex(ref string nameIn)
        {
            int hash = nameIn.LastIndexOf('#');
            if (hash > 0 && int.TryParse(nameIn.Substring(hash + 1), out int k)) { nameIn = nameIn.Substring(0, hash); return k; }
            return -1;
        }

        /// <summary>What an object shows: the state its engine components keep (texts, sprites, animations).</summary>
        public static string Describe(GameObject go)
        {
            var parts = new List<string>();
            foreach (Component c in go.mComponents)
            {
                if (c is UI.Text t) parts.Add("text=\"" + t.text + "\"");
                else if (c is TMPro.TMP_Text tmp) parts.Add("text=\"" + tmp.text + "\"");
                else if (c is UI.Image i) parts.Add("image=" + (i.sprite == null ? "none" : i.sprite.name) + (i.enabled ? string.Empty : " (hidden)") + " color=" + i.color.r.ToString("F1") + " alpha=" + i.color.a.ToString("F2"));
                else if (c is UI.RawImage r) parts.Add("uv=(" + r.uvRect.x.ToString("F3") + ", " + r.uvRect.y.ToString("F3") + ")");
                else if (c is SpriteRenderer sr) parts.Add("sprite=" + (sr.sprite == null ? "none" : sr.sprite.name) + (sr.flipX ? " flipped" : string.Empty));
                else if (c is Animator a) parts.Add("animator=" + a.mCurrentState);
                else if (c is Spine.Unity.SkeletonAnimation sa && sa.AnimationState != null)
                {
                    Spine.TrackEntry e0 = sa.AnimationState.GetCurrent(0), e1 = sa.AnimationState.GetCurrent(1);
                    parts.Add("spine=" + (e0 == null ? "none" : e0.Animation.Name) + (e1 == null ? string.Empty : "/" + e1.Animation.Name));
                }
                else if (c is Collider2D col) parts.Add("collider " + (col.enabled ? "on" : "off"));
                else if (c is AudioSource au) parts.Add("audio=" + (au.clip == null ? "none" : au.clip.name) + " volume=" + au.volume.ToString("F2") + (au.isPlaying ? " playing" : " stopped") + (au.loop ? " looped" : string.Empty));
            }
            return string.Join(", ", parts);
        }

        public static int CountActive(string nameIn)
        {
            splitIndex(ref nameIn);
            int n = 0;
            foreach (GameObject go in sObjects) if (!go.mDestroyed && go.name == nameIn && go.activeInHierarchy) n++;
            return n;
        }

        /// <summary>Builds a prefab: objects made inside are kept out of the scene and wake only as copies.</summary>
        public static GameObject BuildPrefab(Func<GameObject> builder)
        {
            sBuildingPrefab++;
            try { return builder(); }
            finally { sBuildingPrefab--; }
        }

        private static void awakeTree(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.mComponents.ToArray()) if (c is Behaviour b) wake(b);
            foreach (Transform child in go.transform.mChildren.ToArray()) awakeTree(child.gameObject);
        }

        private static void wake(Behaviour b)
        {
            if (sLoadingScene > 0) { if (!sAwakeQueue.Contains(b)) sAwakeQueue.Add(b); return; }
            if (b.mDestroyed || !b.gameObject.activeInHierarchy) return;
            if (!b.mAwoken)
            {
                b.mAwoken = true;
                send(b, "Awake");
            }
            if (b.enabled && !b.mEnableSent && b.gameObject.activeInHierarchy && !b.mDestroyed)
            {
                b.mEnableSent = true;
                send(b, "OnEnable");
            }
        }

        internal static void activeChanged(GameObject go, bool wasActive)
        {
            if (!go.mRegistered) return;
            bool isActive = go.activeInHierarchy;
            if (isActive && !wasActive) awakeTree(go);
            else if (!isActive && wasActive) disableTree(go);
        }

        private static void disableTree(GameObject go)
        {
            foreach (Component c in go.mComponents.ToArray())
            {
                if (c is MonoBehaviour m) m.mCoroutines.Clear();
                if (c is Behaviour b && b.mEnableSent) { b.mEnableSent = false; send(b, "OnDisable"); }
            }
            foreach (Transform child in go.transform.mChildren.ToArray())
            {
                if (child.gameObject.mActiveSelf) disableTree(child.gameObject);
            }
        }

        internal static void enabledChanged(Behaviour b)
        {
            if (!b.gameObject.mRegistered || !b.gameObject.activeInHierarchy) return;
            if (b.enabled) wake(b);
            else if (b.mEnableSent) { b.mEnableSent = false; send(b, "OnDisable"); }
        }

        internal static void destroy(Object o, bool immediate)
        {
            if (o is null || o.mDestroyed) return;
            if (immediate) destroyNow(o);
            else if (!sDestroyQueue.Contains(o)) sDestroyQueue.Add(o);
        }

        private static void destroyNow(Object o)
        {
            if (o.mDestroyed) return;
            if (o is GameObject go)
            {
                go.mDestroyed = true;
                foreach (Transform child in go.transform.mChildren.ToArray()) destroyNow(child.gameObject);
                foreach (Component c in go.mComponents.ToArray()) if (!(c is Transform)) destroyNow(c);
                go.transform.mDestroyed = true;
                if (go.transform.mParent != null) go.transform.mParent.mChildren.Remove(go.transform);
                sObjects.Remove(go);
            }
            else if (o is Transform t)
            {
                if (!t.gameObject.mDestroyed) destroyNow(t.gameObject);
            }
            else if (o is Component c)
            {
                if (c is Behaviour b)
                {
                    if (b.mEnableSent) { b.mEnableSent = false; send(b, "OnDisable"); }
                    if (b.mAwoken) send(b, "OnDestroy");
                    if (b is MonoBehaviour m) m.mCoroutines.Clear();
                    sBehaviours.Remove(b);
                }
                c.gameObject.mComponents.Remove(c);
                c.mDestroyed = true;
            }
            else
            {
                o.mDestroyed = true;
            }
        }

        /// <summary>An engine type that a blank placeholder may stand for.</summary>
        internal static bool isBlankable(Type type)
        {
            // Unity never adds a component on lookup. Here a placeholder may be given one, but
            // only for a component type from this engine assembly other than Transform and the
            // three base classes.
            return type.Assembly == typeof(Engine).Assembly && typeof(Component).IsAssignableFrom(type)
                && type != typeof(Transform) && type != typeof(Component) && type != typeof(Behaviour) && type != typeof(MonoBehaviour);
        }

        internal static Type concreteType(Type type)
        {
            // Asking a placeholder for Collider2D gives a BoxCollider2D and asking it for Renderer
            // gives a SpriteRenderer. Unity adds nothing on lookup.
            if (type == typeof(Collider2D)) return typeof(BoxCollider2D);
            if (type == typeof(Renderer)) return typeof(SpriteRenderer);
            return type;
        }
        #endregion

        #region Messages
        private static MethodInfo message(Type type, string nameIn)
        {
            if (sMessages.TryGetValue((type, nameIn), out MethodInfo m)) return m;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && m == null; t = t.BaseType)
            {
                foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (mi.Name == nameIn && mi.GetParameters().Length <= 1) { m = mi; break; }
                }
            }
            sMessages[(type, nameIn)] = m;
            return m;
        }

        internal static void send(Behaviour b, string nameIn, object arg = null)
        {
            if (!(b is MonoBehaviour)) return;
            MethodInfo m = message(b.GetType(), nameIn);
            if (m == null) return;
            object result;
            try
            {
                result = m.Invoke(b, m.GetParameters().Length == 1 ? new[] { arg } : null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return;
            }
            if (result is IEnumerator routine) ((MonoBehaviour)b).StartCoroutine(routine);
        }

        /// <summary>Sends a message with one argument to every behaviour of an active object; as in Unity, disabled ones get trigger messages too.</summary>
        internal static void sendToObject(GameObject go, string nameIn, object arg)
        {
            foreach (Component c in go.mComponents.ToArray())
            {
                if (c is Behaviour b && go.activeInHierarchy && b.mAwoken && !b.mDestroyed) send(b, nameIn, arg);
            }
        }
        #endregion

        #region Frame
        /// <summary>Runs one frame: Start, FixedUpdate, physics, Update, coroutines, LateUpdate, destruction and a pending scene load.</summary>
        public static void Step()
        {
            FrameCount++;
            foreach (Behaviour b in sBehaviours.ToArray())
            {
                if (b.mAwoken && !b.mStarted && b.isActiveAndEnabled && !b.mDestroyed) { b.mStarted = true; send(b, "Start"); }
            }
            each("FixedUpdate");
            // FixedUpdate and one physics step run exactly once a frame here. Unity instead runs
            // them zero or more times a frame on a fixed timestep.
            Physics2D.simulate();
            each("Update");
            foreach (Behaviour b in sBehaviours.ToArray())
            {
                if (b is MonoBehaviour m && !b.mDestroyed && b.gameObject.activeInHierarchy) runCoroutines(m);
            }
            each("LateUpdate");
            Input.endFrame();
            endOfFrame();
        }

        private static void each(string nameIn)
        {
            foreach (Behaviour b in sBehaviours.ToArray())
            {
                if (b.mStarted && b.isActiveAndEnabled && !b.mDestroyed) send(b, nameIn);
            }
        }

        private static void endOfFrame()
        {
            while (sDestroyQueue.Count > 0)
            {
                Object[] list = sDestroyQueue.ToArray();
                sDestroyQueue.Clear();
                foreach (Object o in list) destroyNow(o);
            }
            if (sPendingScene != null)
            {
                string scene = sPendingScene;
                sPendingScene = null;
                LoadSceneNow(scene);
            }
        }

        internal static void requestScene(string sceneName) { sPendingScene = sceneName; }

        /// <summary>Destroys every root not kept by DontDestroyOnLoad and builds the named scene; its objects all exist before the first Awake.</summary>
        public static void LoadSceneNow(string sceneName)
        {
            if (!SceneTable.TryGetValue(sceneName, out Action builder)) throw new ArgumentException("Scene '" + sceneName + "' is not in the scene table");
            foreach (GameObject root in new List<GameObject>(roots())) if (!root.mKeepOnLoad) destroyNow(root);
            sLoadingScene++;
            try { builder(); }
            finally { sLoadingScene--; }
            Behaviour[] queue = sAwakeQueue.ToArray();
            sAwakeQueue.Clear();
            foreach (Behaviour b in queue) wake(b);
        }
        #endregion

        #region Coroutines
        private static void runCoroutines(MonoBehaviour m)
        {
            foreach (Coroutine c in m.mCoroutines.ToArray())
            {
                if (c.mDone) continue;
                if (c.mWaitFor != null && !c.mWaitFor.mDone) continue;
                if (c.mWait > 0f) { c.mWait -= Time.deltaTime; if (c.mWait > 0f) continue; }
                stepCoroutine(c);
            }
            m.mCoroutines.RemoveAll(c => c.mDone);
        }

        internal static void stepCoroutine(Coroutine c)
        {
            c.mWaitFor = null;
            c.mWait = 0f;
            while (c.mStack.Count > 0 && !c.mDone)
            {
                IEnumerator top = c.mStack.Peek();
                if (!top.MoveNext()) { c.mStack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator nested) { c.mStack.Push(nested); continue; }
                if (y is WaitForSeconds w) c.mWait = w.mSeconds;
                else if (y is Coroutine other) c.mWaitFor = other;
                return;
            }
            c.mDone = true;
        }
        #endregion
    }
}
