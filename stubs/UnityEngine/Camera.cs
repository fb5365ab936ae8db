// Stand-in for UnityEngine.Camera: the settings kept, Camera.main found by the "MainCamera" tag, ScreenPointToRay by plain perspective math; nothing drawn.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float farClipPlane = 1000f;
        public float orthographicSize = 5f;
        public float[] layerCullDistances = new float[32];
        public bool layerCullSpherical;
        /// <summary>Kept as set; it starts as the identity, no projection is worked out.</summary>
        public Matrix4x4 projectionMatrix = Matrix4x4.identity;

        /// <summary>The first enabled camera on an active object tagged "MainCamera", or null.</summary>
        public static Camera main
        {
            get
            {
                return EngineLoop.Live()
                    .Where(go => go.tag == "MainCamera" && go.activeInHierarchy)
                    .Select(go => go.FindComponent(typeof(Camera)) as Camera)
                    .FirstOrDefault(c => c != null && c.enabled);
            }
        }

        /// <summary>The ray from the camera through a screen point (pixels, origin bottom left), for a perspective camera filling the screen.</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            float tan = (float)Math.Tan(fieldOfView * 0.5f * Math.PI / 180.0);
            float aspect = (float)Screen.width / Screen.height;
            var local = new Vector3((2f * position.x / Screen.width - 1f) * tan * aspect, (2f * position.y / Screen.height - 1f) * tan, 1f);
            return new Ray(transform.position, transform.rotation * local.normalized);
        }
    }
}
