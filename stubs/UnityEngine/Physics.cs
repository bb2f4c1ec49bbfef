// Part of a plain stand-in for the Unity engine: rigidbodies moved by velocity and gravity, colliders as boxes for sphere casts, layers.
// Collisions are not detected: a host or test sends OnCollisionEnter / OnTriggerEnter with SendMessage.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Impulse, VelocityChange, Acceleration }
    public enum RigidbodyInterpolation { Interpolate = 1 }

    public class Rigidbody : Component
    {
        [NonSerialized] public Vector3 velocity, angularVelocity;
        [NonSerialized] Vector3 pendingLinear, pendingAngular; // accelerations to apply over the next fixed step
        public bool isKinematic;
        public bool useGravity = true;
        public RigidbodyInterpolation interpolation;

        // Mass and inertia are 1: Impulse and VelocityChange change the velocity at once, Acceleration works over the next fixed step.
        public void AddForce(Vector3 force, ForceMode mode) => Add(ref velocity, ref pendingLinear, force, mode);
        public void AddTorque(Vector3 torque, ForceMode mode) => Add(ref angularVelocity, ref pendingAngular, torque, mode);
        void Add(ref Vector3 vel, ref Vector3 pending, Vector3 v, ForceMode mode)
        {
            if (isKinematic) return;
            if (mode == ForceMode.Acceleration) pending += v;
            else vel += v;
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

        static float Axis(Vector3 v, int a) => a == 0 ? v.x : a == 1 ? v.y : v.z;

        // A sphere of radius r swept from o along unit d against the world-space box around this collider: a hit within maxDistance.
        internal bool Cast(Vector3 o, float r, Vector3 d, float maxDistance, out RaycastHit hit)
        {
            var size = this is BoxCollider box ? box.size : Vector3.one;
            Vector3 min = Vector3.one * float.MaxValue, max = Vector3.one * float.MinValue;
            for (int i = 0; i < 8; i++)
            {
                var p = transform.TransformPoint(Vector3.Scale(size * 0.5f, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1)));
                min = Vector3.Min(min, p);
                max = Vector3.Max(max, p);
            }
            min -= Vector3.one * r;
            max += Vector3.one * r;
            hit = new RaycastHit { collider = this };
            float tEnter = float.MinValue, tExit = float.MaxValue;
            Vector3 normal = Vector3.zero;
            for (int a = 0; a < 3; a++)
            {
                float oa = Axis(o, a), da = Axis(d, a), lo = Axis(min, a), hi = Axis(max, a);
                if (Math.Abs(da) < 1e-8f) { if (oa < lo || oa > hi) return false; continue; }
                float t1 = (lo - oa) / da, t2 = (hi - oa) / da;
                if (Math.Min(t1, t2) > tEnter)
                {
                    tEnter = Math.Min(t1, t2);
                    normal = new Vector3(a == 0 ? 1 : 0, a == 1 ? 1 : 0, a == 2 ? 1 : 0) * -Math.Sign(da);
                }
                tExit = Math.Min(tExit, Math.Max(t1, t2));
            }
            if (tEnter > tExit || tExit < 0f || tEnter > maxDistance) return false;
            if (tEnter <= 0f) { hit.normal = -d; return true; } // overlapping at the start
            hit.normal = normal;
            hit.point = o + d * tEnter - normal * r;
            return true;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
    }

    // Stands in as a unit box scaled by its transform.
    public class MeshCollider : Collider { }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public Transform transform => collider != null ? collider.transform : null;
    }

    public class Collision
    {
        public Collision(GameObject gameObject) { this.gameObject = gameObject; }
        public GameObject gameObject { get; }
    }

    public static class Physics
    {
        public static Vector3 gravity { get; } = new Vector3(0f, -9.81f, 0f);

        internal static void Simulate(float dt)
        {
            foreach (var go in EngineLoop.objects.ToArray())
                if (go && go.activeInHierarchy)
                    foreach (var c in go.components.ToArray())
                        if (c is Rigidbody rb && rb) rb.Step(dt);
        }

        public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction, float maxDistance, int layerMask)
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

    public static class LayerMask
    {
        static readonly Dictionary<string, int> layers = new Dictionary<string, int>();

        // Layer names get numbers from 8 on (the first user layer), in the order they are first asked for.
        public static int NameToLayer(string layerName)
        {
            if (!layers.TryGetValue(layerName, out var n)) layers[layerName] = n = 8 + layers.Count;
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
