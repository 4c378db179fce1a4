// Stand-in for UnityEngine's Physics (plain, not Unity): rays against the box colliders of active scene objects.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            RaycastHit[] hits = RaycastAll(ray);
            hitInfo = hits.Length > 0 ? hits[0] : new RaycastHit();
            return hits.Length > 0;
        }

        // Every box the ray meets, nearest first. A box holding the origin counts as hit at distance 0 (so a camera inside still finds it).
        public static RaycastHit[] RaycastAll(Ray ray)
        {
            var hits = new List<RaycastHit>();
            foreach (BoxCollider box in Object.AllSceneComponents().OfType<BoxCollider>())
            {
                if (!box.enabled || !box.gameObject.activeInHierarchy)
                {
                    continue;
                }
                Vector3 min, max;
                box.WorldBounds(out min, out max);
                float t;
                if (Enters(ray, min, max, out t))
                {
                    hits.Add(new RaycastHit { collider = box, point = ray.GetPoint(t), distance = t });
                }
            }
            return hits.OrderBy(h => h.distance).ToArray();
        }

        // Slab test: the first t >= 0 at which the ray is inside the box.
        private static bool Enters(Ray ray, Vector3 min, Vector3 max, out float t)
        {
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
            float tMin = 0f, tMax = float.PositiveInfinity;
            for (int k = 0; k < 3; k++)
            {
                if (d[k] == 0f)
                {
                    if (o[k] < lo[k] || o[k] > hi[k])
                    {
                        t = 0f;
                        return false;
                    }
                    continue;
                }
                float t1 = (lo[k] - o[k]) / d[k], t2 = (hi[k] - o[k]) / d[k];
                tMin = Math.Max(tMin, Math.Min(t1, t2));
                tMax = Math.Min(tMax, Math.Max(t1, t2));
            }
            t = tMin;
            return tMin <= tMax;
        }
    }
}
