// Stand-in for UnityEngine (engine cameras): Camera with its projections done as plain maths on
// its transform. Written from the project's callers; renders nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        static readonly List<Camera> cameras = new List<Camera>();
        [SerializeField] float? aspectSet;

        public Camera()
        {
            cameras.Add(this);
        }

        // The first live, enabled camera.
        public static Camera main
        {
            get
            {
                // Cameras are not checked for the MainCamera tag, unlike Unity, whose main is the
                // first enabled camera tagged MainCamera, so an untagged camera counts here.
                cameras.RemoveAll(c => c.destroyed);
                return cameras.Find(c => c.isActiveAndEnabled);
            }
        }

        [field: SerializeField] public float fieldOfView { get; set; } = 60f;

        [field: SerializeField] public bool orthographic { get; set; }

        [field: SerializeField] public float orthographicSize { get; set; } = 5f;

        [field: SerializeField] public float nearClipPlane { get; set; } = 0.3f;

        [field: SerializeField] public RenderTexture targetTexture { get; set; }

        public int pixelWidth => targetTexture != null ? targetTexture.width : Screen.width;

        public int pixelHeight => targetTexture != null ? targetTexture.height : Screen.height;

        public float aspect
        {
            get { return aspectSet ?? (float)pixelWidth / Math.Max(1, pixelHeight); }
            set { aspectSet = value; }
        }

        // Half the view height at the given depth.
        float HalfHeight(float depth)
        {
            return orthographic ? orthographicSize : depth * (float)Math.Tan(fieldOfView * Math.PI / 360.0);
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float h = HalfHeight(local.z);
            if (h == 0f)
            {
                return new Vector3(0.5f, 0.5f, local.z);
            }
            return new Vector3(local.x / (h * aspect) * 0.5f + 0.5f, local.y / h * 0.5f + 0.5f, local.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = WorldToViewportPoint(position);
            return new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float h = HalfHeight(position.z);
            float vx = position.x / Math.Max(1, pixelWidth) - 0.5f;
            float vy = position.y / Math.Max(1, pixelHeight) - 0.5f;
            var local = new Vector3(vx * 2f * h * aspect, vy * 2f * h, position.z);
            return transform.position + transform.rotation * local;
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 origin = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            Vector3 direction = orthographic ? transform.forward : (origin - transform.position).normalized;
            return new Ray(origin, direction);
        }
    }
}
