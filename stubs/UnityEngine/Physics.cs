// A plain stand-in for Unity's physics (UnityEngine), not Unity: axis-aligned boxes only, rotation
// ignored. Rigidbodies are integrated without contact resolution; overlaps send the collision
// and trigger messages; a CharacterController's Move stops at solid colliders.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
        internal virtual Vector3 keskipiste { get { return transform.position; } }
        internal virtual Vector3 koko { get { return Vector3.zero; } }
        internal Vector3 min { get { return keskipiste - koko / 2; } }
        internal Vector3 max { get { return keskipiste + koko / 2; } }

        internal const float toleranssi = 1e-3f;
        /// <summary>Boxes that only touch do not overlap.</summary>
        internal bool Limittyy(Collider toinen, int ohitettava_akseli = -1)
        {
            for (int i = 0; i < 3; i++)
                if (i != ohitettava_akseli && (min[i] >= toinen.max[i] - toleranssi || max[i] <= toinen.min[i] + toleranssi))
                    return false;
            return true;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
        internal override Vector3 keskipiste { get { return transform.position + center; } }
        internal override Vector3 koko { get { return size; } }
    }

    [Flags]
    public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

    /// <summary>A box of 2·radius by height by 2·radius around its position.</summary>
    public class CharacterController : Collider
    {
        public float radius = 0.5f;
        public float height = 2f;
        public Vector3 velocity;
        public bool isGrounded;
        public CollisionFlags collisionFlags;
        internal override Vector3 koko { get { return new Vector3(2 * radius, height, 2 * radius); } }

        /// <summary>Moves along x, then y, then z, each stopped at the first solid collider in the way.</summary>
        public CollisionFlags Move(Vector3 motion)
        {
            Vector3 alku = transform.position;
            collisionFlags = CollisionFlags.None;
            for (int akseli = 0; akseli < 3; akseli++)
            {
                // This stub has no step offset or slope limit: any solid box in the way stops the
                // move, where Unity's controller climbs ledges up to its stepOffset.
                float matka = motion[akseli];
                Collider este = null;
                foreach (Collider c in FindObjectsOfType<Collider>())
                {
                    if (c == this || c.isTrigger || !Limittyy(c, akseli)) continue;
                    if (matka > 0 && max[akseli] <= c.min[akseli] + toleranssi && max[akseli] + matka > c.min[akseli])
                    { matka = Mathf.Max(0, c.min[akseli] - max[akseli]); este = c; }
                    else if (matka < 0 && min[akseli] >= c.max[akseli] - toleranssi && min[akseli] + matka < c.max[akseli])
                    { matka = Mathf.Min(0, c.max[akseli] - min[akseli]); este = c; }
                }
                Vector3 p = transform.position;
                // stopped exactly at the face of what is in the way
                p[akseli] = este == null ? p[akseli] + matka : motion[akseli] > 0 ? este.min[akseli] - koko[akseli] / 2 : este.max[akseli] + koko[akseli] / 2;
                transform.position = p;
                if (este == null) continue;
                collisionFlags |= akseli == 1 ? (motion.y > 0 ? CollisionFlags.Above : CollisionFlags.Below) : CollisionFlags.Sides;
                gameObject.SendMessage("OnControllerColliderHit", new ControllerColliderHit { collider = este, controller = this });
            }
            velocity = (transform.position - alku) / Time.deltaTime;
            isGrounded = (collisionFlags & CollisionFlags.Below) != 0;
            return collisionFlags;
        }
    }

    public class Rigidbody : Component
    {
        public float mass = 1;
        public Vector3 velocity;
        public bool useGravity = true;
        internal Vector3 voima;
        public void AddForce(Vector3 force) { voima += force; }
    }

    public class Collision
    {
        public Collider collider;
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public class ControllerColliderHit
    {
        public Collider collider;
        public CharacterController controller;
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static HashSet<Tuple<Collider, Collider>> edelliset = new HashSet<Tuple<Collider, Collider>>();

        static bool Kerroksessa(Collider c, int layerMask) { return (layerMask & (1 << c.gameObject.layer)) != 0; }

        /// <summary>As in Unity, a ray that starts inside a collider does not hit that collider.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = -1)
        {
            hitInfo = new RaycastHit { distance = Mathf.Infinity };
            Vector3 d = direction.normalized;
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
            {
                if (!Kerroksessa(c, layerMask)) continue;
                float lahin = 0, kauimmainen = maxDistance;
                bool sisalla = true;
                for (int i = 0; i < 3 && lahin <= kauimmainen; i++)
                {
                    sisalla &= origin[i] > c.min[i] && origin[i] < c.max[i];
                    if (Math.Abs(d[i]) < 1e-9f)
                    {
                        if (origin[i] < c.min[i] || origin[i] > c.max[i]) lahin = Mathf.Infinity;
                        continue;
                    }
                    float t1 = (c.min[i] - origin[i]) / d[i], t2 = (c.max[i] - origin[i]) / d[i];
                    lahin = Mathf.Max(lahin, Mathf.Min(t1, t2));
                    kauimmainen = Mathf.Min(kauimmainen, Mathf.Max(t1, t2));
                }
                if (!sisalla && lahin <= kauimmainen && lahin < hitInfo.distance)
                    hitInfo = new RaycastHit { collider = c, distance = lahin, point = origin + d * lahin };
            }
            return hitInfo.collider != null;
        }

        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask = -1)
        {
            return Raycast(start, end - start, out hitInfo, Vector3.Distance(start, end), layerMask);
        }

        /// <summary>The colliders whose box comes within radius of position.</summary>
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = -1)
        {
            return Array.FindAll(Object.FindObjectsOfType<Collider>(), c =>
            {
                Vector3 lahin = new Vector3();
                for (int i = 0; i < 3; i++) lahin[i] = Mathf.Clamp(position[i], c.min[i], c.max[i]);
                return Kerroksessa(c, layerMask) && Vector3.Distance(lahin, position) <= radius;
            });
        }

        /// <summary>
        /// Moves the rigidbodies by their forces and gravity, then sends Enter, Stay and Exit
        /// messages to both objects of each pair of overlapping colliders.
        /// </summary>
        public static void Simulate(float step)
        {
            foreach (Rigidbody r in Object.FindObjectsOfType<Rigidbody>())
            {
                r.velocity += (r.voima / r.mass + (r.useGravity ? gravity : Vector3.zero)) * step;
                r.transform.position += r.velocity * step;
                r.voima = Vector3.zero;
            }
            Collider[] colliderit = Object.FindObjectsOfType<Collider>();
            HashSet<Tuple<Collider, Collider>> nykyiset = new HashSet<Tuple<Collider, Collider>>();
            // Every overlapping pair on different objects gets messages here, with or without a
            // Rigidbody, whereas Unity sends collision and trigger messages only when at least one
            // of the two has a Rigidbody.
            for (int i = 0; i < colliderit.Length; i++)
                for (int j = i + 1; j < colliderit.Length; j++)
                    if (colliderit[i].gameObject != colliderit[j].gameObject && colliderit[i].Limittyy(colliderit[j]))
                        nykyiset.Add(Tuple.Create(colliderit[i], colliderit[j]));
            foreach (var pari in nykyiset)
                Laheta(pari, edelliset.Contains(pari) ? "Stay" : "Enter");
            foreach (var pari in edelliset)
                if (!nykyiset.Contains(pari)) Laheta(pari, "Exit");
            edelliset = nykyiset;
        }

        static void Laheta(Tuple<Collider, Collider> pari, string vaihe)
        {
            Collider a = pari.Item1, b = pari.Item2;
            if (a.isTrigger || b.isTrigger)
            {
                a.gameObject.SendMessage("OnTrigger" + vaihe, b);
                b.gameObject.SendMessage("OnTrigger" + vaihe, a);
            }
            else
            {
                a.gameObject.SendMessage("OnCollision" + vaihe, new Collision { collider = b });
                b.gameObject.SendMessage("OnCollision" + vaihe, new Collision { collider = a });
            }
        }
    }
}
