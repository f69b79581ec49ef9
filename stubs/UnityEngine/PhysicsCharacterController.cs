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

        internal override Vector3 LocalCenter => m_Center;
        internal override Vector3 LocalExtents(Vector3 s) => CapsuleExtents(m_Radius, m_Height, 1, s);

        // Moves by motion one axis at a time (Y, X, Z), stopping flush against non-trigger colliders.
        public void Move(Vector3 motion)
        {
            if (!Participates) return;
            Transform t = transform;
            // Solid colliders, not this one nor those on its object or below it.
            List<Collider> obstacles = Physics.Colliders().FindAll(c => !c.isTrigger && FindUp<CharacterController>(c.transform) != this);

            foreach (int axis in new[] { 1, 0, 2 })
            {
                float d = motion[axis];
                if (d == 0f) continue;
                Vector3 step = Vector3.zero;
                step[axis] = d;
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
                    swept.Encapsulate(self.min + step);
                    swept.Encapsulate(self.max + step);
                    if (!PhysicsWorld.StrictOverlap(swept, ob)) continue;
                    if (d > 0f) allowed = Math.Min(allowed, Math.Max(0f, ob.min[axis] - self.max[axis]));
                    else allowed = Math.Max(allowed, Math.Min(0f, ob.max[axis] - self.min[axis]));
                }
                if (allowed != 0f)
                {
                    step[axis] = allowed;
                    t.position = t.position + step;
                }
            }
        }
    }
}
