// Stand-in for UnityEngine: Camera, keeps its settings, finds Camera.main, gives view rays and calls OnRenderImage.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum CameraClearFlags
    {
        Skybox = 1,
        Color = 2,
        SolidColor = 2,
        Depth = 3,
        Nothing = 4,
    }

    public class Camera : Behaviour
    {
        // The placeholder screen the view rays assume.
        private const float Aspect = 16f / 9f;
        private static readonly RenderTexture renderSource = new RenderTexture(), renderDestination = new RenderTexture();

        [SerializeField] private CameraClearFlags m_ClearFlags = CameraClearFlags.Skybox;
        [SerializeField] private int m_CullingMask = -1;
        [SerializeField] private float m_FieldOfView = 60f;

        [System.NonSerialized] private Shader replacement;

        /// <summary>The first enabled camera tagged "MainCamera" on an active object, or null.</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera c in Engine.Live<Camera>())
                {
                    if (c.isActiveAndEnabled && c.gameObject.CompareTag("MainCamera"))
                        return c;
                }
                return null;
            }
        }

        public CameraClearFlags clearFlags { get => m_ClearFlags; set => m_ClearFlags = value; }
        public int cullingMask { get => m_CullingMask; set => m_CullingMask = value; }

        /// <summary>Host side: the shader set by SetReplacementShader (null after Reset).</summary>
        public Shader replacementShader => replacement;

        public void SetReplacementShader(Shader shader, string replacementTag)
        {
            replacement = shader;
        }

        public void ResetReplacementShader()
        {
            replacement = null;
        }

        /// <summary>The ray from the camera through a viewport point (0..1 each way; 0.5, 0.5 is straight ahead).</summary>
        public Ray ViewportPointToRay(Vector3 position)
        {
            Transform t = transform;
            float tanHalf = Mathf.Tan(m_FieldOfView * 0.5f * Mathf.Deg2Rad);
            Vector3 dir = t.forward
                + t.right * ((position.x * 2f - 1f) * tanHalf * Aspect)
                + t.up * ((position.y * 2f - 1f) * tanHalf);
            return new Ray(t.position, dir.normalized);
        }

        private static void Render()
        {
            foreach (Camera c in new List<Camera>(Engine.Live<Camera>()))
            {
                if (c.isActiveAndEnabled) Engine.Send(c.gameObject, "OnRenderImage", renderSource, renderDestination);
            }
        }

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Register() => Engine.RenderStep += Render;
    }
}
