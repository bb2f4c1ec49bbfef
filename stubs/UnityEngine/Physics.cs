// Part of a plain stand-in for the Unity engine: rigidbodies moved by velocity and gravity, colliders as boxes/spheres for sphere casts, layers.
// Collisions are not detected: a host or test sends OnCollisionEnter / OnTriggerEnter with SendMessage.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }
    public enum RigidbodyInterpolation { None, Interpolate, Extrapolate }

    public class Rigidbody : Component
    {
        [NonSerialized] public Vector3 velocity, angularVelocity;
        [NonSerialized] Vector3 pendingLinear, pendingAngular; // accelerations to apply over the next fixed step
        public float mass = 1f;
        public bool isKinematic;
        public bool useGravity = true;
        public RigidbodyInterpolation interpolation;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) => Add(ref velocity, ref pendingLinear, force, mode);
        // The inertia is taken to be the mass.
        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) => Add(ref angularVelocity, ref pendingAngular, torque, mode);
        void Add(ref Vector3 vel, ref Vector3 pending, Vector3 v, ForceMode mode)
        {
            if (isKinematic) return;
            switch (mode)
            {
                case ForceMode.VelocityChange: vel += v; break;
                case ForceMode.Impulse: vel += v / mass; break;
                case ForceMode.Acceleration: pending += v; break;
                default: pending += v / mass; break;
            }
        }

        internal void Step(float dt)
        {
            if (isKinematic) { pendingLinear = pendingAngular = Vector3.zero; return; }
            velocity += (pendingLinear + (useGravity ? Physics.gravity : Vector3.zero)) * dt;
            angularVelocity += pendingAngular * dt;
            pendingLinear = pendingAngular = Vector3.zero;
            var t = transform;
            t.position += velocity * dt;
            var w = angularVelocity.magnitude;
            if (w > 0f) t.rotation = Quaternion.AngleAxis(w * dt * Mathf.Rad2Deg, angularVelocity / w) * t.rotation;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;

        // World-space axis-aligned box of a local box.
        internal void WorldBox(Vector3 center, Vector3 size, out Vector3 min, out Vector3 max)
        {
            min = Vector3.one * float.MaxValue;
            max = Vector3.one * float.MinValue;
            for (int i = 0; i < 8; i++)
            {
                var c = center + Vector3.Scale(size * 0.5f, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1));
                var p = transform.TransformPoint(c);
                min = Vector3.Min(min, p);
                max = Vector3.Max(max, p);
            }
        }

        // A sphere of radius r swept from o along unit d: a hit within maxDistance.
        internal virtual bool Cast(Vector3 o, float r, Vector3 d, float maxDistance, out RaycastHit hit)
        {
            var box = this as BoxCollider;
            WorldBox(box ? box.center : Vector3.zero, box ? box.size : Vector3.one, out var min, out var max);
            min -= Vector3.one * r;
            max += Vector3.one * r;
            hit = new RaycastHit { collider = this };
            float tEnter = float.MinValue, tExit = float.MaxValue;
            Vector3 normal = Vector3.zero;
            for (int a = 0; a < 3; a++)
            {
                float oa = a == 0 ? o.x : a == 1 ? o.y : o.z, da = a == 0 ? d.x : a == 1 ? d.y : d.z;
                float lo = a == 0 ? min.x : a == 1 ? min.y : min.z, hi = a == 0 ? max.x : a == 1 ? max.y : max.z;
                if (Math.Abs(da) < 1e-8f) { if (oa < lo || oa > hi) return false; continue; }
                float t1 = (lo - oa) / da, t2 = (hi - oa) / da;
                float near = Math.Min(t1, t2), far = Math.Max(t1, t2);
                if (near > tEnter)
                {
                    tEnter = near;
                    normal = Vector3.zero;
                    if (a == 0) normal.x = -Math.Sign(da); else if (a == 1) normal.y = -Math.Sign(da); else normal.z = -Math.Sign(da);
                }
                tExit = Math.Min(tExit, far);
            }
            if (tEnter > tExit || tExit < 0f || tEnter > maxDistance) return false;
            if (tEnter <= 0f) { hit.normal = -d; return true; } // overlapping at the start
            hit.distance = tEnter;
            hit.normal = normal;
            hit.point = o + d * tEnter - normal * r;
            return true;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    // Stands in as a unit box scaled by its transform.
    public class MeshCollider : Collider { }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;

        internal override bool Cast(Vector3 o, float r, Vector3 d, float maxDistance, out RaycastHit hit)
        {
            hit = new RaycastHit { collider = this };
            var s = transform.lossyScale;
            float rc = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
            var c = transform.TransformPoint(center);
            var m = o - c;
            float R = r + rc, b = Vector3.Dot(m, d), k = m.sqrMagnitude - R * R;
            if (k <= 0f) { hit.normal = -d; return true; }
            float disc = b * b - k;
            if (b > 0f || disc < 0f) return false;
            float t = -b - (float)Math.Sqrt(disc);
            if (t > maxDistance) return false;
            hit.distance = t;
            hit.normal = (o + d * t - c).normalized;
            hit.point = c + hit.normal * rc;
            return true;
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Transform transform => collider != null ? collider.transform : null;
    }

    public class Collision
    {
        public Collision(GameObject gameObject) { this.gameObject = gameObject; }
        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
    }

    public static class Physics
    {
        public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);
        public const int DefaultRaycastLayers = -5;

        internal static void Simulate(float dt)
        {
            foreach (var go in EngineLoop.objects.ToArray())
                if (go && go.activeInHierarchy)
                    foreach (var c in go.components.ToArray())
                        if (c is Rigidbody rb && rb) rb.Step(dt);
        }

        public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            var hits = new List<RaycastHit>();
            var d = direction.normalized;
            foreach (var go in EngineLoop.objects.ToArray())
            {
                if (!go || !go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
                foreach (var c in go.components)
                    if (c is Collider col && col && col.enabled && col.Cast(origin, radius, d, maxDistance, out var hit)) hits.Add(hit);
            }
            return hits.ToArray();
        }
    }

    public struct LayerMask
    {
        static readonly Dictionary<string, int> layers = new Dictionary<string, int> { { "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 } };
        static int next = 8;
        public int value { get; set; }
        public static implicit operator int(LayerMask m) => m.value;
        public static implicit operator LayerMask(int v) => new LayerMask { value = v };

        // Layer names get numbers from 8 on, in the order they are first asked for.
        public static int NameToLayer(string layerName)
        {
            if (!layers.TryGetValue(layerName, out var n)) layers[layerName] = n = next++;
            return n;
        }
        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (var n in layerNames) mask |= 1 << NameToLayer(n);
            return mask;
        }
    }
}
