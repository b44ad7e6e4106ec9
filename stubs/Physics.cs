// A stand-in for Unity's engine: an orthographic camera, box colliders, raycasts and layers.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public const float PixelsPerUnit = 100f;

        /// <summary>
        /// Unity returns the first enabled camera tagged MainCamera; this stub returns any Camera
        /// it finds, tag or not.
        /// </summary>
        public static Camera main
        {
            get { return Object.FindObjectOfType(typeof(Camera)) as Camera; }
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) * PixelsPerUnit + Screen.width / 2, (p.y - c.y) * PixelsPerUnit + Screen.height / 2, p.z - c.z);
        }

        public Ray ScreenPointToRay(Vector3 s)
        {
            Vector3 c = transform.position;
            return new Ray(new Vector3(c.x + (s.x - Screen.width / 2) / PixelsPerUnit, c.y + (s.y - Screen.height / 2) / PixelsPerUnit, c.z), new Vector3(0, 0, 1));
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    /// <summary>A box at its object's position, as large as its localScale.</summary>
    public class Collider : Component { }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }

    public static class Physics
    {
        /// <summary>
        /// Unlike Unity, ray.direction is ignored: it hits the nearest active masked box whose x-y
        /// extent holds the origin, at most distance ahead in z.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float distance, int layerMask)
        {
            hit = new RaycastHit();
            float nearest = float.MaxValue;
            foreach (GameObject go in Engine.objects)
            {
                Collider c = go.GetComponent<Collider>();
                if (c == null || !go.active || (layerMask & (1 << go.layer)) == 0) continue;
                Bounds box = new Bounds(go.transform.position, go.transform.localScale);
                float z = box.center.z - ray.origin.z;
                if (ray.origin.x >= box.min.x && ray.origin.x <= box.max.x && ray.origin.y >= box.min.y
                    && ray.origin.y <= box.max.y && z >= 0 && z <= distance && z < nearest)
                {
                    nearest = z;
                    hit.collider = c;
                }
            }
            return hit.collider != null;
        }
    }

    public static class LayerMask
    {
        /// <summary>The layer names; the host sets its own beside Unity's built-in ones.</summary>
        public static readonly string[] Names = new string[32];

        static LayerMask()
        {
            Names[0] = "Default";
            Names[1] = "TransparentFX";
            Names[2] = "Ignore Raycast";
            Names[4] = "Water";
        }

        public static int NameToLayer(string layerName)
        {
            return System.Array.IndexOf(Names, layerName);
        }
    }
}
