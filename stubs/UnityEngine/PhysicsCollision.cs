// Stand-in for UnityEngine: Collision and ContactPoint, what OnCollisionEnter receives.
namespace UnityEngine
{
    public struct ContactPoint
    {
        public Vector3 point { get; internal set; }
    }

    public class Collision
    {
        private readonly ContactPoint m_Contact;

        internal Collision(Collider other, ContactPoint contact)
        {
            collider = other;
            m_Contact = contact;
        }

        // The collider hit (the other one), and the one contact point.
        public Collider collider { get; }
        public ContactPoint GetContact(int index) => m_Contact;
    }
}
