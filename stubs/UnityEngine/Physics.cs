// A plain stand-in for the Unity engine, not the engine: 2D box physics in x and y, rays and the camera.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center, size = new Vector3(1, 1, 1);

        // Centre and half size in the world, scaled by the object's scale.
        internal Vector3 Middle => transform.position + Vector3.Scale(center, transform.localScale);
        internal Vector3 Half => Vector3.Scale(size, transform.localScale).Abs() * 0.5f;

        internal bool Overlaps(BoxCollider o) =>
            Math.Abs(Middle.x - o.Middle.x) < Half.x + o.Half.x && Math.Abs(Middle.y - o.Middle.y) < Half.y + o.Half.y;

        internal bool Contains(Vector3 p) => Math.Abs(p.x - Middle.x) < Half.x && Math.Abs(p.y - Middle.y) < Half.y;
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true, isKinematic;
        internal float velocity;
    }

    public class Collision
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }

    public struct Ray
    {
        public Vector3 origin;
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
        /// <summary>
        /// Only "Default" is known here. Unity also gives indices for its other built-in layers,
        /// such as 5 for "UI", where this returns -1.
        /// </summary>
        public static int NameToLayer(string layerName) => layerName == "Default" ? 0 : -1;
    }

    public static class Physics
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static List<T> Active<T>() where T : Component =>
            Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToList();

        internal static void Step()
        {
            var boxes = Active<BoxCollider>();
            var now = new HashSet<(Collider, Collider)>();
            // A falling body stops on top of the first solid box its solid box meets.
            foreach (var body in Active<Rigidbody>().Where(r => r.useGravity && !r.isKinematic))
            {
                body.velocity -= 9.81f * Time.deltaTime;
                body.transform.position += new Vector3(0, body.velocity * Time.deltaTime, 0);
                var box = body.GetComponent<BoxCollider>();
                if (box == null || box.isTrigger) continue;
                foreach (var other in boxes)
                    if (other.gameObject != body.gameObject && !other.isTrigger && box.Overlaps(other))
                    {
                        body.transform.position += new Vector3(0, other.Middle.y + other.Half.y - (box.Middle.y - box.Half.y), 0);
                        body.velocity = 0;
                        now.Add((box, other));
                    }
            }
            // Two boxes that begin to overlap, one a trigger and one of the two objects with a body.
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider a = boxes[i], b = boxes[j];
                    if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && a.Overlaps(b)
                        && (a.GetComponent<Rigidbody>() != null || b.GetComponent<Rigidbody>() != null))
                        now.Add((a, b));
                }
            // Only enter events are sent, unlike Unity, which also sends stay and exit messages.
            var begun = now.Where(p => !touching.Contains(p)).ToList();
            touching = now;
            foreach (var (a, b) in begun)
                if (a.isTrigger || b.isTrigger)
                {
                    Send(a.gameObject, "OnTriggerEnter", b);
                    Send(b.gameObject, "OnTriggerEnter", a);
                }
                else
                {
                    Send(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
                    Send(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
                }
        }

        static void Send(GameObject target, string method, object arg)
        {
            foreach (var m in target.components.OfType<MonoBehaviour>().ToList())
                Engine.Call(m, method, arg);
        }

        // Hits an active box on a layer in the mask under the ray's x and y.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            // Only the ray's x and y are tested and maxDistance is ignored, unlike Unity, which
            // casts along the ray's direction up to that distance and returns the nearest hit.
            hitInfo = new RaycastHit { collider = Active<BoxCollider>().FirstOrDefault(c => (layerMask >> c.gameObject.layer & 1) != 0 && c.Contains(ray.origin)) };
            return hitInfo.collider != null;
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main => Engine.objects.FirstOrDefault(o => o.tag == "MainCamera" && o.activeInHierarchy)?.GetComponent<Camera>();

        // An orthographic view of half-height 5 around the camera.
        public Ray ScreenPointToRay(Vector3 pos) => new Ray
        {
            origin = transform.position + new Vector3((pos.x / Screen.width - 0.5f) * 10f * Screen.width / Screen.height, (pos.y / Screen.height - 0.5f) * 10f, 0)
        };
    }
}
