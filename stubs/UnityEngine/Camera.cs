// Stand-in for Unity's UnityEngine.Camera (not the real engine): a perspective camera looking along its forward axis, sized by Screen.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;

        public static Camera main
        {
            get
            {
                foreach (Camera c in Object.FindObjectsOfType<Camera>())
                {
                    if (c != null && c.enabled && c.gameObject.activeInHierarchy && c.gameObject.CompareTag("MainCamera")) return c;
                }
                return null;
            }
        }

        public float aspect => Screen.height == 0 ? 1f : (float)Screen.width / Screen.height;
        private float TanHalfFov => MathF.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);

        // Camera-space point at depth 1 for a screen position (pixels, origin bottom left).
        private Vector3 ScreenToViewDir(Vector3 p)
        {
            float nx = Screen.width == 0 ? 0f : p.x / Screen.width * 2f - 1f;
            float ny = Screen.height == 0 ? 0f : p.y / Screen.height * 2f - 1f;
            return new Vector3(nx * TanHalfFov * aspect, ny * TanHalfFov, 1f);
        }

        public Ray ScreenPointToRay(Vector3 pos)
        {
            Vector3 d = ScreenToViewDir(pos);
            Quaternion rot = transform.rotation;
            return new Ray(transform.position + rot * (d * nearClipPlane), rot * d);
        }

        // pos.z is the distance in front of the camera along its forward axis.
        public Vector3 ScreenToWorldPoint(Vector3 pos) =>
            transform.position + transform.rotation * (ScreenToViewDir(pos) * pos.z);

        // The result's z is the depth in front of the camera.
        public Vector3 WorldToScreenPoint(Vector3 pos)
        {
            Vector3 v = Quaternion.Inverse(transform.rotation) * (pos - transform.position);
            float z = MathF.Abs(v.z) < 1e-6f ? 1e-6f : v.z;
            float nx = v.x / (z * TanHalfFov * aspect), ny = v.y / (z * TanHalfFov);
            return new Vector3((nx + 1f) * 0.5f * Screen.width, (ny + 1f) * 0.5f * Screen.height, v.z);
        }
    }
}
