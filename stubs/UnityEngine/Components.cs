// Stand-in for the Unity engine, which cannot be had here: GUI elements, text, textures,
// renderers, colliders, the camera, ray casts and audio. Nothing is drawn or heard: the player's
// `screen` command lists what would be seen, and the speaker prints what plays.
using System;

namespace UnityEngine
{
	public class Texture : Object { }

	/// <summary>A blank placeholder with a name.</summary>
	public class Texture2D : Texture
	{
		public Texture2D (int width, int height) { }
	}

	public class GUIText : Behaviour { }

	public class TextMesh : Component
	{
		public string text = string.Empty;
	}

	/// <summary>
	/// A 2D element placed by its transform in viewport units (0..1) and sized by its scale and
	/// pixel inset.
	/// </summary>
	public class GUITexture : Behaviour
	{
		public Color color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
		public Texture texture;

		/// <summary>The rectangle on the screen, in pixels.</summary>
		internal Rect ScreenRect
		{
			get
			{
				Vector3 position = transform.position;
				Vector3 scale = transform.localScale;
				return new Rect (
					position.x * Screen.width - scale.x * Screen.width / 2f + pixelInset.x,
					position.y * Screen.height - scale.y * Screen.height / 2f + pixelInset.y,
					scale.x * Screen.width + pixelInset.width,
					scale.y * Screen.height + pixelInset.height);
			}
		}

		public bool HitTest (Vector3 screenPosition)
		{
			Rect rect = ScreenRect;
			return screenPosition.x >= rect.x && screenPosition.x <= rect.x + rect.width
				&& screenPosition.y >= rect.y && screenPosition.y <= rect.y + rect.height;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class Collider : Component
	{
		public bool enabled = true;

		internal virtual bool Intersect (Ray ray, out float distance) { distance = 0f; return false; }
	}

	/// <summary>An axis-aligned box of its object's world scale, centred on its position.</summary>
	public class BoxCollider : Collider
	{
		internal override bool Intersect (Ray ray, out float distance)
		{
			Vector3 centre = transform.position;
			Vector3 half = transform.lossyScale * 0.5f;
			float[] origin = { ray.origin.x, ray.origin.y, ray.origin.z };
			float[] direction = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] low = { centre.x - half.x, centre.y - half.y, centre.z - half.z };
			float[] high = { centre.x + half.x, centre.y + half.y, centre.z + half.z };
			float near = 0f, far = float.MaxValue;
			distance = 0f;
			for (int axis = 0; axis < 3; axis++)
			{
				if (Math.Abs (direction[axis]) < 1e-9f)
				{
					if (origin[axis] < low[axis] || origin[axis] > high[axis]) { return false; }
					continue;
				}
				float t1 = (low[axis] - origin[axis]) / direction[axis];
				float t2 = (high[axis] - origin[axis]) / direction[axis];
				near = Math.Max (near, Math.Min (t1, t2));
				far = Math.Min (far, Math.Max (t1, t2));
				if (near > far) { return false; }
			}
			distance = near;
			return true;
		}
	}

	/// <summary>A perspective camera with a vertical field of view of 60 degrees.</summary>
	public class Camera : Behaviour
	{
		private static readonly float tanHalfFov = (float)Math.Tan (Math.PI / 6.0);

		public static Camera main
		{
			get
			{
				foreach (GameObject go in Scene.objects)
				{
					Camera camera = go.GetComponent<Camera> ();
					if (camera != null && camera.enabled && go.activeInHierarchy) { return camera; }
				}
				return null;
			}
		}

		private static float Aspect { get { return (float)Screen.width / Screen.height; } }

		public Ray ScreenPointToRay (Vector3 position)
		{
			float x = (position.x / Screen.width * 2f - 1f) * tanHalfFov * Aspect;
			float y = (position.y / Screen.height * 2f - 1f) * tanHalfFov;
			return new Ray (transform.position, transform.rotation * new Vector3 (x, y, 1f));
		}

		/// <summary>Pixels from the bottom left; z is the depth in front of the camera.</summary>
		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			Vector3 local = transform.rotation.Inverse () * (position - transform.position);
			return new Vector3 (
				(local.x / (local.z * tanHalfFov * Aspect) + 1f) / 2f * Screen.width,
				(local.y / (local.z * tanHalfFov) + 1f) / 2f * Screen.height,
				local.z);
		}
	}

	public static class Physics
	{
		/// <summary>The nearest enabled collider of an active object on the ray.</summary>
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit ();
			bool found = false;
			foreach (GameObject go in Scene.objects)
			{
				Collider collider = go.GetComponent<Collider> ();
				if (collider == null || !collider.enabled || !go.activeInHierarchy) { continue; }
				if (collider.Intersect (ray, out float distance) && distance <= maxDistance && (!found || distance < hitInfo.distance))
				{
					hitInfo.collider = collider;
					hitInfo.distance = distance;
					found = true;
				}
			}
			return found;
		}
	}

	public class AudioClip : Object
	{
		/// <summary>Seconds.</summary>
		public float length { get; private set; }

		public static AudioClip Create (string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	/// <summary>Prints "Play CLIP" and "Stop CLIP" in place of sound.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool playOnAwake = true;
		[NonSerialized] private float playStartTime = float.NegativeInfinity;
		[NonSerialized] private bool stopped = true;

		public bool isPlaying
		{
			get { return !stopped && clip != null && (loop || Time.realtimeSinceStartup - playStartTime < clip.length); }
		}

		public void Play ()
		{
			Console.WriteLine ("Play " + (clip == null ? "nothing" : clip.name));
			playStartTime = Time.realtimeSinceStartup;
			stopped = false;
		}

		public void Stop ()
		{
			Console.WriteLine ("Stop " + (clip == null ? "nothing" : clip.name));
			stopped = true;
		}
	}
}
