// Stand-in for the Unity engine's Camera and Screen; not the engine itself. A perspective
// projection from the camera's transform; nothing is rendered.
using System;

namespace UnityEngine
{
    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;

        // Stand-in extra: the project's TouchHandler reads `far`; it is the far clip plane.
        public float far { get { return farClipPlane; } }

        public float aspect { get { return (float)Screen.width / Screen.height; } }

        // The first enabled camera on an active object tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (Camera c in Object.FindObjectsOfType<Camera>())
                    if (c.enabled && c.gameObject.activeInHierarchy && c.CompareTag("MainCamera")) return c;
                return null;
            }
        }

        float TanHalf { get { return (float)Math.Tan(fieldOfView * 0.5f * Math.PI / 180.0); } }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 l = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float h = TanHalf * l.z;
            return new Vector3(0.5f + l.x / (h * aspect) * 0.5f, 0.5f + l.y / h * 0.5f, l.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = WorldToViewportPoint(position);
            return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
        }

        // z of the point is the distance in front of the camera.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return transform.position + transform.rotation * Local(position.x / Screen.width, position.y / Screen.height, position.z);
        }

        public Ray ViewportPointToRay(Vector3 position)
        {
            Vector3 near = Local(position.x, position.y, nearClipPlane);
            return new Ray(transform.position + transform.rotation * near, transform.rotation * near);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return ViewportPointToRay(new Vector3(position.x / Screen.width, position.y / Screen.height, 0f));
        }

        // Camera-space point at viewport (vx, vy) and depth z.
        Vector3 Local(float vx, float vy, float z)
        {
            float h = TanHalf * z;
            return new Vector3((vx * 2f - 1f) * h * aspect, (vy * 2f - 1f) * h, z);
        }
    }
}
