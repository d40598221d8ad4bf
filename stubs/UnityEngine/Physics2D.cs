// Stand-in for Unity's 2D physics, plain: colliders are boxes of the blank size scaled by their
// object; Raycast and BoxCast test the bounds of enabled colliders on the masked layers; each frame
// overlapping colliders on layers that touch, one of them a trigger, get OnTriggerEnter2D once and
// OnTriggerExit2D when they part. There is no collision response.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;

        internal virtual Vector2 localSize { get { return new Vector2(Engine.BLANK_SIZE, Engine.BLANK_SIZE); } }

        public Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                Vector2 size = localSize;
                return new Bounds(transform.position, new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), 0));
            }
        }

        internal bool live { get { return enabled && !mDestroyed && gameObject.activeInHierarchy && gameObject.mRegistered; } }

        /// <summary>
        /// Tests overlap of the current bounds at the moment of the call and ignores
        /// IgnoreLayerCollision, whereas Unity reports contacts from the last physics step.
        /// </summary>
        public bool IsTouchingLayers(int layerMask)
        {
            foreach (Collider2D other in Physics2D.sColliders)
            {
                if (other != this && other.live && (layerMask & (1 << other.gameObject.layer)) != 0 && Physics2D.overlap(bounds, other.bounds)) return true;
            }
            return false;
        }

        public Collider2D() { Physics2D.sColliders.Add(this); }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(Engine.BLANK_SIZE, Engine.BLANK_SIZE);
        internal override Vector2 localSize { get { return size; } }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 position { get { return transform.position; } set { transform.position = new Vector3(value.x, value.y, transform.position.z); } }
        /// <summary>
        /// Moves the transform at once, whereas Unity's MovePosition takes effect at the next
        /// physics step.
        /// </summary>
        public void MovePosition(Vector2 p) { position = p; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
        public float distance;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public static class Physics2D
    {
        internal static readonly List<Collider2D> sColliders = new List<Collider2D>();
        private static readonly HashSet<(int, int)> sIgnored = new HashSet<(int, int)>();
        private static HashSet<(Collider2D, Collider2D)> sTouching = new HashSet<(Collider2D, Collider2D)>();

        public static void IgnoreLayerCollision(int a, int b, bool ignore = true)
        {
            if (ignore) { sIgnored.Add((a, b)); sIgnored.Add((b, a)); }
            else { sIgnored.Remove((a, b)); sIgnored.Remove((b, a)); }
        }

        internal static bool overlap(Bounds a, Bounds b)
        {
            return a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y;
        }

        /// <summary>
        /// The default mask of -1 includes every layer, whereas Unity's default leaves out the
        /// Ignore Raycast layer.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = -1)
        {
            return BoxCast(origin, Vector2.zero, 0f, direction, distance, layerMask);
        }

        /// <summary>The nearest collider that the box meets moving from origin along direction.</summary>
        public static RaycastHit2D BoxCast(Vector2 origin, Vector2 size, float angle, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = -1)
        {
            Vector2 dir = direction.normalized;
            var best = new RaycastHit2D();
            float bestT = float.PositiveInfinity;
            foreach (Collider2D c in sColliders.ToArray())
            {
                if (!c.live || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
                Bounds b = c.bounds;
                // The box is widened by half its size on each side as if unrotated: angle is never
                // read, where Unity turns the box by it.
                Vector2 min = (Vector2)b.min - size * 0.5f, max = (Vector2)b.max + size * 0.5f;
                if (slab(origin, dir, min, max, out float t) && t <= distance && t < bestT)
                {
                    bestT = t;
                    best = new RaycastHit2D { collider = c, distance = t, point = origin + dir * t };
                }
            }
            return best;
        }

        private static bool slab(Vector2 o, Vector2 d, Vector2 min, Vector2 max, out float tHit)
        {
            float tMin = 0f, tMax = float.PositiveInfinity;
            tHit = 0f;
            for (int axis = 0; axis < 2; axis++)
            {
                float oa = axis == 0 ? o.x : o.y, da = axis == 0 ? d.x : d.y;
                float mn = axis == 0 ? min.x : min.y, mx = axis == 0 ? max.x : max.y;
                if (Math.Abs(da) < 1e-8f)
                {
                    if (oa < mn || oa > mx) return false;
                    continue;
                }
                float t1 = (mn - oa) / da, t2 = (mx - oa) / da;
                if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
                tMin = Math.Max(tMin, t1);
                tMax = Math.Min(tMax, t2);
                if (tMin > tMax) return false;
            }
            tHit = tMin;
            return true;
        }

        /// <summary>Sends the trigger messages for this frame's overlaps.</summary>
        internal static void simulate()
        {
            sColliders.RemoveAll(c => c.mDestroyed);
            var live = sColliders.FindAll(c => c.live);
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < live.Count; i++)
            {
                Collider2D a = live[i];
                Bounds ab = a.bounds;
                for (int j = i + 1; j < live.Count; j++)
                {
                    Collider2D b = live[j];
                    // Trigger messages here need no Rigidbody2D and OnTriggerStay2D is never sent,
                    // while Unity needs a Rigidbody2D on one of the pair and sends Stay every step
                    // they overlap.
                    if (!a.isTrigger && !b.isTrigger) continue;
                    if (a.gameObject == b.gameObject || sIgnored.Contains((a.gameObject.layer, b.gameObject.layer))) continue;
                    if (overlap(ab, b.bounds)) now.Add((a, b));
                }
            }
            foreach (var pair in now)
            {
                if (sTouching.Contains(pair)) continue;
                Engine.sendToObject(pair.Item1.gameObject, "OnTriggerEnter2D", pair.Item2);
                Engine.sendToObject(pair.Item2.gameObject, "OnTriggerEnter2D", pair.Item1);
            }
            foreach (var pair in sTouching)
            {
                if (now.Contains(pair)) continue;
                if (pair.Item1 && pair.Item1.live && pair.Item2) Engine.sendToObject(pair.Item1.gameObject, "OnTriggerExit2D", pair.Item2);
                if (pair.Item2 && pair.Item2.live && pair.Item1) Engine.sendToObject(pair.Item2.gameObject, "OnTriggerExit2D", pair.Item1);
            }
            sTouching = now;
        }
    }
}
