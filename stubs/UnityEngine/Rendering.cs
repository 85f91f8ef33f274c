// Stand-in for the Unity engine's renderers, particles, cameras and audio: plain objects that
// keep what is set on them. Nothing is drawn or heard.
using System;

namespace UnityEngine
{
	public class Renderer : Component
	{
		[SerializeField] bool m_Enabled = true;
		[SerializeField] Material[] m_Materials;

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }

		public Material[] sharedMaterials
		{
			get { if (m_Materials == null) m_Materials = new[] { new Material(Shader.Find("Diffuse")) }; return m_Materials; }
			set { m_Materials = value; }
		}

		/// <summary>
		/// Here only the array is copied, so changing a Material taken from materials, or from
		/// material below, changes the shared Material itself. Unity's materials and material
		/// getters give this renderer its own copies of the materials.
		/// </summary>
		public Material[] materials { get { return (Material[])sharedMaterials.Clone(); } set { m_Materials = value; } }

		public Material sharedMaterial
		{
			get { return sharedMaterials.Length > 0 ? sharedMaterials[0] : null; }
			set { if (sharedMaterials.Length == 0) m_Materials = new Material[1]; m_Materials[0] = value; }
		}

		public Material material { get { return sharedMaterial; } set { sharedMaterial = value; } }

		/// <summary>
		/// This is a fixed unit box at the object's position, whatever the mesh, scale or rotation.
		/// Unity's bounds cover the geometry actually rendered.
		/// </summary>
		public Bounds bounds { get { return new Bounds(transform.position, Vector3.one); } }
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer { }

	public class ParticleSystem : Component
	{
		[SerializeField] bool m_PlayOnAwake = true;
		[SerializeField] float m_Duration = 1f;
		bool playing;

		public bool playOnAwake { get { return m_PlayOnAwake; } set { m_PlayOnAwake = value; } }
		public float duration { get { return m_Duration; } }
		public bool loop { get; set; }
		public bool isPlaying { get { return playing; } }
		public float startSize { get; set; }
		public float time { get; set; }

		internal override void EngineAwake() { playing = m_PlayOnAwake; }

		public void Play() { playing = true; }
		public void Play(bool withChildren) { playing = true; }
		public void Stop() { playing = false; }
		public void Stop(bool withChildren) { playing = false; }
		public void Pause() { playing = false; }
		public void Clear() { }
		public void Clear(bool withChildren) { }
		public void Emit(int count) { }
		public bool IsAlive() { return playing; }
		public bool IsAlive(bool withChildren) { return playing; }
	}

	/// <summary>A perspective camera of 60 degrees on the 640 x 960 screen, for the game's point conversions.</summary>
	public class Camera : Behaviour
	{
		[SerializeField] float m_FieldOfView = 60f;
		[SerializeField] bool m_Orthographic;
		[SerializeField] float m_OrthographicSize = 1f;
		[SerializeField] int m_CullingMask = -1;
		[SerializeField] float m_Depth;

		public bool orthographic { get { return m_Orthographic; } set { m_Orthographic = value; } }
		public int cullingMask { get { return m_CullingMask; } set { m_CullingMask = value; } }
		public float depth { get { return m_Depth; } set { m_Depth = value; } }
		public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
		public float aspect { get { return (float)Screen.width / Screen.height; } }

		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		public static Camera[] allCameras
		{
			get { return Array.ConvertAll(Object.FindObjectsOfType(typeof(Camera)), o => (Camera)o); }
		}

		float HalfHeight(float z)
		{
			return m_Orthographic ? m_OrthographicSize : z * Mathf.Tan(m_FieldOfView * 0.5f * Mathf.Deg2Rad);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float h = HalfHeight(local.z);
			if (Mathf.Abs(h) < 1e-6f) h = 1e-6f;
			return new Vector3(Screen.width * 0.5f * (1f + local.x / (h * aspect)), Screen.height * 0.5f * (1f + local.y / h), local.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float h = HalfHeight(position.z);
			var local = new Vector3((position.x / (Screen.width * 0.5f) - 1f) * h * aspect, (position.y / (Screen.height * 0.5f) - 1f) * h, position.z);
			return transform.position + transform.rotation * local;
		}
	}

	public enum AudioRolloffMode { Logarithmic, Linear, Custom }

	public class AudioSource : Behaviour
	{
		[SerializeField] AudioClip m_Clip;
		[SerializeField] float m_Volume = 1f;
		[SerializeField] bool m_Loop;
		[SerializeField] bool m_PlayOnAwake = true;
		float startedAt = -1f;

		public AudioClip clip { get { return m_Clip; } set { m_Clip = value; } }
		public float volume { get { return m_Volume; } set { m_Volume = Mathf.Clamp01(value); } }
		public bool loop { get { return m_Loop; } set { m_Loop = value; } }
		public bool playOnAwake { get { return m_PlayOnAwake; } set { m_PlayOnAwake = value; } }
		public float panLevel { get; set; }
		public float maxDistance { get; set; }
		public float time { get; set; }
		public AudioRolloffMode rolloffMode { get; set; }

		/// <summary>Playing until the clip's length has passed, or for ever when it loops.</summary>
		public bool isPlaying
		{
			get
			{
				if (startedAt < 0f || m_Clip == null) return false;
				return m_Loop || Time.realtimeSinceStartup - startedAt < m_Clip.length;
			}
		}

		internal override void EngineAwake() { if (m_PlayOnAwake && m_Clip != null) Play(); }

		public void Play() { startedAt = Time.realtimeSinceStartup; }
		public void Play(ulong delay) { Play(); }
		public void Stop() { startedAt = -1f; }
		/// <summary>
		/// Pause forgets the playing position here, just as Stop does, so a later Play starts the
		/// clip's length over. Unity resumes a paused source from where it paused.
		/// </summary>
		public void Pause() { startedAt = -1f; }
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
	}
}
