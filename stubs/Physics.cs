// Stand-in for the Unity engine: raycasts against boxes around the colliders' transforms.
using System;

namespace UnityEngine
{
    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float nearest = maxDistance;
            // Only BoxColliders count, as unrotated boxes, and a box around the ray's origin is
            // hit at distance 0; Unity tests every collider, orients boxes and skips colliders the
            // ray starts inside.
            foreach (var box in Object.FindObjectsOfType<BoxCollider>())
            {
                Vector3 c = box.transform.position + box.center, h = box.size / 2f;
                float near = 0f, far = nearest;
                if (Slab(ray.origin.x, ray.direction.x, c.x - h.x, c.x + h.x, ref near, ref far)
                    && Slab(ray.origin.y, ray.direction.y, c.y - h.y, c.y + h.y, ref near, ref far)
                    && Slab(ray.origin.z, ray.direction.z, c.z - h.z, c.z + h.z, ref near, ref far)
                    && near < nearest)
                {
                    nearest = near;
                    hitInfo.collider = box;
                }
            }
            return hitInfo.collider != null;
        }

        static bool Slab(float origin, float direction, float min, float max, ref float near, ref float far)
        {
            if (Math.Abs(direction) < 1e-6f) return origin >= min && origin <= max;
            float a = (min - origin) / direction, b = (max - origin) / direction;
            near = Math.Max(near, Math.Min(a, b));
            far = Math.Min(far, Math.Max(a, b));
            return near <= far;
        }
    }
}
