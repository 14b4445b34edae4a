// Stand-in for the Unity engine (a host that is not rebuilt): Camera with its settings and real projection maths (nothing is drawn);
// after LateUpdate each enabled camera hands the frame to the image effects on its object (OnRenderImage).
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }
    public enum RenderingPath { UsePlayerSettings = -1, VertexLit = 0, Forward = 1, DeferredLighting = 2, DeferredShading = 3 }

    public class Camera : Behaviour
    {
        public enum StereoscopicEye { Left, Right }
        public enum MonoOrStereoscopicEye { Left, Right, Mono }

        bool m_Ortho;
        Matrix4x4? m_Projection, m_WorldToCamera;
        float m_Aspect = -1f;

        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public bool orthographic { get { return m_Ortho; } set { m_Ortho = value; } }
        public float orthographicSize { get; set; } = 5f;
        public int cullingMask { get; set; } = -1;
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);
        public float depth { get; set; }
        public RenderTexture targetTexture { get; set; }
        public int targetDisplay { get; set; }
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
        public RenderingPath renderingPath { get; set; } = RenderingPath.UsePlayerSettings;
        public bool allowHDR { get; set; } = true;
        public bool allowMSAA { get; set; } = true;
        public bool useOcclusionCulling { get; set; } = true;

        public static Camera main
        {
            get
            {
                foreach (Object o in EngineHost.AllObjectsOfType(typeof(Camera), false))
                    if (((Camera)o).enabled && ((Camera)o).CompareTag("MainCamera")) return (Camera)o;
                return null;
            }
        }
        public static Camera[] allCameras
        {
            get
            {
                var list = new List<Camera>();
                foreach (Object o in EngineHost.AllObjectsOfType(typeof(Camera), false)) if (((Camera)o).enabled) list.Add((Camera)o);
                return list.ToArray();
            }
        }

        public Rect pixelRect
        {
            get
            {
                float w = targetTexture != null ? targetTexture.width : Screen.width, h = targetTexture != null ? targetTexture.height : Screen.height;
                Rect r = rect;
                return new Rect(r.x * w, r.y * h, r.width * w, r.height * h);
            }
            set
            {
                float w = targetTexture != null ? targetTexture.width : Screen.width, h = targetTexture != null ? targetTexture.height : Screen.height;
                rect = new Rect(value.x / w, value.y / h, value.width / w, value.height / h);
            }
        }
        public int pixelWidth { get { return (int)pixelRect.width; } }
        public int pixelHeight { get { return (int)pixelRect.height; } }
        public float aspect
        {
            get { return m_Aspect > 0f ? m_Aspect : (pixelHeight > 0 ? (float)pixelWidth / pixelHeight : 1f); }
            set { m_Aspect = value; }
        }

        public Matrix4x4 projectionMatrix
        {
            get
            {
                if (m_Projection.HasValue) return m_Projection.Value;
                if (!m_Ortho) return Matrix4x4.Perspective(fieldOfView, aspect, nearClipPlane, farClipPlane);
                float h = orthographicSize, w = h * aspect;
                return Matrix4x4.Ortho(-w, w, -h, h, nearClipPlane, farClipPlane);
            }
            set { m_Projection = value; }
        }
        /// <summary>World to view space: the transform without scale, looking down -z (OpenGL convention, as Unity).</summary>
        public Matrix4x4 worldToCameraMatrix
        {
            get
            {
                if (m_WorldToCamera.HasValue) return m_WorldToCamera.Value;
                Transform t = transform;
                return Matrix4x4.Scale(new Vector3(1f, 1f, -1f)) * Matrix4x4.TRS(t.position, t.rotation, Vector3.one).inverse;
            }
            set { m_WorldToCamera = value; }
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 view = worldToCameraMatrix.MultiplyPoint3x4(position);
            Vector4 clip = projectionMatrix * new Vector4(view.x, view.y, view.z, 1f);
            float w = clip.w == 0f ? 1f : clip.w;
            Rect pr = pixelRect;
            return new Vector3(pr.x + (clip.x / w + 1f) * 0.5f * pr.width, pr.y + (clip.y / w + 1f) * 0.5f * pr.height, -view.z);
        }
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 s = WorldToScreenPoint(position);
            Rect pr = pixelRect;
            return new Vector3((s.x - pr.x) / pr.width, (s.y - pr.y) / pr.height, s.z);
        }
        /// <summary>The world point at depth p.z in front of the camera under the screen point.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Rect pr = pixelRect;
            Matrix4x4 proj = projectionMatrix;
            Vector4 cz = proj * new Vector4(0f, 0f, -p.z, 1f);
            float ndcZ = cz.w == 0f ? 0f : cz.z / cz.w;
            var ndc = new Vector4((p.x - pr.x) / pr.width * 2f - 1f, (p.y - pr.y) / pr.height * 2f - 1f, ndcZ, 1f);
            Vector4 world = (proj * worldToCameraMatrix).inverse * ndc;
            return world.w == 0f ? (Vector3)world : new Vector3(world.x / world.w, world.y / world.w, world.z / world.w);
        }
        public Ray ScreenPointToRay(Vector3 p)
        {
            Vector3 a = ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane));
            Vector3 b = ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane + 1f));
            return new Ray(a, b - a);
        }

        static RenderTexture s_Frame;
        static readonly Dictionary<System.Type, MethodInfo> s_RenderImage = new Dictionary<System.Type, MethodInfo>();
        static Camera() { EngineHost.beforeRender += RenderImageEffects; }
        /// <summary>Calls OnRenderImage(source, destination) on the enabled behaviours of each enabled camera's object, in component order.</summary>
        static void RenderImageEffects()
        {
            foreach (Camera cam in allCameras)
            {
                if (s_Frame == null) s_Frame = new RenderTexture(Screen.width, Screen.height, 24);
                foreach (Component c in cam.gameObject.m_Components.ToArray())
                {
                    if (!(c is Behaviour b) || !b || !b.isActiveAndEnabled) continue;
                    MethodInfo m = RenderImageMethod(c.GetType());
                    if (m == null) continue;
                    // Every effect gets the same shared source texture, made once at the screen
                    // size on the first call, and the camera's targetTexture as its destination;
                    // Unity instead chains the effects on one camera, each one's output becoming
                    // the next one's source, with the last writing to the target.
                    try { m.Invoke(c, new object[] { s_Frame, cam.targetTexture }); }
                    catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
                }
            }
        }
        /// <summary>The type's OnRenderImage(RenderTexture, RenderTexture), or null; looked up once a type.</summary>
        static MethodInfo RenderImageMethod(System.Type type)
        {
            if (!s_RenderImage.TryGetValue(type, out MethodInfo m))
                s_RenderImage[type] = m = type.GetMethod("OnRenderImage", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
                    new[] { typeof(RenderTexture), typeof(RenderTexture) }, null);
            return m;
        }
        /// <summary>
        /// Does nothing here; in Unity it makes the camera render its objects with the given
        /// shader, chosen by replacementTag, until ResetReplacementShader is called.
        /// </summary>
        public void SetReplacementShader(Shader shader, string replacementTag) { }
    }
}
