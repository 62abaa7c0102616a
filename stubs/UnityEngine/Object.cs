// Stand-in for UnityEngine's Object, GameObject, Component, Behaviour and MonoBehaviour (Unity is not on this
// machine). Objects live in Engine's scene; a destroyed object compares equal to null, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }
		internal bool destroyed;

		public static bool operator ==(Object a, Object b)
		{
			bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object ob ? this == ob : base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public static T Instantiate<T>(T original) where T : Object
		{
			// In this stub only a GameObject or a Component can be copied, and any other Object
			// fails the cast to Component; Unity also instantiates other objects, such as a
			// ScriptableObject.
			return (T)Instantiate((Object)original, null, null);
		}
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Instantiate(original, (Vector3?)position, rotation);
		}
		static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<object, object>();
			GameObject copy = src.CloneTree(map, null);
			copy.name = src.name + "(Clone)";
			if (position.HasValue) { copy.transform.position = position.Value; copy.transform.rotation = rotation.Value; }
			foreach (var pair in map) if (pair.Value is Component c) c.CopyFields((Component)pair.Key, map);
			copy.Enter();
			return (Object)map[original];
		}
		public static void Destroy(Object o)
		{
			if (o is GameObject go) Engine.destroyQueue.Add(go);
			else if (o is Component c) Engine.destroyQueue.Add(c);
		}
		public static T FindObjectOfType<T>() where T : Object
		{
			return Engine.Active().SelectMany(g => g.components).OfType<T>().FirstOrDefault();
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool asset;
		bool active = true;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			asset = Engine.creatingAsset;
			transform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			transform.gameObject = this;
			components.Add(transform);
			if (!asset) Engine.objects.Add(this);
			foreach (var t in types) if (t != typeof(RectTransform)) AddComponent(t);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return active && !destroyed && !asset && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public void SetActive(bool on)
		{
			if (on == active) return;
			bool was = activeInHierarchy;
			active = on;
			if (was && !activeInHierarchy) Engine.StopCoroutines(this);
			if (!was && activeInHierarchy) Enter();
		}
		internal void Enter()
		{
			if (!activeInHierarchy || Engine.loading) return;
			foreach (var c in components.ToArray()) c.Wake();
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Enter();
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type t)
		{
			foreach (RequireComponent r in t.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null) AddComponent(r.type);
			var c = (Component)Activator.CreateInstance(t);
			c.gameObject = this;
			foreach (var f in t.GetFields(BindingFlags.Public | BindingFlags.Instance))
				if (f.GetValue(c) == null && (f.FieldType.IsArray || f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)))
					f.SetValue(c, f.FieldType.IsArray ? Array.CreateInstance(f.FieldType.GetElementType(), 0) : Activator.CreateInstance(f.FieldType));
			components.Add(c);
			if (activeInHierarchy && !Engine.loading) c.Wake();
			return c;
		}
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(Type t) { return components.FirstOrDefault(t.IsInstanceOfType); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent) { var c = t.gameObject.GetComponent<T>(); if (c != null) return c; }
			return default(T);
		}
		public T GetComponentInChildren<T>()
		{
			var c = GetComponent<T>();
			if (c != null) return c;
			foreach (Transform child in transform.children) if (child.gameObject.activeInHierarchy) { c = child.gameObject.GetComponentInChildren<T>(); if (c != null) return c; }
			return default(T);
		}

		/// <summary>
		/// Matches the whole name only; unlike Unity, a name with slashes is not read as a path
		/// through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) { return Engine.Active().FirstOrDefault(g => g.name == name); }
		/// <summary>
		/// An unknown tag gives null here, while Unity throws for a tag that is not defined.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.Active().FirstOrDefault(g => g.tag == tag); }

		internal GameObject CloneTree(Dictionary<object, object> map, Transform parent)
		{
			var copy = new GameObject(name) { tag = tag, layer = layer, active = active };
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			map[this] = copy;
			map[transform] = copy.transform;
			foreach (var c in components.Skip(1))
			{
				var cc = (Component)Activator.CreateInstance(c.GetType());
				cc.gameObject = copy;
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in transform.children.ToArray()) child.gameObject.CloneTree(map, copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		internal bool awoken;

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }

		internal virtual void Wake() { }

		// Instantiate copies the inspector's (public) fields; references into the copied tree point at the copies.
		internal void CopyFields(Component src, Dictionary<object, object> map)
		{
			foreach (var f in GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				object v = f.GetValue(src);
				if (v is IList list && !(v is Array && ((Array)v).Rank > 1))
				{
					var copy = v is Array ? (IList)Array.CreateInstance(f.FieldType.GetElementType(), list.Count) : (IList)Activator.CreateInstance(v.GetType());
					for (int i = 0; i < list.Count; i++) { object e = Remap(list[i], map); if (v is Array) copy[i] = e; else copy.Add(e); }
					v = copy;
				}
				f.SetValue(this, Remap(v, map));
			}
			if (this is Behaviour b) b.enabled = ((Behaviour)src).enabled;
		}
		static object Remap(object v, Dictionary<object, object> map) { return v != null && map.TryGetValue(v, out var m) ? m : v; }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (value == isEnabled) return;
				isEnabled = value;
				// Turning a behaviour off sends nothing in this stub, where Unity sends OnDisable;
				// only switching it on sends OnEnable.
				if (value && awoken && gameObject.activeInHierarchy) Engine.Send(this, "OnEnable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		internal override void Wake()
		{
			if (!awoken) { awoken = true; Engine.Send(this, "Awake"); }
			if (enabled) Engine.Send(this, "OnEnable");
		}
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine(string methodName)
		{
			var m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return StartCoroutine((IEnumerator)m.Invoke(this, null));
		}
		public void StopAllCoroutines() { Engine.coroutines.RemoveAll(c => c.owner == this); }
		public static void print(object message) { Debug.Log(message); }
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeAt;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute { public Type type; public RequireComponent(Type type) { this.type = type; } }
}
