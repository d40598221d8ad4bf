// Stand-in for UnityEngine.Transform and RectTransform: a tree of positions and scales (rotation
// is kept but turns nothing). A child looked up by name, path or index that is not there is made
// blank on first request and kept, as the scene or prefab would have held it.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform mParent;
        internal readonly List<Transform> mChildren = new List<Transform>();
        internal Vector3 mLocalPosition;
        internal Vector3 mLocalScale = Vector3.one;
        internal Quaternion mLocalRotation = Quaternion.identity;

        public Transform parent { get { return mParent; } set { SetParent(value, true); } }
        public Transform root { get { return mParent == null ? this : mParent.root; } }

        public Vector3 localPosition { get { return mLocalPosition; } set { mLocalPosition = value; } }
        public Vector3 localScale { get { return mLocalScale; } set { mLocalScale = value; } }
        public Quaternion localRotation { get { return mLocalRotation; } set { mLocalRotation = value; } }
        /// <summary>
        /// Reads and writes the local rotation, ignoring every parent, where Unity's rotation is in
        /// world space.
        /// </summary>
        public Quaternion rotation { get { return mLocalRotation; } set { mLocalRotation = value; } }

        public Vector3 lossyScale
        {
            get { return mParent == null ? mLocalScale : Vector3.Scale(mParent.lossyScale, mLocalScale); }
        }

        public Vector3 position
        {
            get { return mParent == null ? mLocalPosition : mParent.position + Vector3.Scale(mParent.lossyScale, mLocalPosition); }
            set { mLocalPosition = mParent == null ? value : inverseScale(value - mParent.position, mParent.lossyScale); }
        }

        private static Vector3 inverseScale(Vector3 v, Vector3 s)
        {
            return new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
        }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == mParent) return;
            Vector3 world = position;
            bool wasActive = gameObject.activeInHierarchy;
            if (mParent != null) mParent.mChildren.Remove(this);
            mParent = p;
            if (p != null) p.mChildren.Add(this);
            if (worldPositionStays) position = world;
            Engine.activeChanged(gameObject, wasActive);
        }

        public Transform GetChild(int index)
        {
            while (mChildren.Count <= index) blankChild("Child" + mChildren.Count);
            return mChildren[index];
        }

        public Transform Find(string path)
        {
            return findPath(path.Split('/'), 0, true);
        }

        internal Transform findPath(string[] parts, int from, bool makeBlank)
        {
            Transform t = this;
            for (int i = from; i < parts.Length; i++)
            {
                Transform next = null;
                foreach (Transform c in t.mChildren) if (c.name == parts[i] && !c.mDestroyed) { next = c; break; }
                if (next == null)
                {
                    if (!makeBlank) return null;
                    next = t.blankChild(parts[i]);
                }
                t = next;
            }
            return t;
        }

        private Transform blankChild(string childName)
        {
            var go = new GameObject(childName, false);
            go.mIsPlaceholder = true;
            go.transform.mParent = this;
            mChildren.Add(go.transform);
            Engine.register(go);
            return go.transform;
        }

        public void SetAsFirstSibling() { if (mParent != null) { mParent.mChildren.Remove(this); mParent.mChildren.Insert(0, this); } }

        public IEnumerator GetEnumerator() { return new List<Transform>(mChildren).GetEnumerator(); }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(Engine.BLANK_SIZE, Engine.BLANK_SIZE);
        public Vector2 pivot = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMin, anchorMax;

        /// <summary>
        /// Built from sizeDelta alone; in Unity, when anchorMin and anchorMax differ the rect also
        /// takes in the parent's size, which is ignored here.
        /// </summary>
        public Rect rect { get { return new Rect(-sizeDelta.x * pivot.x, -sizeDelta.y * pivot.y, sizeDelta.x, sizeDelta.y); } }
    }
}
