// A stand-in for the Unity engine (not Unity itself): objects, game objects, components and transforms.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		// Pending destroys: the object and the time from which it goes.
		static readonly List<(Object obj, double at)> doomed = new List<(Object, double)> ();

		public virtual string name { get => objectName; set => objectName = value; }

		// A destroyed object reads as null, as in Unity.
		public static bool operator == (Object a, Object b)
		{
			bool aNull = ReferenceEquals (a, null) || a.destroyed;
			bool bNull = ReferenceEquals (b, null) || b.destroyed;
			if (aNull || bNull) {
				return aNull && bNull;
			}
			return ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) => !(a == b);
		public static implicit operator bool (Object o) => o != null;
		public override bool Equals (object o) => o is Object other ? this == other : o == null && destroyed;
		public override int GetHashCode () => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode (this);
		public override string ToString () => name;

		public static GameObject Instantiate (GameObject original) => GameObject.Clone (original);

		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = GameObject.Clone (original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		// Takes effect at the end of the frame, or that many seconds later.
		public static void Destroy (Object obj) => Destroy (obj, 0f);
		public static void Destroy (Object obj, float t)
		{
			if (!ReferenceEquals (obj, null)) {
				doomed.Add ((obj, Time.exactTime + t));
			}
		}

		public static void DontDestroyOnLoad (Object target)
		{
			// Only a game object is kept here; a component passed in is ignored, unlike Unity,
			// which keeps that component's game object.
			if (target is GameObject go) {
				go.transform.root.gameObject.keepOnLoad = true;
			}
		}

		internal static void DestroyDue ()
		{
			var due = doomed.Where (d => d.at <= Time.exactTime + 1e-6).ToList ();
			doomed.RemoveAll (d => d.at <= Time.exactTime + 1e-6 || d.obj.destroyed);
			foreach (var d in due) {
				d.obj.DestroyNow ();
			}
		}

		internal virtual void DestroyNow ()
		{
			destroyed = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject> ();
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;
		internal bool keepOnLoad;

		public string tag = "Untagged";
		public int layer;

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform ();
			transform.Attach (this);
			components.Add (transform);
			all.Add (this);
		}

		public Transform transform { get; }
		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value)
		{
			// Only the flag changes, unlike Unity, where activating runs Awake and OnEnable on the
			// object's scripts and deactivating sends OnDisable.
			active = value;
		}

		public T GetComponent<T> ()
		{
			foreach (Component c in components) {
				if (!c.destroyed && c is T found) {
					return found;
				}
			}
			return default;
		}

		public T[] GetComponents<T> () => components.Where (c => !c.destroyed).OfType<T> ().ToArray ();

		// Awake runs at once on an active object, as in Unity.
		public T AddComponent<T> () where T : Component, new()
		{
			var c = new T ();
			c.Attach (this);
			components.Add (c);
			if (activeInHierarchy) {
				c.Awaken ();
			}
			return c;
		}

		/// <summary>
		/// The whole name is compared, so a name with slashes is never read as a path, unlike
		/// Unity, which follows it down through the hierarchy.
		/// </summary>
		public static GameObject Find (string name) => all.FirstOrDefault (g => g.activeInHierarchy && g.name == name);
		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag (string tag) => all.FirstOrDefault (g => g.activeInHierarchy && g.tag == tag);
		public static GameObject FindGameObjectWithTag (string tag) => FindWithTag (tag);

		// Calls the method of that name, public or not, on each script of the object.
		public void SendMessage (string methodName) => SendMessage (methodName, null);
		/// <summary>
		/// When no script has the method nothing happens, unlike Unity, which by default logs an
		/// error that the message has no receiver.
		/// </summary>
		public void SendMessage (string methodName, object value)
		{
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour> ().ToList ()) {
				if (!script.destroyed) {
					script.Call (methodName, value);
				}
			}
		}

		// The root objects of the scene, in the order they were made.
		public static IEnumerable<GameObject> roots => all.Where (g => g.transform.parent == null).ToList ();

		internal override void DestroyNow ()
		{
			if (destroyed) {
				return;
			}
			foreach (Transform child in transform.children.ToList ()) {
				child.gameObject.DestroyNow ();
			}
			foreach (Component c in components) {
				c.destroyed = true;
			}
			transform.parent?.children.Remove (transform);
			all.Remove (this);
			base.DestroyNow ();
		}

		internal static void DestroyForLoad ()
		{
			foreach (GameObject root in roots) {
				if (!root.keepOnLoad) {
					root.DestroyNow ();
				}
			}
		}

		// A copy of the object with its children and components, named NAME(Clone). The copy of a
		// prefab (kept as an inactive object) is active. Awake then runs on the copy.
		internal static GameObject Clone (GameObject original)
		{
			var made = new List<Component> ();
			GameObject copy = CloneTree (original, made);
			copy.name = original.name + "(Clone)";
			copy.active = true;
			copy.transform.localPosition = original.transform.position;
			copy.transform.localRotation = original.transform.rotation;
			foreach (Component c in made) {
				if (c.gameObject.activeInHierarchy) {
					c.Awaken ();
				}
			}
			return copy;
		}

		static GameObject CloneTree (GameObject source, List<Component> made)
		{
			var copy = new GameObject (source.name) { tag = source.tag, layer = source.layer, active = source.active };
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components) {
				if (!(c is Transform) && !c.destroyed) {
					var component = (Component)Activator.CreateInstance (c.GetType (), true);
					component.Attach (copy);
					copy.components.Add (component);
					component.CopyFrom (c);
					made.Add (component);
				}
			}
			foreach (Transform child in source.transform.children) {
				CloneTree (child.gameObject, made).transform.SetParentKeepingLocal (copy.transform);
			}
			return copy;
		}
	}

	public class Component : Object
	{
		GameObject owner;
		internal bool awoken;

		public GameObject gameObject => owner;
		public Transform transform => owner.transform;
		public override string name { get => owner.name; set => owner.name = value; }
		public string tag { get => owner.tag; set => owner.tag = value; }

		public T GetComponent<T> () => owner.GetComponent<T> ();

		internal void Attach (GameObject go)
		{
			owner = go;
		}

		internal virtual void Awaken ()
		{
			awoken = true;
		}

		internal override void DestroyNow ()
		{
			owner.components.Remove (this);
			base.DestroyNow ();
		}

		// Copies what Unity would serialize: the engine's own fields, and a script's public or
		// [SerializeField] fields.
		internal void CopyFrom (Component from)
		{
			for (Type t = from.GetType (); t != typeof (Component); t = t.BaseType) {
				bool engine = t.Assembly == typeof (Component).Assembly;
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.Attributes.HasFlag (FieldAttributes.NotSerialized) || f.IsInitOnly || (!engine && !f.IsPublic && f.GetCustomAttribute<SerializeField> () == null)) {
						continue;
					}
					f.SetValue (this, f.GetValue (from));
				}
			}
			if (this is Renderer r && r.material != null) {
				r.material = new Material (r.material);
			}
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		[NonSerialized] internal bool started;

		internal override void Awaken ()
		{
			if (!awoken) {
				base.Awaken ();
				Call ("Awake", null);
			}
		}

		// Calls a message method of this script, with or without its parameter. Like Unity, an
		// exception in a script is logged and the frame goes on.
		internal void Call (string methodName, object arg)
		{
			MethodInfo m = Find (GetType (), methodName);
			if (m == null) {
				return;
			}
			try {
				m.Invoke (this, m.GetParameters ().Length == 0 ? null : new[] { arg });
			} catch (TargetInvocationException e) {
				Debug.LogException (e.InnerException);
			}
		}

		static MethodInfo Find (Type type, string methodName)
		{
			if (!methods.TryGetValue ((type, methodName), out MethodInfo found)) {
				for (Type t = type; t != null && found == null; t = t.BaseType) {
					found = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault (m => m.Name == methodName && m.GetParameters ().Length <= 1);
				}
				methods[(type, methodName)] = found;
			}
			return found;
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Vector3 position {
			get => parentTransform == null ? localPosition : parentTransform.TransformPoint (localPosition);
			set => localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint (value);
		}

		public Quaternion rotation {
			get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value;
		}

		// Unity's Euler angles of the rotation (about z, then x, then y), each from 0 to 360.
		public Vector3 eulerAngles {
			get {
				Quaternion q = rotation;
				double sinX = 2 * (q.w * q.x - q.y * q.z), m10 = 2 * (q.x * q.y + q.w * q.z), m11 = 1 - 2 * (q.x * q.x + q.z * q.z);
				double cosX = Math.Sqrt (m10 * m10 + m11 * m11);
				if (cosX < 1e-3) {
					// Facing straight up or down: the whole turn about the vertical is yaw.
					return new Vector3 (Degrees (Math.Atan2 (sinX, cosX)), Degrees (Math.Atan2 (2 * (q.w * q.y - q.x * q.z), 1 - 2 * (q.y * q.y + q.z * q.z))), 0f);
				}
				return new Vector3 (Degrees (Math.Atan2 (sinX, cosX)), Degrees (Math.Atan2 (2 * (q.x * q.z + q.w * q.y), 1 - 2 * (q.x * q.x + q.y * q.y))), Degrees (Math.Atan2 (m10, m11)));
			}
		}

		static float Degrees (double radians) => (float)((radians * 180 / Math.PI % 360 + 360) % 360);

		public Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale (parentTransform.lossyScale, localScale);

		// Setting the parent keeps the world position and rotation.
		public Transform parent {
			get => parentTransform;
			// Local scale stays as it was, unlike Unity, which also adjusts it to keep the world
			// scale.
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				SetParentKeepingLocal (value);
				position = p;
				rotation = r;
			}
		}

		public Transform root => parentTransform == null ? this : parentTransform.root;
		public int childCount => children.Count;
		public Transform GetChild (int index) => children[index];
		/// <summary>
		/// Only direct children are matched by whole name, unlike Unity, which reads a name with
		/// slashes as a path down through several levels.
		/// </summary>
		public Transform Find (string n) => children.FirstOrDefault (c => c.name == n);

		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 up => rotation * Vector3.up;
		public Vector3 right => rotation * Vector3.right;

		public void Rotate (Vector3 eulers) => Rotate (eulers, Space.Self);
		public void Rotate (Vector3 eulers, Space relativeTo)
		{
			if (relativeTo == Space.Self) {
				localRotation = localRotation * Quaternion.Euler (eulers);
			} else {
				rotation = Quaternion.Euler (eulers) * rotation;
			}
		}

		public void LookAt (Vector3 worldPosition)
		{
			if (worldPosition != position) {
				rotation = Quaternion.LookRotation (worldPosition - position);
			}
		}

		public Vector3 TransformPoint (Vector3 p) => position + rotation * Vector3.Scale (lossyScale, p);

		public Vector3 InverseTransformPoint (Vector3 p)
		{
			Vector3 s = lossyScale;
			Vector3 local = Quaternion.Inverse (rotation) * (p - position);
			return new Vector3 (s.x == 0 ? 0 : local.x / s.x, s.y == 0 ? 0 : local.y / s.y, s.z == 0 ? 0 : local.z / s.z);
		}

		internal void SetParentKeepingLocal (Transform value)
		{
			parentTransform?.children.Remove (this);
			parentTransform = value;
			value?.children.Add (this);
		}
	}
}
