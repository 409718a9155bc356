// Stand-in for the Unity engine (UnityEngine): input set by the host for a frame, the screen,
// an orthographic camera and the raycast against box colliders.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        // Set by the host, for one frame.
        public static Vector3 mousePosition { get; set; }
        public static bool mouseDown { get; set; }
        public static int touchCount { get; set; }

        public static bool GetMouseButtonDown(int button)
        {
            // Only button 0 is reported, and buttons 1 and 2 always give false here, where Unity
            // reports them too.
            return button == 0 && mouseDown;
        }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1280;
        public static int height { get; private set; } = 720;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            // The fullscreen flag is ignored here, where Unity switches the window mode with it.
            Screen.width = width;
            Screen.height = height;
        }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public class Collider : Component
    {
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    // Orthographic: a fixed number of pixels per unit around the camera's position.
    public class Camera : Behaviour
    {
        public const float PixelsPerUnit = 80;

        public static Camera main
        {
            get
            {
                // Any object tagged MainCamera counts, even an inactive one, and its Camera need
                // not be enabled, where Unity takes the first enabled camera so tagged.
                GameObject g = GameObject.FindGameObjectWithTag("MainCamera");
                return g == null ? null : g.GetComponent<Camera>();
            }
        }

        public float aspect { get { return (float)Screen.width / Screen.height; } }

        public Ray ScreenPointToRay(Vector3 pos)
        {
            Vector3 p = transform.position;
            Ray ray = new Ray();
            ray.origin = new Vector3(p.x + (pos.x - Screen.width / 2f) / PixelsPerUnit, p.y + (pos.y - Screen.height / 2f) / PixelsPerUnit, p.z);
            ray.direction = new Vector3(0, 0, 1);
            return ray;
        }

        public Vector3 WorldToScreenPoint(Vector3 pos)
        {
            Vector3 p = transform.position;
            return new Vector3((pos.x - p.x) * PixelsPerUnit + Screen.width / 2f, (pos.y - p.y) * PixelsPerUnit + Screen.height / 2f, pos.z - p.z);
        }
    }

    public static class Physics
    {
        // The nearest active box collider whose box holds the ray's x and y.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float nearest = float.MaxValue;
            foreach (GameObject g in EngineLoop.objects)
            {
                BoxCollider box = g.GetComponent<BoxCollider>();
                if (box == null || !g.activeInHierarchy)
                {
                    continue;
                }
                Vector3 c = g.transform.position + box.center;
                float distance = c.z - ray.origin.z;
                if (System.Math.Abs(ray.origin.x - c.x) <= box.size.x / 2 && System.Math.Abs(ray.origin.y - c.y) <= box.size.y / 2
                    && distance >= 0 && distance <= maxDistance && distance < nearest)
                {
                    nearest = distance;
                    hitInfo.collider = box;
                }
            }
            return hitInfo.collider != null;
        }
    }
}
