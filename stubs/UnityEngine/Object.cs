// Stand-in for the Unity engine (not Unity): objects, components and behaviours, with only the members
// that src/ calls. Messages are sent by name through Engine; nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// As in Unity, a destroyed object compares equal to null.
		static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b) || Dead(a) && Dead(b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object obj, float delay = 0f) { Engine.Destroy(obj, delay); }
		public static void DestroyObject(Object obj) { Engine.Destroy(obj, 0f); }

		public static void DontDestroyOnLoad(Object obj)
		{
			var t = obj is GameObject ? ((GameObject)obj).transform : ((Component)obj).transform;
			while (t.parent != null) t = t.parent;
			// This stub lets a child mark its root; Unity applies DontDestroyOnLoad only to root
			// objects.
			t.gameObject.keep = true;
		}

		/// <summary>
		/// A deep copy of the GameObject, its children and components; references inside the copied
		/// tree point at the copies. The copy is placed at the root and made active.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			var copy = Copy(((GameObject)original).transform, null, map);
			foreach (var c in map.Values.OfType<Component>())
				for (var t = c.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						var value = f.GetValue(c) as Object;
						if (value != null && map.ContainsKey(value)) f.SetValue(c, map[value]);
					}
			copy.name = original.name + "(Clone)";
			copy.localPosition = position;
			copy.localRotation = rotation;
			// This stub always activates the copy, whereas Unity keeps the copy of an inactive
			// original inactive.
			copy.gameObject.SetActive(true);
			return copy.gameObject;
		}

		static Transform Copy(Transform t, Transform parent, Dictionary<Object, Object> map)
		{
			var g = new GameObject(t.name) { tag = t.gameObject.tag, layer = t.gameObject.layer };
			g.activeSelf = parent != null && t.gameObject.activeSelf;
			g.transform.parent = parent;
			g.transform.localPosition = t.localPosition;
			g.transform.localRotation = t.localRotation;
			g.transform.localScale = t.localScale;
			map[t.gameObject] = g;
			map[t] = g.transform;
			foreach (var c in t.gameObject.components)
			{
				var k = (Component)c.MemberwiseClone();
				k.go = g;
				var b = k as Behaviour;
				if (b != null) b.started = false;
				g.components.Add(k);
				map[c] = k;
			}
			foreach (var child in t.children.ToArray()) Copy(child, g.transform, map);
			return g.transform;
		}

		/// <summary>
		/// Components of that type on active objects, in an array of that element type.
		/// </summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			var found = Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
			var result = (Object[])Array.CreateInstance(type, found.Length);
			Array.Copy(found, result, found.Length);
			return result;
		}
	}

	public sealed class GameObject : Object
	{
		/// <summary>
		/// This stub accepts any string as a tag; Unity throws for a tag that is not defined.
		/// </summary>
		public string tag = "Untagged";
		public int layer;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = new Transform { go = this };
			Engine.objects.Add(this);
		}

		public bool activeSelf { get; internal set; } = true;

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Deactivating sends no OnDisable in this stub, unlike Unity.
		/// </summary>
		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!was && activeInHierarchy) Enable(this);
		}

		static void Enable(GameObject g)
		{
			foreach (var b in g.components.OfType<Behaviour>().ToArray())
				if (b.enabled) Engine.Send(b, "OnEnable");
			foreach (var child in g.transform.children.ToArray())
				if (child.gameObject.activeSelf) Enable(child.gameObject);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		/// <summary>
		/// Adds the components that RequireComponent lists first, then sends OnEnable when active.
		/// </summary>
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (var t in r.types)
					if (GetComponent(t) == null) AddComponent(t);
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			var b = c as Behaviour;
			if (b != null && b.enabled && activeInHierarchy) Engine.Send(b, "OnEnable");
			return c;
		}

		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		/// <summary>
		/// This stub also returns components on inactive objects; Unity's GetComponentInChildren
		/// skips them by default.
		/// </summary>
		public T GetComponentInChildren<T>() where T : Component
		{
			var c = GetComponent<T>();
			foreach (var child in transform.children)
				if (c == null) c = child.gameObject.GetComponentInChildren<T>();
			return c;
		}

		/// <summary>
		/// Calls the method on every component of this object, with or without its one parameter.
		/// </summary>
		public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			if (!Message(methodName, null) && options == SendMessageOptions.RequireReceiver)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		internal bool Message(string methodName, object value)
		{
			bool found = false;
			foreach (var c in components.ToArray())
				found |= Engine.Send(c, methodName, value);
			return found;
		}
	}

	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return go.GetComponentInChildren<T>(); }

		public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			go.SendMessage(methodName, options);
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal bool started;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				bool was = isEnabled;
				isEnabled = value;
				if (value && !was && go != null && go.activeInHierarchy) Engine.Send(this, "OnEnable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine) { Engine.Run(new Engine.Routine { owner = this, body = routine }); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Repeat { owner = this, method = methodName, next = Time.time + time, rate = repeatRate });
		}
	}

	/// <summary>
	/// Positions, turns and scales, each relative to the parent; turning is about z only.
	/// </summary>
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return parentTransform; }
			// Reparenting keeps the local position in this stub; Unity's parent setter keeps the
			// world position instead.
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Euler(0, 0, -parent.rotation.angle) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Euler(0, 0, value.angle - parent.rotation.angle); }
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		/// <summary>
		/// Moves along the object's own axes.
		/// </summary>
		public void Translate(Vector3 translation) { position += rotation * translation; }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class HideInInspector : Attribute { }
	public class ExecuteInEditMode : Attribute { }
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type[] types;
		public RequireComponent(params Type[] types) { this.types = types; }
	}
}
