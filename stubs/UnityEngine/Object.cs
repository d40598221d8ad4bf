// Stand-in for UnityEngine.Object: names, destruction, Instantiate and DontDestroyOnLoad, with
// Unity's null rules for destroyed objects. Not Unity's code; written from the game's calls.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool mDestroyed;
        private string mName = string.Empty;

        public virtual string name { get { return mName; } set { mName = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.mDestroyed;
            bool bNull = b is null || b.mDestroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !(o is null) && !o.mDestroyed; }
        public override bool Equals(object o) { return ReferenceEquals(this, o) || (o is null && mDestroyed); }
        public override int GetHashCode() { return base.GetHashCode(); }
        /// <summary>
        /// Returns the bare name, whereas Unity's ToString adds the type in brackets, such as
        /// "Player (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString() { return name; }

        public static void Destroy(Object o) { Engine.destroy(o, false); }
        public static void DestroyImmediate(Object o) { Engine.destroy(o, true); }
        public static void DontDestroyOnLoad(Object o)
        {
            GameObject go = o is Component c ? c.gameObject : o as GameObject;
            // As in Unity, only a root object (or a component on one) is kept; a child is not.
            if (go != null && go.transform.parent == null) go.mKeepOnLoad = true;
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)cloneObject(original, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)cloneObject(original, parent); }

        private static Object cloneObject(Object original, Transform parent)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            // Any other Object, such as a TextAsset or a Texture2D, comes back as the same
            // instance rather than a copy, unlike Unity, which clones it.
            if (!(original is GameObject) && !(original is Component)) return original;
            GameObject source = original is Component oc ? oc.gameObject : (GameObject)original;
            var map = new Dictionary<Object, Object>();
            GameObject copy = copyTree(source, map);
            foreach (var pair in map)
            {
                if (pair.Key is Component from && !(from is Transform)) copyFields(from, (Component)pair.Value, map);
            }
            copy.name = source.name + "(Clone)";
            if (parent != null) copy.transform.SetParent(parent, false);
            Engine.register(copy);
            return original is Component ? map[original] : copy;
        }

        private static GameObject copyTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, false);
            map[source] = copy;
            copy.layer = source.layer;
            copy.tag = source.tag;
            copy.mActiveSelf = source.mActiveSelf;
            copy.mIsPlaceholder = source.mIsPlaceholder;
            Transform t = source.transform, ct = copy.transform;
            map[t] = ct;
            ct.mLocalPosition = t.mLocalPosition; ct.mLocalScale = t.mLocalScale; ct.mLocalRotation = t.mLocalRotation;
            ((RectTransform)ct).sizeDelta = ((RectTransform)t).sizeDelta;
            foreach (Component c in source.mComponents)
            {
                if (c is Transform) continue;
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.mGameObject = copy;
                copy.mComponents.Add(n);
                map[c] = n;
            }
            foreach (Transform child in t.mChildren)
            {
                GameObject cc = copyTree(child.gameObject, map);
                cc.transform.mParent = ct;
                ct.mChildren.Add(cc.transform);
            }
            return copy;
        }

        /// <summary>Engine components copy all their state; the game's own copy their public (serialized) fields.</summary>
        private static void copyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            bool engineType = from.GetType().Assembly == typeof(Object).Assembly;
            for (Type type = from.GetType(); type != null && type != typeof(Component); type = type.BaseType)
            {
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NoEngineCopyAttribute)) || (!engineType && !f.IsPublic)) continue;
                    object value = f.GetValue(from);
                    if (value is Object o && map.TryGetValue(o, out Object mapped)) value = mapped;
                    else if (!engineType && !(value is Object) && !(value is string) && value != null && !f.FieldType.IsValueType) continue;
                    f.SetValue(to, value);
                }
            }
        }
    }

    /// <summary>Marks engine state that a copy starts afresh.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    internal class NoEngineCopyAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute { }
}
