// Stand-in for UnityEngine's Physics (plain, not Unity): rays against the box colliders of active scene objects.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public static class Physics
{
    public static bool Raycast(Ray ray, out RaycastHit hitInfo)
    {
        RaycastHit[] hits = RaycastAll(ray);
        hitInfo = hits.FirstOrDefault();
        return hits.Length > 0;
    }

    // Nearest first; a box holding the origin is hit at distance 0.
    public static RaycastHit[] RaycastAll(Ray ray)
    {
        var hits = new List<RaycastHit>();
        // Only BoxColliders are tested. Unity's raycasts reach every collider shape and skip any
        // collider that contains the ray's origin.
        foreach (BoxCollider box in Object.AllSceneComponents().OfType<BoxCollider>())
        {
            if (box.enabled && box.gameObject.activeInHierarchy && Enters(ray, box, out float t))
            {
                hits.Add(new RaycastHit { collider = box, distance = t });
            }
        }
        return hits.OrderBy(h => h.distance).ToArray();
    }

    static bool Enters(Ray ray, BoxCollider box, out float t)
    {
        Vector3 s = box.transform.lossyScale, c = box.transform.TransformPoint(box.center);
        float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
        float[] centre = { c.x, c.y, c.z }, half = { Math.Abs(box.size.x * s.x) / 2f, Math.Abs(box.size.y * s.y) / 2f, Math.Abs(box.size.z * s.z) / 2f };
        float tMin = 0f, tMax = float.PositiveInfinity;
        t = 0f;
        for (int k = 0; k < 3; k++)
        {
            float lo = centre[k] - half[k], hi = centre[k] + half[k];
            if (d[k] == 0f)
            {
                if (o[k] < lo || o[k] > hi)
                {
                    return false;
                }
                continue;
            }
            float t1 = (lo - o[k]) / d[k], t2 = (hi - o[k]) / d[k];
            tMin = Math.Max(tMin, Math.Min(t1, t2));
            tMax = Math.Min(tMax, Math.Max(t1, t2));
        }
        t = tMin;
        return tMin <= tMax;
    }
}
