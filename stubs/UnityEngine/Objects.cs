// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform / RectTransform, Camera and the inspector attributes. The frame loop behind it is Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed, doomed;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<object, object>();
			GameObject clone = source.clone_tree(map);
			clone.name = source.name + "(Clone)";
			foreach (var pair in map)
				if (pair.Value is Component c) c.remap(map);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Engine.add_root(clone);
			Engine.wake(clone);
			return original is GameObject ? clone : (Object)map[original];
		}

		public static void Destroy(Object obj) => Engine.destroy_later(obj);
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

	public class GameObject : Object
	{
		/// <summary>
		/// Any string is accepted as a tag here, unlike Unity, which throws when a tag not defined
		/// in the project is set.
		/// </summary>
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf = true;
		public Transform transform { get; private set; }
		public GameObject gameObject => this;
		internal List<Component> components = new List<Component>();

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			attach(transform);
			foreach (Type t in components)
				if (t != typeof(RectTransform)) AddComponent(t);
			Engine.add_root(this);
		}

		GameObject(string name, Transform transform) { this.name = name; this.transform = transform; attach(transform); }

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!was && activeInHierarchy) Engine.wake(this);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			attach(c);
			if (activeInHierarchy && c is MonoBehaviour b) Engine.awake(b);
			return c;
		}

		void attach(Component c) { c.gameObject = this; components.Add(c); }

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		internal GameObject clone_tree(Dictionary<object, object> map)
		{
			var copy = new GameObject(name, (Transform)transform.copy()) { tag = tag, layer = layer, activeSelf = activeSelf };
			map[this] = copy;
			map[transform] = copy.transform;
			foreach (Component c in components.Skip(1))
			{
				Component cc = c.copy();
				copy.attach(cc);
				map[c] = cc;
			}
			foreach (Transform child in transform.children.ToList())
				child.gameObject.clone_tree(map).transform.SetParent(copy.transform, false);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();

		internal Component copy()
		{
			var c = (Component)MemberwiseClone();
			if (c is Transform t) { t.children = new List<Transform>(); t.parent_transform = null; }
			if (c is MonoBehaviour b) { b.awoken = false; b.started = false; }
			return c;
		}

		// Fields that point into the copied tree point into the copy (Unity's Instantiate).
		internal void remap(Dictionary<object, object> map)
		{
			for (Type t = GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(this);
					if (value is Object && map.TryGetValue(value, out object mapped)) f.SetValue(this, mapped);
					else if (value is Object[] array && array.Any(map.ContainsKey))
					{
						var copy = (Object[])array.Clone();
						for (int i = 0; i < copy.Length; i++)
							if (copy[i] != null && map.TryGetValue(copy[i], out object m)) copy[i] = (Object)m;
						f.SetValue(this, copy);
					}
				}
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.start_coroutine(this, routine);
	}

	public class Coroutine { }

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		/// <summary>
		/// A plain field, not combined with the parents' rotations as Unity's world rotation is.
		/// </summary>
		public Quaternion rotation = Quaternion.identity;
		internal Transform parent_transform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			// World position is the sum of local positions up the parents, ignoring parent
			// rotation and scale, unlike Unity: localPosition (1, 0) under a parent at (2, 3)
			// scaled by 2 gives (3, 3) here and (4, 3) in Unity.
			get => parent_transform == null ? localPosition : parent_transform.position + localPosition;
			set => localPosition = parent_transform == null ? value : value - parent_transform.position;
		}

		public Transform parent
		{
			get => parent_transform;
			set => SetParent(value, true);
		}

		public void SetParent(Transform value, bool worldPositionStays)
		{
			Vector3 world = position;
			if (parent_transform != null) parent_transform.children.Remove(this);
			else Engine.remove_root(gameObject);
			parent_transform = value;
			if (value != null) value.children.Add(this);
			else Engine.add_root(gameObject);
			if (worldPositionStays) position = world;
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
	}

	public class RectTransform : Transform { }

	public class Camera : Behaviour
	{
		/// <summary>
		/// Only the object's tag and activity are checked, not whether the Camera component is
		/// enabled, as Unity's Camera.main requires.
		/// </summary>
		public static Camera main => Engine.objects().FirstOrDefault(g => g.tag == "MainCamera" && g.activeInHierarchy)?.GetComponent<Camera>();
	}
}
