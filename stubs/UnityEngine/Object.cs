// Stands in for Unity's scene objects (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): only what the game's scripts and the example call. Script messages
// (Awake, OnEnable, Start, Update, ...) are found by name, as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool dead;

		public virtual string name { get; set; }

		internal virtual bool Alive => !dead;

		// A destroyed object counts as null.
		static bool Null(Object o) => ReferenceEquals(o, null) || !o.Alive;
		public static implicit operator bool(Object o) => !Null(o);
		public static bool operator ==(Object a, Object b) => Null(a) ? Null(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => base.Equals(other);
		public override int GetHashCode() => base.GetHashCode();

		public static GameObject Instantiate(GameObject original)
		{
			GameObject copy = GameObject.Copy(original, null);
			copy.name += "(Clone)";
			if (!Host.building && copy.activeSelf)
				copy.Wake();
			return copy;
		}

		// Destroyed at the end of the frame.
		public static void Destroy(GameObject obj) => Host.doomed.Add(obj);

		public static void DestroyImmediate(GameObject obj) => obj.Kill();

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.transform.root.gameObject.keep = true;
		}

		public static T FindObjectOfType<T>() where T : Object =>
			Host.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, loaded, keep;

		public Transform transform { get; }
		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (!transform.parent || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			loaded = true;
			Host.objects.Add(this);
		}

		public static GameObject Find(string name) => Host.objects.Find(o => o.name == name && o.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (value == active)
				return;
			bool was = activeInHierarchy;
			active = value;
			if (!loaded || Host.building)
				return;
			if (!was && activeInHierarchy)
				Wake();
			else if (was && !activeInHierarchy)
				Sleep();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			if (loaded && !Host.building && activeInHierarchy)
				Enable(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		/// <summary>
		/// A message that no component has is ignored silently here, whereas Unity's SendMessage
		/// logs an error by default when there is no receiver.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
				behaviour.Send(methodName, value);
		}

		internal static GameObject Copy(GameObject original, Transform parent)
		{
			GameObject copy = new GameObject(original.name) { active = original.active };
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			foreach (Component component in original.components.Where(c => !(c is Transform)))
			{
				Component clone = component.Clone();
				clone.gameObject = copy;
				clone.awake = clone.started = false;
				copy.components.Add(clone);
			}
			foreach (Transform child in original.transform)
				Copy(child.gameObject, copy.transform);
			return copy;
		}

		// Awake (once) and OnEnable for what has just become active.
		internal void Wake()
		{
			foreach (Component component in components.ToArray())
			{
				if (!Alive)
					return;
				Enable(component);
			}
			foreach (Transform child in transform)
				if (child.gameObject.active)
					child.gameObject.Wake();
		}

		static void Enable(Component component)
		{
			if (!component.awake)
			{
				component.awake = true;
				component.Send("Awake");
			}
			if (component.Alive && component is Behaviour behaviour && behaviour.enabled)
				component.Send("OnEnable");
		}

		internal void Sleep()
		{
			foreach (Component component in components.ToArray())
				if (component.awake && component is Behaviour behaviour && behaviour.enabled)
					component.Send("OnDisable");
			foreach (Transform child in transform)
				if (child.gameObject.active)
					child.gameObject.Sleep();
		}

		internal void Kill()
		{
			if (dead)
				return;
			bool on = loaded && activeInHierarchy;
			foreach (Transform child in transform)
				child.gameObject.Kill();
			foreach (Component component in components.Where(c => c.awake).ToArray())
			{
				if (on && component is Behaviour behaviour && behaviour.enabled)
					component.Send("OnDisable");
				component.Send("OnDestroy");
			}
			dead = true;
			Unload();
			transform.parent?.children.Remove(transform);
		}

		internal void Unload()
		{
			loaded = false;
			Host.objects.Remove(this);
			foreach (Transform child in transform)
				child.gameObject.Unload();
		}
	}

	public class Component : Object
	{
		internal bool awake, started;

		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		internal override bool Alive => gameObject.Alive;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		/// <summary>
		/// MemberwiseClone copies every field as it is, private ones too, so a copy's lists, arrays
		/// and references to other components are the original's; Unity's Instantiate copies only
		/// serialized fields and remaps references inside the copied hierarchy to the copies.
		/// </summary>
		internal Component Clone() => (Component)MemberwiseClone();

		internal void Send(string message, params object[] args)
		{
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				Host.Try(() => method.Invoke(this, method.GetParameters().Length == 0 ? null : args));
		}
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get => on;
			set
			{
				if (on == value)
					return;
				on = value;
				if (awake && gameObject.activeInHierarchy)
					Send(value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);
	}

	public class Transform : Component, IEnumerable
	{
		Transform up;
		internal readonly List<Transform> children = new List<Transform>();
		internal Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get => up;
			// Setting parent keeps localPosition and localRotation, so the world position changes
			// with the new parent; Unity's parent setter keeps the world position and rotation
			// instead.
			set
			{
				up?.children.Remove(this);
				up = value;
				up?.children.Add(this);
			}
		}

		public Transform root => up ? up.root : this;
		public int childCount => children.Count;
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

		public Vector3 position
		{
			get => up ? up.position + up.rotation * localPosition : localPosition;
			set => localPosition = up ? Quaternion.Inverse(up.rotation) * (value - up.position) : value;
		}

		public Quaternion rotation
		{
			get => up ? up.rotation * localRotation : localRotation;
			set => localRotation = up ? Quaternion.Inverse(up.rotation) * value : value;
		}

		public Vector3 localEulerAngles
		{
			get => localRotation.eulerAngles;
			set => localRotation = Quaternion.Euler(value.x, value.y, value.z);
		}

		public Vector3 forward => rotation * Vector3.forward;

		public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);

		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
	}
}
