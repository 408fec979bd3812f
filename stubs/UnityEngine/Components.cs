// Stand-in for UnityEngine's components and assets that the scripts call: renderers and materials,
// textures and movies, sound, animation, lights, cameras, colliders and Physics. Not a renderer or a
// physics engine: boxes from position and scale, timings from Time.time, sounds to the host's log.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : Object
	{
		/// <summary>
		/// Any name gives a new shader here; Unity returns null for a shader it cannot find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		// The host names its placeholder.
		public Texture2D(string name) { this.name = name; }
	}

	public class MovieTexture : Texture
	{
		public float duration { get; private set; }
		public bool loop;
		float start = -1;

		public MovieTexture(string name, float duration) { this.name = name; this.duration = duration; }

		public bool isPlaying { get { return start >= 0 && (loop || Time.time - start < duration); } }
		public void Play() { if (!isPlaying) start = Time.time; }
		public void Stop() { start = -1; }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		public Shader shader;

		public Material(string name) { this.name = name; }
		/// <summary>
		/// The offset is not copied here; Unity's copy takes every property of the source.
		/// </summary>
		public Material(Material source) { name = source.name; color = source.color; mainTexture = source.mainTexture; shader = source.shader; }

		public void SetTextureOffset(string propertyName, Vector2 offset)
		{
			// Other property names are ignored here; Unity sets the offset of any texture
			// property.
			if (propertyName == "_MainTex") mainTextureOffset = offset;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
		Material instance;

		// The first read makes an instance, "NAME (Instance)"; an assigned material is instanced too.
		public Material material
		{
			get { return instance ?? (instance = Instanced(sharedMaterial)); }
			set { instance = Instanced(value); }
		}

		static Material Instanced(Material m)
		{
			Material copy = m == null ? new Material("Default-Material") : new Material(m);
			copy.name += " (Instance)";
			return copy;
		}

		public Material[] materials { get { return new[] { material }; } }

		public Bounds bounds { get { return new Bounds(transform.position, transform.localScale); } }

		// Enabled and inside the view of an enabled camera.
		public bool isVisible
		{
			get
			{
				if (!enabled) return false;
				foreach (Camera cam in Object.FindObjectsOfType(typeof(Camera)))
					if (cam.enabled && GeometryUtility.TestPlanesAABB(GeometryUtility.CalculateFrustumPlanes(cam), bounds)) return true;
				return false;
			}
		}
	}

	public class SkinnedMeshRenderer : Renderer { }

	public class AudioClip : Object
	{
		public float length { get; private set; }
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	// Each sound started goes to the log by clip name; isPlaying lasts for the clip's length.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		float vol = 1, end = -1, paused = -1;
		bool looping;

		public float volume { get { return vol; } set { vol = Mathf.Clamp01(value); } }
		public bool isPlaying { get { return looping || Time.time < end; } }

		public void PlayOneShot(AudioClip clip)
		{
			if (clip == null) { Engine.Log("error PlayOneShot was called with a null AudioClip"); return; }
			Engine.Log("sound " + clip.name);
			end = Math.Max(end, Time.time + clip.length);
		}

		public void Play()
		{
			if (clip == null) return;
			Engine.Log("sound " + clip.name);
			end = Time.time + (paused >= 0 ? paused : clip.length);
			paused = -1;
			looping = loop;
		}

		public void Pause()
		{
			if (isPlaying) paused = Math.Max(0, end - Time.time);
			Stop();
		}

		public void Stop() { end = -1; looping = false; }
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

	public class AnimationClip : Object
	{
		public float length { get; private set; }
		public AnimationClip(float length) { this.length = length; }
	}

	public class AnimationState
	{
		public float speed = 1;
		public WrapMode wrapMode;
		internal AnimationClip clip;
		internal float start = -1;

		public float normalizedSpeed { get { return speed / clip.length; } set { speed = value * clip.length; } }
	}

	public class Animation : Behaviour
	{
		readonly List<KeyValuePair<string, AnimationState>> states = new List<KeyValuePair<string, AnimationState>>();
		public WrapMode wrapMode;

		public void AddClip(AnimationClip clip, string newName)
		{
			states.Add(new KeyValuePair<string, AnimationState>(newName, new AnimationState { clip = clip }));
		}

		public AnimationState this[string name]
		{
			get { foreach (var s in states) if (s.Key == name) return s.Value; return null; }
		}

		// The first clip added is the default one.
		public bool Play() { return states.Count > 0 && Play(states[0].Key); }

		// Other clips stop; a clip already playing goes on without rewinding.
		public bool Play(string animation)
		{
			AnimationState state = this[animation];
			if (state == null) { Engine.Log("error The animation state " + animation + " could not be played because it couldn't be found!"); return false; }
			bool running = Running(state);
			foreach (var s in states) if (s.Value != state) s.Value.start = -1;
			if (!running) state.start = Time.time;
			return true;
		}

		/// <summary>
		/// Switches at once; Unity blends over 0.3 seconds by default.
		/// </summary>
		public void CrossFade(string animation) { Play(animation); }

		public void Stop() { foreach (var s in states) s.Value.start = -1; }

		public bool isPlaying { get { foreach (var s in states) if (Running(s.Value)) return true; return false; } }

		// Until length/|speed| has passed, or until stopped when it wraps around.
		bool Running(AnimationState s)
		{
			if (s.start < 0) return false;
			WrapMode mode = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode;
			if (mode == WrapMode.Loop) return true;
			if ((Time.time - s.start) * Math.Abs(s.speed) < s.clip.length) return true;
			s.start = -1;
			return false;
		}
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
		public Color color = Color.white;
		public int cullingMask = -1;
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		/// <summary>
		/// Fixed here; Unity's Camera has settable nearClipPlane and farClipPlane, which default to
		/// these values.
		/// </summary>
		internal const float near = 0.3f, far = 1000;

		// The first enabled camera tagged "MainCamera".
		public static Camera main
		{
			get
			{
				foreach (Camera cam in Object.FindObjectsOfType(typeof(Camera)))
					if (cam.enabled && cam.gameObject.tag == "MainCamera") return cam;
				return null;
			}
		}

		// A direction through the view at -1..1 across and up the screen.
		internal Vector3 Through(float across, float up)
		{
			float t = (float)Math.Tan(fieldOfView * Math.PI / 360), aspect = (float)Screen.width / Screen.height;
			return transform.rotation * new Vector3(across * t * aspect, up * t, 1);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(transform.position, Through(2 * position.x / Screen.width - 1, 2 * position.y / Screen.height - 1));
		}
	}

	public static class GeometryUtility
	{
		// Six planes of the camera's view, their normals pointing inside.
		public static Plane[] CalculateFrustumPlanes(Camera camera)
		{
			Vector3 p = camera.transform.position, forward = camera.Through(0, 0);
			Vector3[] c = { camera.Through(-1, -1), camera.Through(1, -1), camera.Through(1, 1), camera.Through(-1, 1) };
			Plane[] planes = new Plane[6];
			for (int i = 0; i < 4; i++)
			{
				Vector3 n = Vector3.Cross(c[i], c[(i + 1) % 4]);
				planes[i] = new Plane(Vector3.Dot(n, forward) < 0 ? n * -1 : n, p);
			}
			planes[4] = new Plane(forward, p + forward * Camera.near);
			planes[5] = new Plane(forward * -1, p + forward * Camera.far);
			return planes;
		}

		public static bool TestPlanesAABB(Plane[] planes, Bounds bounds)
		{
			foreach (Plane pl in planes)
			{
				Vector3 far = new Vector3(pl.normal.x >= 0 ? bounds.max.x : bounds.min.x, pl.normal.y >= 0 ? bounds.max.y : bounds.min.y, pl.normal.z >= 0 ? bounds.max.z : bounds.min.z);
				if (Vector3.Dot(pl.normal, far) + pl.distance < 0) return false;
			}
			return true;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		internal virtual Bounds box { get { return new Bounds(transform.position, transform.localScale); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		/// <summary>
		/// Ignores rotation, so the box stays axis-aligned, where Unity's box turns with the
		/// transform.
		/// </summary>
		internal override Bounds box
		{
			get
			{
				Vector3 s = transform.localScale;
				return new Bounds(transform.position + new Vector3(center.x * s.x, center.y * s.y, center.z * s.z), new Vector3(size.x * s.x, size.y * s.y, size.z * s.z));
			}
		}
	}

	// No gravity here: the controller stands on the ground and moves where it is told.
	public class CharacterController : Collider
	{
		public float height = 2;
		public bool isGrounded = true;
		public void Move(Vector3 motion) { transform.position += motion; }
		internal override Bounds box { get { Vector3 s = transform.localScale; return new Bounds(transform.position, new Vector3(s.x, height * s.y, s.z)); } }
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public bool useGravity = true;
		public Vector3 velocity;
	}

	public static class Physics
	{
		internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static List<Collider> Live()
		{
			List<Collider> list = new List<Collider>();
			foreach (Collider c in Object.FindObjectsOfType(typeof(Collider))) if (c.enabled) list.Add(c);
			return list;
		}

		// The nearest enabled collider whose box the ray crosses.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float best = float.MaxValue;
			foreach (Collider c in Live())
			{
				Bounds b = c.box;
				// A ray starting inside a box hits it at distance 0 here; Unity ignores colliders
				// that contain the ray's origin.
				float near = 0, far = float.MaxValue;
				bool crosses = Slab(ray.origin.x, ray.direction.x, b.min.x, b.max.x, ref near, ref far)
					&& Slab(ray.origin.y, ray.direction.y, b.min.y, b.max.y, ref near, ref far)
					&& Slab(ray.origin.z, ray.direction.z, b.min.z, b.max.z, ref near, ref far);
				if (crosses && near < best) { best = near; hitInfo.transform = c.transform; }
			}
			return hitInfo.transform != null;
		}

		static bool Slab(float o, float d, float min, float max, ref float near, ref float far)
		{
			if (Math.Abs(d) < 1e-8f) return o >= min && o <= max;
			float t1 = (min - o) / d, t2 = (max - o) / d;
			near = Math.Max(near, Math.Min(t1, t2));
			far = Math.Min(far, Math.Max(t1, t2));
			return near <= far;
		}

		// A CharacterController, or a collider whose object has a Rigidbody.
		static bool Moving(Collider c) { return c is CharacterController || c.gameObject.GetComponent<Rigidbody>() != null; }

		// Enter on the first frame two boxes overlap (one a trigger, one moving), Stay while they do,
		// Exit when they part.
		internal static void SendTriggers()
		{
			List<Collider> live = Live();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < live.Count; i++)
				for (int j = i + 1; j < live.Count; j++)
				{
					Collider a = live[i], b = live[j];
					if ((a.isTrigger || b.isTrigger) && (Moving(a) || Moving(b)) && a.gameObject != b.gameObject && a.box.Intersects(b.box)) now.Add((a, b));
				}
			foreach (var pair in now) Send(pair, touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach (var pair in touching)
				if (!now.Contains(pair) && live.Contains(pair.Item1) && live.Contains(pair.Item2)) Send(pair, "OnTriggerExit");
			touching = now;
		}

		static void Send((Collider, Collider) pair, string message)
		{
			Send(pair.Item1, pair.Item2, message);
			Send(pair.Item2, pair.Item1, message);
		}

		static void Send(Collider to, Collider other, string message)
		{
			foreach (Component c in to.gameObject.components.ToArray())
				if (c is MonoBehaviour mb && !mb.destroyed) Engine.Invoke(mb, message, other);
		}
	}
}
