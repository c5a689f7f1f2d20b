// Stand-in for the Unity engine, which cannot be had here: objects, components, transforms and
// the messages and coroutines of MonoBehaviours.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] private string objectName;
		[NonSerialized] internal bool destroyed;

		public string name { get { return objectName; } set { objectName = value; } }

		/// <summary>A destroyed object compares equal to null, as in Unity.</summary>
		public static bool operator == (Object a, Object b)
		{
			bool aNull = ReferenceEquals (a, null) || a.destroyed;
			bool bNull = ReferenceEquals (b, null) || b.destroyed;
			if (aNull || bNull) { return aNull && bNull; }
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) { return !(a == b); }

		public override bool Equals (object other) { return other is Object o ? this == o : other == null && destroyed; }

		public override int GetHashCode () { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode (this); }

		public static Object Instantiate (Object original) { return Scene.Instantiate (original, null, null); }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			return Scene.Instantiate (original, position, rotation);
		}

		/// <summary>Removes the object, with its children, at the end of the frame.</summary>
		public static void Destroy (Object obj) { Scene.Destroy (obj); }
	}

	public sealed class GameObject : Object
	{
		[NonSerialized] internal readonly List<Component> components = new List<Component> ();
		[NonSerialized] internal bool active = true;
		[NonSerialized] internal bool isAsset;

		public GameObject (string name)
		{
			this.name = name;
			Attach (new Transform ());
			Scene.Add (this);
		}

		public Transform transform { get { return (Transform)components[0]; } }

		/// <summary>The first active object of that name, or null.</summary>
		public static GameObject Find (string name)
		{
			// Names are compared whole, so a name with a slash matches only an object named
			// exactly so; Unity reads such a name as a path down the hierarchy.
			return Scene.objects.Find (go => go.name == name && go.activeInHierarchy);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>A first activation awakens the object's components and its children's.</summary>
		public void SetActive (bool value)
		{
			if (active == value) { return; }
			active = value;
			if (value) { Scene.Awaken (this); }
			else { Scene.StopCoroutinesOfInactive (); }
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			Attach (component);
			Scene.Awaken (this);
			return component;
		}

		internal void Attach (Component component)
		{
			component.owner = this;
			components.Add (component);
		}

		public Component GetComponent (string type)
		{
			foreach (Component component in components)
			{
				for (Type t = component.GetType (); t != null; t = t.BaseType)
				{
					if (t.Name == type) { return component; }
				}
			}
			return null;
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component component in components)
			{
				if (component is T found) { return found; }
			}
			return null;
		}
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject owner;
		[NonSerialized] internal bool awoken;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }

		public Component GetComponent (string type) { return owner.GetComponent (type); }

		public Collider collider { get { return owner.GetComponent<Collider> (); } }
		public Renderer renderer { get { return owner.GetComponent<Renderer> (); } }
		public AudioSource audio { get { return owner.GetComponent<AudioSource> (); } }
		public GUITexture guiTexture { get { return owner.GetComponent<GUITexture> (); } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool started;

		/// <summary>Runs the named IEnumerator method at once up to its first yield.</summary>
		public void StartCoroutine (string methodName)
		{
			IEnumerator routine = (IEnumerator)Scene.Invoke (this, methodName);
			if (routine != null) { Scene.StartCoroutine (this, routine); }
		}
	}

	public sealed class Transform : Component
	{
		[NonSerialized] private Transform parentTransform;
		[NonSerialized] internal readonly List<Transform> children = new List<Transform> ();
		private Quaternion rotationLocal = Quaternion.identity;

		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1f, 1f, 1f);

		public Transform parent
		{
			get { return parentTransform; }
			// Only the parent links change, not localPosition, localRotation or localScale, so the
			// object's world position moves with its new parent; Unity's parent setter keeps the
			// world position, rotation and scale and recomputes the local ones.
			set
			{
				if (parentTransform != null) { parentTransform.children.Remove (this); }
				parentTransform = value;
				if (value != null) { value.children.Add (this); }
			}
		}

		public Quaternion localRotation
		{
			get { return rotationLocal; }
			set { rotationLocal = value.Normalized (); }
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale (parent.lossyScale, localPosition); }
			set
			{
				if (parent == null) { localPosition = value; return; }
				Vector3 local = parent.rotation.Inverse () * (value - parent.position);
				Vector3 scale = parent.lossyScale;
				localPosition = new Vector3 (local.x / scale.x, local.y / scale.y, local.z / scale.z);
			}
		}

		public Quaternion rotation
		{
			get { return parent == null ? rotationLocal : parent.rotation * rotationLocal; }
			set { localRotation = parent == null ? value : parent.rotation.Inverse () * value.Normalized (); }
		}

		internal Vector3 lossyScale
		{
			get { return parent == null ? localScale : Vector3.Scale (parent.lossyScale, localScale); }
		}

		public void Rotate (float xAngle, float yAngle, float zAngle, Space relativeTo)
		{
			Quaternion turn = Quaternion.Euler (xAngle, yAngle, zAngle);
			if (relativeTo == Space.Self) { localRotation = rotationLocal * turn; }
			else { rotation = turn * rotation; }
		}
	}
}
