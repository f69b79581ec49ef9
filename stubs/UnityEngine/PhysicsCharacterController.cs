// Stand-in for UnityEngine: CharacterController, an upright capsule that Move slides against solid colliders.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class CharacterController : Collider
    {
        [SerializeField] private Vector3 m_Center = Vector3.zero;
        [SerializeField] private float m_Radius = 0.5f;
        [SerializeField] private float m_Height = 2f;

        public Vector3 center { get { return m_Center; } set { m_Center = value; } }
        public float radius { get { return m_Radius; } set { m_Radius = value; } }
        public float height { get { return m_Height; } set { m_Height = value; } }

        [field: NonSerialized] public bool isGrounded { get; private set; }
        [field: NonSerialized] public Vector3 velocity { get; private set; }
        [field: NonSerialized] public CollisionFlags collisionFlags { get; private set; }

        internal override Vector3 LocalCenter => m_Center;
        internal override Vector3 LocalExtents(Vector3 s) => CapsuleExtents(m_Radius, m_Height, 1, s);

        // Moves by motion one axis at a time (Y, X, Z), stopping flush against non-trigger colliders.
        public CollisionFlags Move(Vector3 motion)
        {
            if (!Participates) return CollisionFlags.None;
            Transform t = transform;
            Vector3 start = t.position;
            var obstacles = new List<Collider>();
            foreach (Collider c in Engine.Live<Collider>())
            {
                if (c == this || c.isTrigger || !c.Participates) continue;
                if (IsUnder(c.transform, t)) continue;
                obstacles.Add(c);
            }

            CollisionFlags flags = CollisionFlags.None;
            int[] order = { 1, 0, 2 };
            foreach (int axis in order)
            {
                float d = motion[axis];
                if (d == 0f) continue;
                Bounds self = bounds;
                float allowed = d;
                foreach (Collider o in obstacles)
                {
                    Bounds ob = o.bounds;
                    if (PhysicsWorld.StrictOverlap(self, ob))
                    {
                        // Already inside it: only moving deeper along the shallowest axis is blocked.
                        PhysicsWorld.Penetration(self, ob, out int pAxis, out float pSign);
                        if (pAxis == axis && pSign * d > 0f) allowed = 0f;
                        continue;
                    }
                    Bounds swept = self;
                    Vector3 mn = self.min, mx = self.max;
                    if (d > 0f) mx[axis] += d; else mn[axis] += d;
                    swept.center = (mn + mx) * 0.5f;
                    swept.extents = (mx - mn) * 0.5f;
                    if (!PhysicsWorld.StrictOverlap(swept, ob)) continue;
                    if (d > 0f) allowed = Math.Min(allowed, Math.Max(0f, ob.min[axis] - self.max[axis]));
                    else allowed = Math.Max(allowed, Math.Min(0f, ob.max[axis] - self.min[axis]));
                }
                if (allowed != d)
                {
                    if (axis == 1) flags |= d < 0f ? CollisionFlags.Below : CollisionFlags.Above;
                    else flags |= CollisionFlags.Sides;
                }
                if (allowed != 0f)
                {
                    Vector3 step = Vector3.zero;
                    step[axis] = allowed;
                    t.position = t.position + step;
                }
            }

            float dt = Time.deltaTime;
            velocity = dt > 0f ? (t.position - start) / dt : Vector3.zero;
            collisionFlags = flags;
            isGrounded = (flags & CollisionFlags.Below) != 0;
            return flags;
        }

        private static bool IsUnder(Transform t, Transform root)
        {
            while (t != null)
            {
                if (t == root) return true;
                t = t.parent;
            }
            return false;
        }
    }
}
