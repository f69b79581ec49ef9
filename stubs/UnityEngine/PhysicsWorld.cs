// Stand-in for UnityEngine: the physics step (rigidbody motion, collision and trigger messages).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class PhysicsWorld
    {
        private const float Eps = 1e-4f;

        // Trigger pairs overlapping at the last step, and rigidbody contacts still touching.
        private static Dictionary<long, (Collider trigger, Collider other)> s_Triggers = new Dictionary<long, (Collider, Collider)>();
        private static Dictionary<long, (Rigidbody body, Collider other)> s_Contacts = new Dictionary<long, (Rigidbody, Collider)>();

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Register()
        {
            Engine.PhysicsStep += Step;
            Engine.OnReset += () =>
            {
                s_Triggers = new Dictionary<long, (Collider, Collider)>();
                s_Contacts = new Dictionary<long, (Rigidbody, Collider)>();
            };
        }

        private static void Step(float dt)
        {
            MoveBodies(dt);
            ForgetContacts();
            UpdateTriggers();
        }

        // ---- shape helpers ----
        // Boxes overlapping by more than Eps on every axis (touching faces do not count).
        internal static bool StrictOverlap(Bounds a, Bounds b) => Touching(a, b, -Eps);

        // Boxes within slack of each other on every axis.
        private static bool Touching(Bounds a, Bounds b, float slack)
        {
            Vector3 amin = a.min, amax = a.max, bmin = b.min, bmax = b.max;
            for (int i = 0; i < 3; i++)
                if (amin[i] > bmax[i] + slack || amax[i] < bmin[i] - slack) return false;
            return true;
        }

        // Axis of least overlap, and the sign of the way from a toward b along it.
        internal static void Penetration(Bounds a, Bounds b, out int axis, out float sign)
        {
            axis = 1;
            sign = 1f;
            float best = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                float depth = Math.Min(a.max[i] - b.min[i], b.max[i] - a.min[i]);
                if (depth < best)
                {
                    best = depth;
                    axis = i;
                    sign = b.center[i] >= a.center[i] ? 1f : -1f;
                }
            }
        }

        private static long Key(Object a, Object b)
        {
            int x = a.GetInstanceID(), y = b.GetInstanceID();
            if (x > y) { int tmp = x; x = y; y = tmp; }
            return ((long)x << 32) | (uint)y;
        }

        // The message goes to the collider's object, and to its Rigidbody's object when that is another one.
        private static void SendTo(Collider c, string method, object arg)
        {
            GameObject go = c.gameObject;
            Engine.Send(go, method, arg);
            Rigidbody rb = c.attachedRigidbody;
            if (rb != null && rb.gameObject != go) Engine.Send(rb.gameObject, method, arg);
        }

        // ---- rigidbodies ----
        private static void MoveBodies(float dt)
        {
            var bodies = new List<Rigidbody>();
            foreach (Rigidbody rb in Engine.Live<Rigidbody>())
                if (rb.gameObject.activeInHierarchy) bodies.Add(rb);

            foreach (Rigidbody rb in bodies)
            {
                if (rb.m_MoveTarget is Vector3 target) rb.transform.position = target;
                rb.m_MoveTarget = null;
            }

            foreach (Rigidbody rb in bodies)
            {
                if (rb.isKinematic) continue;
                // Gravity is a fixed -9.81 on y in this stub; Unity uses the settable
                // Physics.gravity.
                if (rb.useGravity) rb.velocity += new Vector3(0f, -9.81f, 0f) * dt;
                Vector3 delta = rb.velocity * dt;
                if (delta.sqrMagnitude == 0f) continue;

                List<Collider> all = Physics.Colliders();
                if (!OwnBounds(rb, all, out Bounds self, out Collider mine))
                {
                    rb.transform.position += delta;
                    continue;
                }

                float bestT = float.PositiveInfinity;
                Collider hit = null;
                foreach (Collider o in all)
                {
                    if (o.isTrigger || o.attachedRigidbody == rb) continue;
                    Bounds ob = o.bounds;
                    float t;
                    if (StrictOverlap(self, ob))
                    {
                        Penetration(self, ob, out int axis, out float sign);
                        if (sign * delta[axis] <= 0f) continue;
                        t = 0f;
                    }
                    else
                    {
                        var grown = new Bounds(ob.center, ob.size + self.size - new Vector3(Eps, Eps, Eps) * 2f);
                        float len = delta.magnitude;
                        Vector3 dir = delta / len;
                        if (!Physics.RayBox(grown, self.center, dir, out float dist, out _)) continue;
                        if (dist > len) continue;
                        // Stop where the boxes touch (the shrunk box above only ignores grazing).
                        var touch = new Bounds(ob.center, ob.size + self.size);
                        t = Physics.RayBox(touch, self.center, dir, out float touchDist, out _) ? Math.Min(touchDist, dist) / len : 0f;
                    }
                    if (t < bestT) { bestT = t; hit = o; }
                }

                if (hit == null)
                {
                    rb.transform.position += delta;
                    continue;
                }

                // Stops where it touches.
                rb.transform.position += delta * bestT;
                // Every shape is moved and tested as its axis-aligned bounds, and a hit zeroes the
                // whole velocity with no slide, bounce or spin; Unity collides the real shapes and
                // resolves contacts with friction and restitution.
                rb.velocity = Vector3.zero;

                long key = Key(rb, hit);
                if (s_Contacts.ContainsKey(key)) continue;
                s_Contacts[key] = (rb, hit);

                var contact = new ContactPoint { point = hit.bounds.ClosestPoint(self.center + delta * bestT) };
                // Only OnCollisionEnter is sent, once per pair until ForgetContacts drops it;
                // Unity also sends OnCollisionStay and OnCollisionExit.
                SendTo(mine, "OnCollisionEnter", new Collision(hit, contact));
                SendTo(hit, "OnCollisionEnter", new Collision(mine, contact));
            }
        }

        // Union of the body's own solid colliders.
        private static bool OwnBounds(Rigidbody rb, List<Collider> all, out Bounds b, out Collider first)
        {
            b = default;
            first = null;
            foreach (Collider c in all)
            {
                if (c.isTrigger || c.attachedRigidbody != rb) continue;
                Bounds cb = c.bounds;
                if (first == null) { b = cb; first = c; }
                else { b.Encapsulate(cb.min); b.Encapsulate(cb.max); }
            }
            return first != null;
        }

        private static void ForgetContacts()
        {
            if (s_Contacts.Count == 0) return;
            List<Collider> all = Physics.Colliders();
            var gone = new List<long>();
            foreach (var kv in s_Contacts)
            {
                Rigidbody rb = kv.Value.body;
                Collider o = kv.Value.other;
                bool keep = rb != null && o.Participates
                    && OwnBounds(rb, all, out Bounds b, out _) && Touching(b, o.bounds, 0.01f);
                if (!keep) gone.Add(kv.Key);
            }
            foreach (long k in gone) s_Contacts.Remove(k);
        }

        // ---- triggers ----
        private static bool HasBody(Collider c) =>
            c.attachedRigidbody != null || Collider.FindUp<CharacterController>(c.transform) != null;

        private static void UpdateTriggers()
        {
            List<Collider> all = Physics.Colliders();
            var now = new Dictionary<long, (Collider, Collider)>();
            var entered = new List<(Collider, Collider)>();
            foreach (Collider t in all)
            {
                if (!t.isTrigger) continue;
                Bounds tb = t.bounds;
                Rigidbody tBody = t.attachedRigidbody;
                bool tMoves = tBody != null || t is CharacterController;
                foreach (Collider o in all)
                {
                    if (o.gameObject == t.gameObject) continue;
                    if (tBody != null && o.attachedRigidbody == tBody) continue;
                    if (!tMoves && !HasBody(o)) continue;
                    if (!Touching(tb, o.bounds, 0f)) continue;
                    long key = Key(t, o);
                    if (now.ContainsKey(key)) continue;
                    now[key] = (t, o);
                    if (!s_Triggers.ContainsKey(key)) entered.Add((t, o));
                }
            }

            var exited = new List<(Collider, Collider)>();
            foreach (var kv in s_Triggers)
            {
                if (now.ContainsKey(kv.Key)) continue;
                // A pair that ends because one side was disabled, deactivated or destroyed sends nothing.
                if (kv.Value.trigger.Participates && kv.Value.other.Participates) exited.Add(kv.Value);
            }
            s_Triggers = now;

            foreach (var (t, o) in exited)
            {
                SendTo(t, "OnTriggerExit", o);
                SendTo(o, "OnTriggerExit", t);
            }
            // No OnTriggerStay is sent here; Unity sends it each physics step while a trigger pair
            // overlaps.
            foreach (var (t, o) in entered)
            {
                SendTo(t, "OnTriggerEnter", o);
                SendTo(o, "OnTriggerEnter", t);
            }
        }
    }
}
