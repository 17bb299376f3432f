// Stand-in for the Unity engine: objects, components, the transform hierarchy and Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute {}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public readonly Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

#pragma warning disable CS0660, CS0661
	public class Object {
		public string name;
		internal bool destroyed;

		// A destroyed object equals null and tests false, as in the engine.
		static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
		public static bool operator ==(Object a, Object b) => Alive(a) ? Alive(b) && ReferenceEquals(a, b) : !Alive(b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => Alive(o);

		public static void Destroy(Object obj) => Engine.destroyQueue.Add(obj);

		public static Object Instantiate(Object original) {
			// Only a GameObject can be cloned in this stub, so passing a component throws
			// InvalidCastException; Unity instead clones the component's whole object and returns
			// the copied component.
			var source = (GameObject)original;
			return Instantiate(original, source.transform.position, source.transform.rotation);
		}

		// Copies the object with its children and components. Serialized fields are copied, and
		// those that point into the copied hierarchy point at the copy.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var source = (GameObject)original;
			var map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, null, map);
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation;
			copy.transform.localScale = source.transform.lossyScale;
			foreach (var pair in map)
				if (pair.Key is Component from && !(from is Transform))
					foreach (FieldInfo f in Serialized(from.GetType(), typeof(Component)))
						f.SetValue(pair.Value, Copy(f.GetValue(from), map));
			Engine.AwakeTree(copy);
			return copy;
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map) {
			var g = new GameObject(source.name) { layer = source.layer, activeSelf = source.activeSelf };
			map[source] = g;
			map[source.transform] = g.transform;
			g.transform.p = parent;
			parent?.children.Add(g.transform);
			g.transform.localPosition = source.transform.localPosition;
			g.transform.localRotation = source.transform.localRotation;
			g.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components.Where(c => !(c is Transform)))
				map[c] = g.Attach((Component)Activator.CreateInstance(c.GetType(), true));
			foreach (Transform child in source.transform.children)
				CopyTree(child.gameObject, g.transform, map);
			return g;
		}

		static IEnumerable<FieldInfo> Serialized(Type t, Type stop) {
			for (; t != null && t != stop && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((f.IsPublic && !f.IsDefined(typeof(NonSerializedAttribute))) || f.IsDefined(typeof(SerializeField)))
						yield return f;
		}

		static object Copy(object v, Dictionary<Object, Object> map) {
			switch (v) {
				case null: return null;
				case Object o: return map.TryGetValue(o, out Object m) ? m : o;
				case string: return v;
				case Array a:
					Array na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
					for (int i = 0; i < a.Length; i++) na.SetValue(Copy(a.GetValue(i), map), i);
					return na;
				case IList l:
					var nl = (IList)Activator.CreateInstance(l.GetType());
					foreach (object e in l) nl.Add(Copy(e, map));
					return nl;
			}
			Type t = v.GetType();
			if (t.IsValueType) return v;
			if (!t.IsDefined(typeof(SerializableAttribute), false)) return null;
			object n = Activator.CreateInstance(t, true);
			foreach (FieldInfo f in Serialized(t, null)) f.SetValue(n, Copy(f.GetValue(v), map));
			return n;
		}
	}
#pragma warning restore CS0660, CS0661

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		public int layer;
		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject(string name) {
			this.name = name;
			transform = (Transform)Attach(new Transform());
			Engine.objects.Add(this);
		}

		internal Component Attach(Component c) {
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type) {
			foreach (RequireComponent r in type.GetCustomAttributes<RequireComponent>(true))
				if (!components.Any(r.type.IsInstanceOfType)) AddComponent(r.type);
			return Attach((Component)Activator.CreateInstance(type, true));
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		// Active objects only, this one included.
		public T[] GetComponentsInChildren<T>() {
			var found = new List<T>();
			if (activeInHierarchy) Collect(transform, found);
			return found.ToArray();
		}
		static void Collect<T>(Transform t, List<T> found) {
			if (!t.gameObject.activeSelf) return;
			found.AddRange(t.gameObject.components.OfType<T>());
			foreach (Transform c in t.children) Collect(c, found);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public bool active => activeInHierarchy;

		public void SetActiveRecursively(bool state) {
			foreach (GameObject g in Tree()) g.activeSelf = state;
			if (state) Engine.AwakeTree(this);
		}

		internal IEnumerable<GameObject> Tree() {
			yield return this;
			foreach (Transform c in transform.children.ToList())
				foreach (GameObject g in c.gameObject.Tree()) yield return g;
		}

		public Renderer renderer => GetComponent<Renderer>();
		public Collider collider => GetComponent<Collider>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Renderer renderer => gameObject.renderer;
		public Collider collider => gameObject.collider;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		// Runs the named method as a coroutine: its first step now, the rest from frame to frame.
		public void StartCoroutine(string methodName) {
			var routine = (IEnumerator)GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null);
			Engine.Resume(this, routine);
		}
	}

	public class Transform : Component {
		internal Transform p;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		// Setting the parent keeps the world position and rotation, as the engine does.
		public Transform parent {
			get => p;
			// Unlike Unity, which also keeps the world scale when the parent changes, this setter
			// leaves localScale as it was, so the lossy scale follows the new parent's scale.
			set {
				Vector3 pos = position;
				Quaternion rot = rotation;
				p?.children.Remove(this);
				p = value;
				value?.children.Add(this);
				position = pos;
				rotation = rot;
			}
		}
		public Vector3 lossyScale => p == null ? localScale : Vector3.Scale(p.lossyScale, localScale);
		public Quaternion rotation {
			get => p == null ? localRotation : p.rotation * localRotation;
			set => localRotation = p == null ? value : Quaternion.Inverse(p.rotation) * value;
		}
		public Vector3 position {
			get => p == null ? localPosition : p.position + p.rotation * Vector3.Scale(p.lossyScale, localPosition);
			set => localPosition = p == null ? value : Divide(Quaternion.Inverse(p.rotation) * (value - p.position), p.lossyScale);
		}
		static Vector3 Divide(Vector3 v, Vector3 s) => new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
		public Vector3 up => rotation * Vector3.up;
		public void Rotate(Vector3 eulerAngles) => localRotation = localRotation * Quaternion.Euler(eulerAngles);
	}
}
