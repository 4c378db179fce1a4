// Stand-in for UnityEngine's Physics2D (plain, not Unity): gravity on bodies, enter messages for new overlaps, Raycast and OverlapCircleAll.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0f, -9.81f);

        // Pairs (by instance id, smaller first) that overlapped at the end of the last step.
        private static HashSet<(int, int)> overlapping = new HashSet<(int, int)>();

        internal static void ResetState()
        {
            overlapping.Clear();
            gravity = new Vector2(0f, -9.81f);
        }

        // Moves non-kinematic bodies, then sends OnTriggerEnter2D / OnCollisionEnter2D for pairs that started overlapping.
        internal static void Step(float dt)
        {
            foreach (Rigidbody2D body in Object.AllSceneComponents().OfType<Rigidbody2D>().ToArray())
            {
                if (body.isKinematic || !body.gameObject.activeInHierarchy)
                {
                    continue;
                }
                body.velocity = body.velocity + gravity * (body.gravityScale * dt);
                body.transform.position = body.transform.position + (Vector3)(body.velocity * dt);
                if (body.angularVelocity != 0f)
                {
                    body.rotation = body.rotation + body.angularVelocity * dt;
                }
            }

            Collider2D[] colliders = LiveColliders();
            Rigidbody2D[] bodies = colliders.Select(c => c.attachedRigidbody).ToArray();
            var now = new HashSet<(int, int)>();
            var entered = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    // A pair needs a body, and one body's own colliders never meet.
                    if (ReferenceEquals(bodies[i], bodies[j]) || !Overlap(a, b))
                    {
                        continue;
                    }
                    int ia = a.GetInstanceID(), ib = b.GetInstanceID();
                    var key = ia < ib ? (ia, ib) : (ib, ia);
                    now.Add(key);
                    if (!overlapping.Contains(key))
                    {
                        entered.Add((a, b));
                    }
                }
            }
            overlapping = now;

            foreach (var (a, b) in entered)
            {
                if (a.isTrigger || b.isTrigger)
                {
                    a.gameObject.SendMessage("OnTriggerEnter2D", b);
                    b.gameObject.SendMessage("OnTriggerEnter2D", a);
                }
                else
                {
                    a.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { collider = b });
                    b.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { collider = a });
                }
            }
        }

        // The nearest collider the ray enters within distance; colliders that contain the origin are skipped.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity)
        {
            RaycastHit2D best = new RaycastHit2D();
            float length = (float)Math.Sqrt(Dot(direction, direction));
            if (length == 0f)
            {
                return best;
            }
            Vector2 d = direction * (1f / length);
            float bestT = distance;
            foreach (Collider2D c in LiveColliders())
            {
                float t;
                Vector2 normal;
                if (RayEnters(c, origin, d, out t, out normal) && t <= bestT)
                {
                    bestT = t;
                    Vector2 point = origin + d * t;
                    best = new RaycastHit2D
                    {
                        collider = c, point = point, centroid = point, normal = normal, distance = t,
                        fraction = float.IsInfinity(distance) || distance <= 0f ? 0f : t / distance,
                    };
                }
            }
            return best;
        }

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius)
        {
            return LiveColliders().Where(c => OverlapsCircle(c, point, radius)).ToArray();
        }

        private static Collider2D[] LiveColliders()
        {
            return Object.AllSceneComponents().OfType<Collider2D>().Where(c => c.enabled && c.gameObject.activeInHierarchy).ToArray();
        }

        private static float Dot(Vector2 a, Vector2 b)
        {
            return a.x * b.x + a.y * b.y;
        }

        // Turns v by the angle whose cosine and sine are given.
        private static Vector2 Turn(Vector2 v, float cos, float sin)
        {
            return new Vector2(v.x * cos - v.y * sin, v.x * sin + v.y * cos);
        }

        private static bool OverlapsCircle(Collider2D c, Vector2 centre, float radius)
        {
            CircleCollider2D circle = c as CircleCollider2D;
            if (circle != null)
            {
                Vector2 delta = centre - c.WorldCenter;
                float r = circle.WorldRadius + radius;
                return Dot(delta, delta) <= r * r;
            }
            BoxCollider2D box = c as BoxCollider2D;
            if (box == null)
            {
                return false;
            }
            float angle = box.WorldAngle;
            Vector2 local = Turn(centre - c.WorldCenter, (float)Math.Cos(angle), -(float)Math.Sin(angle));
            Vector2 h = box.WorldHalfSize;
            Vector2 nearest = new Vector2(Math.Clamp(local.x, -h.x, h.x), Math.Clamp(local.y, -h.y, h.y));
            Vector2 gap = local - nearest;
            return Dot(gap, gap) <= radius * radius;
        }

        private static bool Overlap(Collider2D a, Collider2D b)
        {
            CircleCollider2D circle = b as CircleCollider2D;
            if (circle != null)
            {
                return OverlapsCircle(a, b.WorldCenter, circle.WorldRadius);
            }
            circle = a as CircleCollider2D;
            if (circle != null)
            {
                return OverlapsCircle(b, a.WorldCenter, circle.WorldRadius);
            }
            BoxCollider2D ba = a as BoxCollider2D, bb = b as BoxCollider2D;
            return ba != null && bb != null && BoxesOverlap(ba, bb);
        }

        // Separating axis test on the two boxes' four edge directions.
        private static bool BoxesOverlap(BoxCollider2D a, BoxCollider2D b)
        {
            Vector2 ha = a.WorldHalfSize, hb = b.WorldHalfSize, delta = b.WorldCenter - a.WorldCenter;
            float aa = a.WorldAngle, ab = b.WorldAngle;
            Vector2 ax = new Vector2((float)Math.Cos(aa), (float)Math.Sin(aa)), ay = new Vector2(-ax.y, ax.x);
            Vector2 bx = new Vector2((float)Math.Cos(ab), (float)Math.Sin(ab)), by = new Vector2(-bx.y, bx.x);
            foreach (Vector2 n in new[] { ax, ay, bx, by })
            {
                float ra = ha.x * Math.Abs(Dot(ax, n)) + ha.y * Math.Abs(Dot(ay, n));
                float rb = hb.x * Math.Abs(Dot(bx, n)) + hb.y * Math.Abs(Dot(by, n));
                if (Math.Abs(Dot(delta, n)) > ra + rb)
                {
                    return false;
                }
            }
            return true;
        }

        // Where a ray (unit direction d) from outside the collider enters it.
        private static bool RayEnters(Collider2D c, Vector2 o, Vector2 d, out float t, out Vector2 normal)
        {
            t = 0f;
            normal = new Vector2(0f, 0f);
            CircleCollider2D circle = c as CircleCollider2D;
            if (circle != null)
            {
                float r = circle.WorldRadius;
                Vector2 m = o - c.WorldCenter;
                float b = Dot(m, d), cc = Dot(m, m) - r * r, disc = b * b - cc;
                if (cc <= 0f || b > 0f || disc < 0f)
                {
                    return false;
                }
                t = -b - (float)Math.Sqrt(disc);
                normal = r > 0f ? (m + d * t) * (1f / r) : normal;
                return true;
            }
            BoxCollider2D box = c as BoxCollider2D;
            if (box == null)
            {
                return false;
            }
            float angle = box.WorldAngle, cos = (float)Math.Cos(angle), sin = (float)Math.Sin(angle);
            Vector2 lo = Turn(o - c.WorldCenter, cos, -sin), ld = Turn(d, cos, -sin), h = box.WorldHalfSize;
            float[] origin = { lo.x, lo.y }, dir = { ld.x, ld.y }, half = { h.x, h.y };
            float tMin = float.NegativeInfinity, tMax = float.PositiveInfinity;
            int axis = -1;
            float sign = 0f;
            for (int k = 0; k < 2; k++)
            {
                if (dir[k] == 0f)
                {
                    if (Math.Abs(origin[k]) > half[k])
                    {
                        return false;
                    }
                    continue;
                }
                float t1 = (-half[k] - origin[k]) / dir[k], t2 = (half[k] - origin[k]) / dir[k];
                if (Math.Min(t1, t2) > tMin)
                {
                    tMin = Math.Min(t1, t2);
                    axis = k;
                    sign = dir[k] > 0f ? -1f : 1f;
                }
                tMax = Math.Min(tMax, Math.Max(t1, t2));
            }
            if (axis < 0 || tMin < 0f || tMin > tMax)
            {
                return false;
            }
            t = tMin;
            normal = Turn(axis == 0 ? new Vector2(sign, 0f) : new Vector2(0f, sign), cos, sin);
            return true;
        }
    }
}
