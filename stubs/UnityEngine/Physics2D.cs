// Stand-in for UnityEngine's Physics2D (plain, not Unity): gravity on bodies, enter messages for new overlaps, Raycast and OverlapCircleAll.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public static class Physics2D
{
    public static Vector2 gravity = new Vector2(0f, -9.81f);

    static HashSet<(int, int)> overlapping = new HashSet<(int, int)>();

    internal static void ResetState()
    {
        overlapping.Clear();
        gravity = new Vector2(0f, -9.81f);
    }

    internal static void Step(float dt)
    {
        foreach (Rigidbody2D body in Object.AllSceneComponents().OfType<Rigidbody2D>().ToArray())
        {
            // Kinematic bodies stay put here, while in Unity they still move by their velocity,
            // only without gravity or forces.
            if (!body.isKinematic && body.gameObject.activeInHierarchy)
            {
                body.velocity = body.velocity + gravity * (body.gravityScale * dt);
                body.transform.position = body.transform.position + (Vector3)(body.velocity * dt);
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
        // Only enter messages exist: no Stay or Exit messages are sent when pairs persist or
        // separate, unlike Unity.
        foreach (var (a, b) in entered)
        {
            if (a.isTrigger || b.isTrigger)
            {
                a.gameObject.SendMessage("OnTriggerEnter2D", b);
                b.gameObject.SendMessage("OnTriggerEnter2D", a);
            }
            else
            {
                // Solid contacts only send the message; bodies are not pushed apart or stopped as
                // Unity's solver would.
                a.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { collider = b });
                b.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { collider = a });
            }
        }
    }

    // Colliders that contain the origin are skipped.
    public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
    {
        // With Unity's default queriesStartInColliders setting, a collider that holds the origin
        // is reported as a hit instead of being skipped.
        RaycastHit2D best = default;
        float length = direction.magnitude;
        if (length == 0f)
        {
            return best;
        }
        Vector2 d = direction * (1f / length);
        float bestT = distance;
        foreach (Collider2D c in LiveColliders())
        {
            if (RayEnters(c, origin, d, out float t) && t <= bestT)
            {
                bestT = t;
                best = new RaycastHit2D { collider = c, centroid = origin + d * t };
            }
        }
        return best;
    }

    public static Collider2D[] OverlapCircleAll(Vector2 point, float radius)
    {
        return LiveColliders().Where(c => OverlapsCircle(c, point, radius)).ToArray();
    }

    static Collider2D[] LiveColliders()
    {
        return Object.AllSceneComponents().OfType<Collider2D>().Where(c => c.enabled && c.gameObject.activeInHierarchy).ToArray();
    }

    static Vector2 Turn(Vector2 v, float cos, float sin)
    {
        return new Vector2(v.x * cos - v.y * sin, v.x * sin + v.y * cos);
    }

    static bool OverlapsCircle(Collider2D c, Vector2 centre, float radius)
    {
        if (c is CircleCollider2D circle)
        {
            Vector2 delta = centre - c.WorldCenter;
            float r = circle.WorldRadius + radius;
            return Vector2.Dot(delta, delta) <= r * r;
        }
        // Shapes other than circles and boxes never overlap or get hit here, unlike in Unity.
        if (!(c is BoxCollider2D box))
        {
            return false;
        }
        Vector2 axis = box.WorldAxis;
        Vector2 local = Turn(centre - c.WorldCenter, axis.x, -axis.y);
        Vector2 h = box.WorldHalfSize;
        Vector2 gap = local - new Vector2(Math.Clamp(local.x, -h.x, h.x), Math.Clamp(local.y, -h.y, h.y));
        return Vector2.Dot(gap, gap) <= radius * radius;
    }

    static bool Overlap(Collider2D a, Collider2D b)
    {
        if (b is CircleCollider2D circleB)
        {
            return OverlapsCircle(a, b.WorldCenter, circleB.WorldRadius);
        }
        if (a is CircleCollider2D circleA)
        {
            return OverlapsCircle(b, a.WorldCenter, circleA.WorldRadius);
        }
        return a is BoxCollider2D boxA && b is BoxCollider2D boxB && BoxesOverlap(boxA, boxB);
    }

    static bool BoxesOverlap(BoxCollider2D a, BoxCollider2D b)
    {
        Vector2 ha = a.WorldHalfSize, hb = b.WorldHalfSize, delta = b.WorldCenter - a.WorldCenter;
        Vector2 ax = a.WorldAxis, ay = new Vector2(-ax.y, ax.x), bx = b.WorldAxis, by = new Vector2(-bx.y, bx.x);
        foreach (Vector2 n in new[] { ax, ay, bx, by })
        {
            float ra = ha.x * Math.Abs(Vector2.Dot(ax, n)) + ha.y * Math.Abs(Vector2.Dot(ay, n));
            float rb = hb.x * Math.Abs(Vector2.Dot(bx, n)) + hb.y * Math.Abs(Vector2.Dot(by, n));
            if (Math.Abs(Vector2.Dot(delta, n)) > ra + rb)
            {
                return false;
            }
        }
        return true;
    }

    static bool RayEnters(Collider2D c, Vector2 o, Vector2 d, out float t)
    {
        t = 0f;
        if (c is CircleCollider2D circle)
        {
            float r = circle.WorldRadius;
            Vector2 m = o - c.WorldCenter;
            float b = Vector2.Dot(m, d), cc = Vector2.Dot(m, m) - r * r, disc = b * b - cc;
            t = -b - (float)Math.Sqrt(disc);
            return cc > 0f && b <= 0f && disc >= 0f;
        }
        if (!(c is BoxCollider2D box))
        {
            return false;
        }
        Vector2 axis = box.WorldAxis;
        Vector2 lo = Turn(o - c.WorldCenter, axis.x, -axis.y), ld = Turn(d, axis.x, -axis.y), h = box.WorldHalfSize;
        float tMin = float.NegativeInfinity, tMax = float.PositiveInfinity;
        foreach (var (origin, dir, half) in new[] { (lo.x, ld.x, h.x), (lo.y, ld.y, h.y) })
        {
            if (dir == 0f)
            {
                if (Math.Abs(origin) > half)
                {
                    return false;
                }
                continue;
            }
            float t1 = (-half - origin) / dir, t2 = (half - origin) / dir;
            tMin = Math.Max(tMin, Math.Min(t1, t2));
            tMax = Math.Min(tMax, Math.Max(t1, t2));
        }
        t = tMin;
        return tMin >= 0f && tMin <= tMax;
    }
}
