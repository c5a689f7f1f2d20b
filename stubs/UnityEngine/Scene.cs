// Stand-in for the Unity engine, which cannot be had here: the scene's objects, the messages sent
// to MonoBehaviours (found by reflection at any access level), coroutines, Instantiate, Destroy and
// the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Scene
	{
		private sealed class Routine
		{
			internal MonoBehaviour owner;
			internal IEnumerator body;
			internal int yieldFrame;
			internal float yieldTime;
		}

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		private static readonly List<Routine> routines = new List<Routine> ();
		private static readonly List<Object> doomed = new List<Object> ();
		private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		private static bool loaded;
		private static int frame;
		private static GUITexture pressed;

		internal static void Clear ()
		{
			objects.Clear ();
			routines.Clear ();
			doomed.Clear ();
			Resources.assets.Clear ();
			loaded = false;
			frame = 0;
			pressed = null;
		}

		internal static void Add (GameObject go) { objects.Add (go); }

		internal static void MakeAsset (GameObject go)
		{
			go.isAsset = true;
			objects.Remove (go);
			foreach (Transform child in go.transform.children) { MakeAsset (child.gameObject); }
		}

		/// <summary>Scene load: Awake for every component of every active object, in creation order.</summary>
		internal static void Load ()
		{
			loaded = true;
			foreach (GameObject go in objects.ToArray ()) { Awaken (go); }
		}

		/// <summary>Awake, once, for each component of an object that is active, and of its children.</summary>
		internal static void Awaken (GameObject go)
		{
			if (!loaded || go.isAsset || go.destroyed || !go.activeInHierarchy) { return; }
			foreach (Component component in go.components.ToArray ())
			{
				if (component.awoken) { continue; }
				component.awoken = true;
				if (component is MonoBehaviour behaviour) { Invoke (behaviour, "Awake"); }
				else if (component is AudioSource source && source.playOnAwake && source.clip != null) { source.Play (); }
			}
			foreach (Transform child in go.transform.children.ToArray ()) { Awaken (child.gameObject); }
		}

		/// <summary>Calls the parameterless method of that name, declared at any level, if there is one.</summary>
		internal static object Invoke (MonoBehaviour target, string name)
		{
			Type type = target.GetType ();
			if (!methods.TryGetValue ((type, name), out MethodInfo method))
			{
				for (Type t = type; method == null && t != typeof (MonoBehaviour); t = t.BaseType)
				{
					method = t.GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				}
				methods[(type, name)] = method;
			}
			try
			{
				return method?.Invoke (target, null);
			}
			catch (TargetInvocationException failure)
			{
				Console.Error.WriteLine ("Exception in " + type.Name + "." + name + ": " + failure.InnerException);
				return null;
			}
		}

		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine { owner = owner, body = body };
			if (Step (routine)) { routines.Add (routine); }
		}

		private static bool Step (Routine routine)
		{
			if (!routine.body.MoveNext ()) { return false; }
			routine.yieldFrame = frame;
			routine.yieldTime = Time.time;
			return true;
		}

		internal static void StopCoroutinesOfInactive ()
		{
			routines.RemoveAll (r => r.owner.destroyed || !r.owner.gameObject.activeInHierarchy);
		}

		private static void ResumeCoroutines ()
		{
			foreach (Routine routine in routines.ToArray ())
			{
				if (!routines.Contains (routine) || routine.yieldFrame == frame) { continue; }
				object wait = routine.body.Current;
				// Only WaitForSeconds, on scaled time as in Unity, and WWW hold a coroutine back;
				// any other yielded value, WaitForFixedUpdate included, resumes it on the next
				// frame, where Unity would wait for the next physics step.
				bool ready = wait is WaitForSeconds seconds ? Time.time >= routine.yieldTime + seconds.seconds
					: wait is WWW download ? download.isDone
					: true;
				if (ready && !Step (routine)) { routines.Remove (routine); }
			}
		}

		internal static Object Instantiate (Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original is Component component ? component.gameObject : (GameObject)original;
			Dictionary<Object, Object> counterparts = new Dictionary<Object, Object> ();
			GameObject clone = CloneTree (source, counterparts);
			foreach (KeyValuePair<Object, Object> pair in counterparts) { CopyFields (pair.Key, pair.Value, counterparts); }
			clone.name = source.name + "(Clone)";
			if (position.HasValue)
			{
				clone.transform.position = position.Value;
				clone.transform.rotation = rotation.Value;
			}
			Awaken (clone);
			return counterparts[original];
		}

		private static GameObject CloneTree (GameObject source, Dictionary<Object, Object> counterparts)
		{
			GameObject clone = new GameObject (source.name) { active = source.active };
			counterparts[source] = clone;
			counterparts[source.transform] = clone.transform;
			for (int i = 1; i < source.components.Count; i++)
			{
				Component copy = (Component)Activator.CreateInstance (source.components[i].GetType ());
				clone.Attach (copy);
				counterparts[source.components[i]] = copy;
			}
			foreach (Transform child in source.transform.children)
			{
				CloneTree (child.gameObject, counterparts).transform.parent = clone.transform;
			}
			return clone;
		}

		/// <summary>Copies every field; a reference into the original's hierarchy points at the clone's counterpart.</summary>
		private static void CopyFields (Object from, Object to, Dictionary<Object, Object> counterparts)
		{
			for (Type t = from.GetType (); t != typeof (Object); t = t.BaseType)
			{
				foreach (FieldInfo field in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Every other field is copied, private ones too, whereas Unity's Instantiate
					// copies only serialized fields (public or marked SerializeField) and leaves
					// the rest at the new component's defaults.
					if (field.IsInitOnly || field.IsDefined (typeof (NonSerializedAttribute), false)) { continue; }
					object value = field.GetValue (from);
					if (value is Object reference && counterparts.TryGetValue (reference, out Object counterpart)) { value = counterpart; }
					field.SetValue (to, value);
				}
			}
		}

		internal static void Destroy (Object obj) { doomed.Add (obj); }

		private static void DestroyDoomed ()
		{
			foreach (Object obj in doomed.ToArray ())
			{
				// No OnDisable or OnDestroy message reaches a destroyed behaviour here, unlike
				// Unity, which sends both.
				if (obj is GameObject go) { DestroyTree (go); }
				else if (obj is Component component)
				{
					component.gameObject.components.Remove (component);
					component.destroyed = true;
				}
			}
			doomed.Clear ();
			StopCoroutinesOfInactive ();
		}

		private static void DestroyTree (GameObject go)
		{
			go.destroyed = true;
			objects.Remove (go);
			foreach (Component component in go.components) { component.destroyed = true; }
			foreach (Transform child in go.transform.children) { DestroyTree (child.gameObject); }
		}

		/// <summary>The topmost (highest z) active GUITexture under the point, or with that object name.</summary>
		internal static GUITexture Topmost (Vector3? point, string name)
		{
			GUITexture top = null;
			foreach (GameObject go in objects)
			{
				GUITexture element = go.GetComponent<GUITexture> ();
				if (element == null || !element.enabled || !go.activeInHierarchy) { continue; }
				if (point.HasValue ? !element.HitTest (point.Value) : go.name != name) { continue; }
				if (top == null || go.transform.position.z >= top.transform.position.z) { top = element; }
			}
			return top;
		}

		/// <summary>
		/// One frame: mouse messages, Start what is new, Update, resume coroutines, end-of-frame
		/// destroys, then time moves on.
		/// </summary>
		internal static void Frame ()
		{
			Time.deltaTime = Time.FrameLength * Time.timeScale;
			SendMouseMessages ();
			foreach (MonoBehaviour behaviour in Running ())
			{
				if (behaviour.awoken && !behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
				{
					behaviour.started = true;
					Invoke (behaviour, "Start");
				}
			}
			// Only Awake, Start, Update and OnMouseUp reach behaviours in this stub; Unity would
			// also send FixedUpdate, LateUpdate, OnEnable and others.
			foreach (MonoBehaviour behaviour in Running ())
			{
				if (behaviour.started && behaviour.enabled && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy)
				{
					Invoke (behaviour, "Update");
				}
			}
			ResumeCoroutines ();
			DestroyDoomed ();
			frame++;
			Time.realtimeSinceStartup += Time.FrameLength;
			Time.time += Time.deltaTime;
		}

		private static List<MonoBehaviour> Running ()
		{
			List<MonoBehaviour> running = new List<MonoBehaviour> ();
			foreach (GameObject go in objects)
			{
				if (!go.activeInHierarchy) { continue; }
				foreach (Component component in go.components)
				{
					if (component is MonoBehaviour behaviour) { running.Add (behaviour); }
				}
			}
			return running;
		}

		private static void SendMouseMessages ()
		{
			// Mouse messages go only to GUITextures and only as OnMouseUp, whereas Unity also
			// sends OnMouseDown, OnMouseEnter and others, and to colliders as well.
			if (Input.GetMouseButtonDown (0)) { pressed = Topmost (Input.mousePosition, null); }
			else if (!Input.mouseHeld && Input.mouseHeldBefore)
			{
				GUITexture element = pressed;
				pressed = null;
				if (element == null || !element.gameObject.activeInHierarchy) { return; }
				foreach (Component component in element.gameObject.components.ToArray ())
				{
					if (component is MonoBehaviour behaviour) { Invoke (behaviour, "OnMouseUp"); }
				}
			}
		}
	}
}
