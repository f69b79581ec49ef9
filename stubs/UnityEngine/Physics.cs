// Stand-in for UnityEngine: Physics, queries (Raycast, OverlapBox, OverlapSphere) against collider bounds.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics
    {
        public const int IgnoreRaycastLayer = 1 << 2;
        public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;
        public const int AllLayers = ~0;

        private static readonly Vector3 DefaultGravity = new Vector3(0f, -9.81f, 0f);
        public static Vector3 gravity { get; set; } = DefaultGravity;
        public static bool queriesHitTriggers { get; set; } = true;
        public static bool autoSyncTransforms { get; set; }

        internal static void ResetSettings()
        {
            gravity = DefaultGravity;
            queriesHitTriggers = true;
            autoSyncTransforms = false;
        }

        // Transforms are read directly, so there is nothing to sync.
        public static void SyncTransforms() { }

        // ---- Raycast ----
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity,
            int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            return Cast(origin, direction, maxDistance, layerMask, queryTriggerInteraction, out _);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity,
            int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            return Cast(origin, direction, maxDistance, layerMask, queryTriggerInteraction, out hitInfo);
        }

        public static bool Raycast(Ray ray, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers,
            QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            return Cast(ray.origin, ray.direction, maxDistance, layerMask, queryTriggerInteraction, out _);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity,
            int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            return Cast(ray.origin, ray.direction, maxDistance, layerMask, queryTriggerInteraction, out hitInfo);
        }

        private static bool Cast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask,
            QueryTriggerInteraction q, out RaycastHit hitInfo)
        {
            hitInfo = default;
            Vector3 dir = direction.normalized;
            if (dir == Vector3.zero || maxDistance < 0f) return false;
            bool found = false;
            float best = float.PositiveInfinity;
            foreach (Collider c in Candidates(layerMask, q))
            {
                if (!RayBox(c.bounds, origin, dir, out float dist, out Vector3 normal)) continue;
                if (dist > maxDistance || dist >= best) continue;
                best = dist;
                found = true;
                hitInfo = new RaycastHit { point = origin + dir * dist, normal = normal, distance = dist, collider = c };
            }
            return found;
        }

        // Slab test. Misses when the ray starts inside the box (it must enter it going forward).
        internal static bool RayBox(Bounds b, Vector3 o, Vector3 d, out float distance, out Vector3 normal)
        {
            distance = 0f;
            normal = Vector3.zero;
            Vector3 min = b.min, max = b.max;
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            int axis = -1;
            float sign = 0f;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-12f)
                {
                    if (o[i] < min[i] || o[i] > max[i]) return false;
                    continue;
                }
                float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
                float s1 = -1f;
                if (t1 > t2) { float tmp = t1; t1 = t2; t2 = tmp; s1 = 1f; }
                if (t1 > tmin) { tmin = t1; axis = i; sign = s1; }
                if (t2 < tmax) tmax = t2;
            }
            if (axis < 0 || tmin > tmax || tmin < -1e-4f) return false;
            distance = Math.Max(0f, tmin);
            Vector3 n = Vector3.zero;
            n[axis] = sign;
            normal = n;
            return true;
        }

        // ---- Overlaps ----
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers,
            QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            var result = new List<Collider>();
            foreach (Collider c in Candidates(layerMask, queryTriggerInteraction))
            {
                if ((c.bounds.ClosestPoint(position) - position).sqrMagnitude <= radius * radius) result.Add(c);
            }
            return result.ToArray();
        }

        public static Collider[] OverlapBox(Vector3 center, Vector3 halfExtents, Quaternion orientation = default,
            int layerMask = AllLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            if (orientation.x == 0f && orientation.y == 0f && orientation.z == 0f && orientation.w == 0f) orientation = Quaternion.identity;
            Vector3[] axesA = { orientation * Vector3.right, orientation * Vector3.up, orientation * Vector3.forward };
            Vector3 he = new Vector3(Math.Abs(halfExtents.x), Math.Abs(halfExtents.y), Math.Abs(halfExtents.z));
            var result = new List<Collider>();
            foreach (Collider c in Candidates(layerMask, queryTriggerInteraction))
            {
                Bounds b = c.bounds;
                if (BoxesOverlap(center, axesA, he, b.center, b.extents)) result.Add(c);
            }
            return result.ToArray();
        }

        // Separating-axis test: oriented box A against axis-aligned box B.
        private static bool BoxesOverlap(Vector3 ca, Vector3[] axesA, Vector3 ea, Vector3 cb, Vector3 eb)
        {
            Vector3[] axesB = { Vector3.right, Vector3.up, Vector3.forward };
            Vector3 t = cb - ca;
            var tests = new List<Vector3>(15);
            tests.AddRange(axesA);
            tests.AddRange(axesB);
            foreach (Vector3 a in axesA)
                foreach (Vector3 b in axesB)
                {
                    Vector3 x = Vector3.Cross(a, b);
                    if (x.sqrMagnitude > 1e-8f) tests.Add(x.normalized);
                }
            foreach (Vector3 l in tests)
            {
                float ra = ea.x * Math.Abs(Vector3.Dot(axesA[0], l)) + ea.y * Math.Abs(Vector3.Dot(axesA[1], l)) + ea.z * Math.Abs(Vector3.Dot(axesA[2], l));
                float rb = eb.x * Math.Abs(l.x) + eb.y * Math.Abs(l.y) + eb.z * Math.Abs(l.z);
                if (Math.Abs(Vector3.Dot(t, l)) > ra + rb) return false;
            }
            return true;
        }

        // Colliders taking part, on a layer in the mask, triggers as asked.
        internal static IEnumerable<Collider> Candidates(int layerMask, QueryTriggerInteraction q)
        {
            bool triggers = q == QueryTriggerInteraction.Collide || (q == QueryTriggerInteraction.UseGlobal && queriesHitTriggers);
            var list = new List<Collider>();
            foreach (Collider c in Engine.Live<Collider>())
            {
                if (!c.Participates) continue;
                if (c.isTrigger && !triggers) continue;
                int layer = c.gameObject.layer;
                if (layer < 0 || layer > 31 || ((1 << layer) & layerMask) == 0) continue;
                list.Add(c);
            }
            return list;
        }
    }
}
