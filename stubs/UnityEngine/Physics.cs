// Stand-in for UnityEngine: Physics, queries (Raycast, OverlapBox, OverlapSphere) against collider bounds.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);
        public const int AllLayers = ~0;

        // Transforms are read directly, so there is nothing to sync.
        public static void SyncTransforms() { }

        // ---- Raycast ----
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity,
            int layerMask = DefaultRaycastLayers)
        {
            return Raycast(origin, direction, out _, maxDistance, layerMask);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity,
            int layerMask = DefaultRaycastLayers)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity,
            int layerMask = DefaultRaycastLayers)
        {
            hitInfo = default;
            Vector3 dir = direction.normalized;
            float best = float.PositiveInfinity;
            // Each collider is tested as its axis-aligned bounds box, unlike Unity, which casts
            // against the collider's own shape, so here a ray can hit the empty corners around a
            // capsule or a rotated box.
            foreach (Collider c in Colliders(layerMask))
            {
                if (!RayBox(c.bounds, origin, dir, out float dist, out Vector3 normal)) continue;
                if (dist > maxDistance || dist >= best) continue;
                best = dist;
                hitInfo = new RaycastHit { point = origin + dir * dist, normal = normal, distance = dist, collider = c };
            }
            return hitInfo.collider != null;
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
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = DefaultRaycastLayers)
        {
            // The sphere is measured against each collider's bounds box, not, as in Unity, against
            // the collider's own shape.
            return Colliders(layerMask).FindAll(c => (c.bounds.ClosestPoint(position) - position).sqrMagnitude <= radius * radius).ToArray();
        }

        public static Collider[] OverlapBox(Vector3 center, Vector3 halfExtents, Quaternion orientation, int layerMask = DefaultRaycastLayers)
        {
            Vector3[] axesA = { orientation * Vector3.right, orientation * Vector3.up, orientation * Vector3.forward };
            // The oriented box is tested against each collider's axis-aligned bounds, where Unity
            // uses the collider's own shape.
            return Colliders(layerMask).FindAll(c => BoxesOverlap(center, axesA, halfExtents, c.bounds)).ToArray();
        }

        // Separating-axis test: oriented box A against axis-aligned box B.
        private static bool BoxesOverlap(Vector3 ca, Vector3[] axesA, Vector3 ea, Bounds b)
        {
            Vector3[] axesB = { Vector3.right, Vector3.up, Vector3.forward };
            Vector3 t = b.center - ca, eb = b.extents;
            var tests = new List<Vector3>(15);
            tests.AddRange(axesA);
            tests.AddRange(axesB);
            foreach (Vector3 a in axesA)
                foreach (Vector3 u in axesB)
                {
                    Vector3 x = Vector3.Cross(a, u);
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

        // Colliders taking part (triggers too), on a layer in the mask.
        internal static List<Collider> Colliders(int layerMask = AllLayers)
        {
            var list = new List<Collider>();
            foreach (Collider c in Engine.Live<Collider>())
                if (c.Participates && ((1 << c.gameObject.layer) & layerMask) != 0) list.Add(c);
            return list;
        }
    }
}
