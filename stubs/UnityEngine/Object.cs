// Stand-in for the Unity engine: objects, game objects, components and behaviours.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator == (Object a, Object b)
		{
			bool aNull = ReferenceEquals (a, null) || a.destroyed;
			bool bNull = ReferenceEquals (b, null) || b.destroyed;
			return aNull || bNull ? aNull == bNull : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return ReferenceEquals (this, o); }
		public override int GetHashCode () { return base.GetHashCode (); }

		public static Object Instantiate (Object original) { return Engine.Clone (original); }
		public static T Instantiate<T> (T original) where T : Object { return (T)Engine.Clone (original); }
		public static void Destroy (Object obj) { Engine.Destroy (obj); }
		public static void DestroyObject (Object obj) { Engine.Destroy (obj); }

		public static void DontDestroyOnLoad (Object target)
		{
			Component c = target as Component;
			(c != null ? c.gameObject : (GameObject)target).keep = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		internal bool keep;
		internal bool prefab;

		/// <summary>
		/// A plain field in this stub, so any string can be set; Unity throws a UnityException when
		/// a tag that is not defined in the project is set.
		/// </summary>
		public string tag = "Untagged";

		public GameObject () : this ("New Game Object")
		{
		}

		public GameObject (string name)
		{
			this.name = name;
			activeSelf = true;
			transform = (Transform)Attach (new Transform ());
			Engine.objects.Add (this);
		}

		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; }
		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		// A prefab, and everything below it, is outside the scene.
		internal bool isPrefab { get { return transform.parent == null ? prefab : transform.parent.gameObject.isPrefab; } }

		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D> (); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem> (); } }

		/// <summary>
		/// Only sets the flag here; Unity also calls OnEnable or OnDisable on the object's
		/// behaviours when its active state changes.
		/// </summary>
		public void SetActive (bool value) { activeSelf = value; }

		public T GetComponent<T> ()
		{
			foreach (Component c in components) {
				if (c is T)
					return (T)(object)c;
			}
			return default (T);
		}

		public T AddComponent<T> () where T : Component
		{
			T c = (T)Attach ((Component)Activator.CreateInstance (typeof (T), true));
			Engine.Awake (c as MonoBehaviour);
			return c;
		}

		internal Component Attach (Component c)
		{
			c.gameObject = this;
			components.Add (c);
			c.Added ();
			return c;
		}

		// Calls the named method, of any visibility, on each component that has it.
		public void SendMessage (string methodName)
		{
			foreach (Component c in components.ToArray ())
				Engine.Call (c, methodName);
		}

		/// <summary>
		/// A tag that is not defined gives an empty array here, and null from
		/// FindGameObjectWithTag, where Unity throws a UnityException.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return Engine.Live ().FindAll (g => g.tag == tag).ToArray ();
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return Engine.Live ().Find (g => g.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public Collider2D collider2D { get { return gameObject.collider2D; } }
		public ParticleSystem particleSystem { get { return gameObject.particleSystem; } }

		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		public void SendMessage (string methodName) { gameObject.SendMessage (methodName); }

		// Called when the component is put on an object, by AddComponent or by a clone.
		internal virtual void Added ()
		{
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field here, so setting it calls no OnEnable or OnDisable, as Unity's enabled
		/// property does.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			return Engine.StartCoroutine (this, routine);
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal List<Transform> children = new List<Transform> ();
		Transform _parent;

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Vector3 localEulerAngles {
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler (value); }
		}

		internal Quaternion rotation {
			get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
		}

		internal Vector3 lossyScale {
			get { return _parent == null ? localScale : Vector3.Scale (_parent.lossyScale, localScale); }
		}

		public Vector3 position {
			get { return _parent == null ? localPosition : _parent.position + _parent.rotation * Vector3.Scale (_parent.lossyScale, localPosition); }
			set { localPosition = _parent == null ? value : Unscale (Quaternion.Inverse (_parent.rotation) * (value - _parent.position), _parent.lossyScale); }
		}

		// Setting the parent keeps the world position, rotation and scale.
		public Transform parent {
			get { return _parent; }
			set {
				Vector3 pos = position, scale = lossyScale;
				Quaternion rot = rotation;
				if (_parent != null)
					_parent.children.Remove (this);
				_parent = value;
				if (value != null)
					value.children.Add (this);
				position = pos;
				localRotation = value == null ? rot : Quaternion.Inverse (value.rotation) * rot;
				localScale = value == null ? scale : Unscale (scale, value.lossyScale);
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children [index]; }
		public IEnumerator GetEnumerator () { return children.ToArray ().GetEnumerator (); }
		public void Rotate (Vector3 eulerAngles) { localRotation = localRotation * Quaternion.Euler (eulerAngles); }

		static Vector3 Unscale (Vector3 v, Vector3 s)
		{
			return new Vector3 (s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
		}
	}

	public sealed class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal float wakeAt;
		internal int frame;
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute
	{
	}
}
