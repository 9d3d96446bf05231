// Stand-in for Unity's drawing, audio, physics and immediate-mode GUI: components keep the state that the scripts set
// and read back; nothing is drawn or heard. Colliders answer ray casts with real geometry.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		public void SetFloat(string propertyName, float value)
		{
			floats[propertyName] = value;
		}

		public float GetFloat(string propertyName)
		{
			return floats.TryGetValue(propertyName, out float value) ? value : 0f;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material materialValue;

		public Material material
		{
			get { return materialValue ??= new Material { name = name }; }
			set { materialValue = value; }
		}

		bool inView = true;

		/// <summary>Whether a camera sees it: the host sets whether it is in view, as nothing is drawn; as in Unity, a
		/// disabled renderer is drawn by no camera, so it is not visible.</summary>
		public bool isVisible
		{
			get { return enabled && inView; }
			set { inView = value; }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return null == (object)go ? null : go.GetComponent<Camera>();
			}
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public float volume = 1f;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}

		public void PlayScheduled(double time)
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}

	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
		public float emissionRate = 10f;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public void Pause()
		{
			isPlaying = false;
		}

		/// <summary>Removes the live particles: none are simulated here.</summary>
		public void Clear()
		{
		}
	}

	public abstract class Collider : Component
	{
		public bool enabled = true;

		/// <summary>Casts the ray against this collider alone.</summary>
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			if (false == enabled) return false;
			float d = Intersect(ray);
			if (d < 0 || d > distance) return false;
			hitInfo.distance = d;
			hitInfo.point = ray.GetPoint(d);
			hitInfo.collider = this;
			return true;
		}

		/// <summary>Distance along the ray to the surface, or -1.</summary>
		internal abstract float Intersect(Ray ray);
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		internal override float Intersect(Ray ray)
		{
			// slab test in the box's local space
			Vector3 o = transform.InverseTransformPoint(ray.origin) - center;
			Vector3 d = transform.InverseTransformPoint(ray.origin + ray.direction) - transform.InverseTransformPoint(ray.origin);
			float scale = d.magnitude;
			float tMin = float.NegativeInfinity, tMax = float.PositiveInfinity;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, half = { size.x / 2, size.y / 2, size.z / 2 };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(ds[i]) < 1e-8f)
				{
					if (os[i] < -half[i] || os[i] > half[i]) return -1;
					continue;
				}
				float t1 = (-half[i] - os[i]) / ds[i], t2 = (half[i] - os[i]) / ds[i];
				tMin = Math.Max(tMin, Math.Min(t1, t2));
				tMax = Math.Min(tMax, Math.Max(t1, t2));
			}
			if (tMax < 0 || tMin > tMax) return -1;
			return Math.Max(tMin, 0);
		}
	}

	/// <summary>Immediate-mode GUI: draws nothing; a button answers true in the OnGUI pass after the host pressed it.</summary>
	public static class GUI
	{
		static readonly HashSet<string> pressed = new HashSet<string>();

		/// <summary>Host side: presses the button with this text in the next OnGUI pass.</summary>
		public static void Press(string text)
		{
			pressed.Add(text);
		}

		internal static bool Take(string text)
		{
			return pressed.Remove(text);
		}

		internal static void Reset()
		{
			pressed.Clear();
		}

		public static bool Button(Rect position, string text)
		{
			return Take(text);
		}
	}

	public static class GUILayout
	{
		public static bool Button(string text)
		{
			return GUI.Take(text);
		}
	}

	public static class Gizmos
	{

		public static void DrawSphere(Vector3 center, float radius)
		{
		}
	}
}
