// Stand-in for UnityEngine.GameObject: name, active flags, layer, tag and components. A child or
// object looked up by name that is not there, and an engine component asked of such a placeholder, are
// made blank on first request (the scenes and art are not part of this folder).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> mComponents = new List<Component>();
        internal bool mActiveSelf = true;
        internal bool mKeepOnLoad;
        /// <summary>Made blank on request: engine components asked of it are made blank too.</summary>
        public bool mIsPlaceholder;
        internal bool mRegistered;
        private Transform mTransform;

        public int layer;
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string nameIn) : this(nameIn, true) { }

        internal GameObject(string nameIn, bool register)
        {
            name = nameIn;
            mTransform = new RectTransform();
            mTransform.mGameObject = this;
            mComponents.Add(mTransform);
            if (register) Engine.register(this);
        }

        public Transform transform { get { return mTransform; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return mActiveSelf; } }
        public bool activeInHierarchy
        {
            get { return mActiveSelf && (mTransform.mParent == null || mTransform.mParent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (mActiveSelf == value) return;
            bool wasActive = activeInHierarchy;
            mActiveSelf = value;
            Engine.activeChanged(this, wasActive);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.mGameObject = this;
            mComponents.Add(c);
            Engine.componentAdded(c);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (Component c in mComponents)
            {
                if (type.IsInstanceOfType(c) && !c.mDestroyed) return c;
            }
            if (mIsPlaceholder && Engine.isBlankable(type)) return AddComponent(Engine.concreteType(type));
            return null;
        }

        /// <summary>Finds an active object by name or path; one that no scene holds is made blank and kept.</summary>
        public static GameObject Find(string nameIn)
        {
            string[] parts = nameIn.TrimStart('/').Split('/');
            foreach (GameObject root in Engine.roots())
            {
                if (root.name != parts[0] || !root.activeInHierarchy) continue;
                if (parts.Length == 1) return root;
                Transform t = root.transform.findPath(parts, 1, false);
                if (t != null) return t.gameObject;
            }
            var blank = new GameObject(parts[parts.Length - 1]);
            blank.mIsPlaceholder = true;
            return blank;
        }

        public static GameObject[] FindGameObjectsWithTag(string tagIn)
        {
            var list = new List<GameObject>();
            foreach (GameObject root in Engine.roots()) root.withTag(tagIn, list);
            return list.ToArray();
        }
        private void withTag(string tagIn, List<GameObject> list)
        {
            if (!activeInHierarchy) return;
            if (tag == tagIn) list.Add(this);
            foreach (Transform child in mTransform.mChildren) child.gameObject.withTag(tagIn, list);
        }
    }
}
