// Stand-in for UnityEngine.Camera (engine not available outside Unity): viewport, projection settings and culling mask, and the world/screen conversions of an orthographic or perspective camera over the Screen; nothing is drawn.
using System;
using System.Linq;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        [SerializeField]
        private Color m_BackGroundColor = new Color(0.19215687f, 0.3019608f, 0.4745098f, 0.019607844f);

        [SerializeField]
        private Rect m_NormalizedViewPortRect = new Rect(0f, 0f, 1f, 1f);

        /// <summary>
        /// Unity exposes orthographic and fieldOfView as properties, but here these fields have
        /// none and are read only by the projection math below.
        /// </summary>
        [SerializeField]
        private bool m_Orthographic;

        [SerializeField]
        private float m_OrthographicSize = 5f;

        [SerializeField]
        private float m_FieldOfView = 60f;

        [SerializeField]
        private int m_CullingMask = -1;

        public static Camera main
            => Engine.FindObjects(typeof(Camera)).Cast<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.CompareTag("MainCamera"));

        public static Camera[] allCameras => Engine.FindObjects(typeof(Camera)).Cast<Camera>().Where(c => c.enabled).ToArray();

        public int cullingMask
        {
            get => m_CullingMask;
            set => m_CullingMask = value;
        }

        public Color backgroundColor
        {
            get => m_BackGroundColor;
            set => m_BackGroundColor = value;
        }

        public Rect rect
        {
            get => m_NormalizedViewPortRect;
            set => m_NormalizedViewPortRect = value;
        }

        public float orthographicSize
        {
            get => m_OrthographicSize;
            set => m_OrthographicSize = value;
        }

        public TransparencySortMode transparencySortMode { get; set; }

        public int pixelWidth => PixelEdge(m_NormalizedViewPortRect.xMax, Screen.width) - PixelEdge(m_NormalizedViewPortRect.xMin, Screen.width);

        public int pixelHeight => PixelEdge(m_NormalizedViewPortRect.yMax, Screen.height) - PixelEdge(m_NormalizedViewPortRect.yMin, Screen.height);

        private static int PixelEdge(float viewport, int screen) => (int)Math.Round(Mathf.Clamp01(viewport) * screen);

        private float Aspect => pixelHeight == 0 ? 1f : pixelWidth / (float)pixelHeight;

        private float HalfHeightAt(float depth)
            => m_Orthographic ? m_OrthographicSize : depth * (float)Math.Tan(m_FieldOfView * 0.5f * Math.PI / 180.0);

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float halfHeight = HalfHeightAt(local.z);
            float halfWidth = halfHeight * Aspect;
            float x = halfWidth == 0f ? 0f : local.x / halfWidth;
            float y = halfHeight == 0f ? 0f : local.y / halfHeight;
            return new Vector3(
                PixelEdge(m_NormalizedViewPortRect.xMin, Screen.width) + (x * 0.5f + 0.5f) * pixelWidth,
                PixelEdge(m_NormalizedViewPortRect.yMin, Screen.height) + (y * 0.5f + 0.5f) * pixelHeight,
                local.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float x = pixelWidth == 0 ? 0f : (position.x - PixelEdge(m_NormalizedViewPortRect.xMin, Screen.width)) / pixelWidth * 2f - 1f;
            float y = pixelHeight == 0 ? 0f : (position.y - PixelEdge(m_NormalizedViewPortRect.yMin, Screen.height)) / pixelHeight * 2f - 1f;
            float halfHeight = HalfHeightAt(position.z);
            Vector3 local = new Vector3(x * halfHeight * Aspect, y * halfHeight, position.z);
            return transform.position + transform.rotation * local;
        }
    }
}
