// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform, RectTransform). It is not the engine: a plain scene tree that plays the
// authored scene the game expects. Scenes and prefabs are not written, so FindChild creates a blank
// child where one is missing and GetComponent adds the component where it is missing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		private string objectName;
		internal bool destroyed;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		internal Object ShallowCopy()
		{
			return (Object)MemberwiseClone();
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Instantiate((Object)original);
		}

		/// <summary>Clones a GameObject tree, with its components and their field values, as a new scene root.</summary>
		public static Object Instantiate(Object original)
		{
			GameObject copy = ((GameObject)original).Clone(original.name + "(Clone)");
			Engine.Wake(copy);
			return copy;
		}

		/// <summary>Destroys at once; OnDestroy runs for each awoken MonoBehaviour.</summary>
		public static void Destroy(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go != null)
			{
				go.DestroyTree();
				go.transform.SetParent(null);
				return;
			}
			Component component = (Component)obj;
			component.gameObject.components.Remove(component);
			component.OnDestroyed();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		private bool active = true;
		private readonly bool prefab;

		public GameObject(string name) : this(name, false)
		{
		}

		/// <summary>A prefab is kept outside the scene: it never wakes or runs.</summary>
		internal GameObject(string name, bool prefab)
		{
			this.name = name;
			this.prefab = prefab;
			RectTransform rect = new RectTransform();
			rect.gameObject = this;
			components.Add(rect);
			if (!prefab)
			{
				Engine.roots.Add(this);
			}
		}

		public Transform transform
		{
			get { return (Transform)components[0]; }
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get
			{
				if (!active || destroyed)
				{
					return false;
				}
				Transform parent = transform.parent;
				return parent != null ? parent.gameObject.activeInHierarchy : !prefab;
			}
		}

		public void SetActive(bool value)
		{
			active = value;
			Engine.Wake(this);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			if (activeInHierarchy)
			{
				Engine.Awake(component as MonoBehaviour);
			}
			return component;
		}

		/// <summary>Returns the first component of the type, adding one where it is missing.</summary>
		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component component in components)
			{
				if (type.IsInstanceOfType(component))
				{
					return component;
				}
			}
			return AddComponent(type);
		}

		/// <summary>Only the components that are there; nothing is added.</summary>
		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component component in components)
			{
				if (component is T)
				{
					found.Add((T)(object)component);
				}
			}
			return found.ToArray();
		}

		/// <summary>The first active object in the scene with this name.</summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.AllObjects())
			{
				if (go.name == name && go.activeInHierarchy)
				{
					return go;
				}
			}
			return null;
		}

		/// <summary>Calls the named method, public or not, on every MonoBehaviour of this object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
			{
				Engine.Call(behaviour, methodName, value);
			}
		}

		internal GameObject Clone(string cloneName)
		{
			GameObject copy = new GameObject(cloneName);
			copy.active = active;
			Transform from = transform;
			RectTransform to = (RectTransform)copy.transform;
			to.localPosition = from.localPosition;
			to.localScale = from.localScale;
			to.localRotation = from.localRotation;
			to.sizeDelta = ((RectTransform)from).sizeDelta;
			for (int i = 1; i < components.Count; i++)
			{
				Component component = (Component)components[i].ShallowCopy();
				component.gameObject = copy;
				MonoBehaviour behaviour = component as MonoBehaviour;
				if (behaviour != null)
				{
					behaviour.awoken = false;
					behaviour.started = false;
				}
				copy.components.Add(component);
			}
			foreach (Transform child in from.children)
			{
				child.gameObject.Clone(child.name).transform.SetParent(to);
			}
			return copy;
		}

		internal void DestroyTree()
		{
			destroyed = true;
			foreach (Component component in components)
			{
				component.OnDestroyed();
			}
			foreach (Transform child in transform.children.ToArray())
			{
				child.gameObject.DestroyTree();
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal virtual void OnDestroyed()
		{
			destroyed = true;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		internal override void OnDestroyed()
		{
			if (awoken && !destroyed)
			{
				Engine.Call(this, "OnDestroy");
			}
			base.OnDestroyed();
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Quaternion localRotation { get; set; } = Quaternion.identity;

		public Transform parent { get; private set; }

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		/// <summary>The rotation in the scene: the parents' rotations applied to the local one.</summary>
		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
			set
			{
				Quaternion look = Quaternion.LookRotation(value);
				localRotation = parent == null ? look : Quaternion.Inverse(parent.rotation) * look;
			}
		}

		/// <summary>
		/// Local position, scale and rotation are kept as they are; the game sets them after each
		/// move.
		/// </summary>
		public void SetParent(Transform newParent)
		{
			if (parent != null)
			{
				parent.children.Remove(this);
			}
			else
			{
				Engine.roots.Remove(gameObject);
			}
			parent = newParent;
			if (newParent != null)
			{
				newParent.children.Add(this);
			}
			else if (!gameObject.destroyed)
			{
				Engine.roots.Add(gameObject);
			}
			Engine.Wake(gameObject);
		}

		/// <summary>Finds a descendant by a '/'-separated path, making a blank active child where one is missing.</summary>
		public Transform FindChild(string path)
		{
			return Walk(path, true);
		}

		/// <summary>Finds a descendant by a '/'-separated path, null where one is missing, making nothing (the start's show).</summary>
		public Transform Find(string path)
		{
			return Walk(path, false);
		}

		private Transform Walk(string path, bool make)
		{
			Transform current = this;
			foreach (string part in path.Split('/'))
			{
				Transform next = current.children.Find(child => child.name == part);
				if (next == null && !make)
				{
					return null;
				}
				if (next == null)
				{
					next = new GameObject(part).transform;
					next.SetParent(current);
				}
				current = next;
			}
			return current;
		}

		public void SetSiblingIndex(int index)
		{
			List<Transform> siblings = parent != null ? parent.children : null;
			if (siblings == null)
			{
				return;
			}
			siblings.Remove(this);
			siblings.Insert(Math.Max(0, Math.Min(index, siblings.Count)), this);
		}

		public void SetAsLastSibling()
		{
			SetSiblingIndex(int.MaxValue);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta { get; set; }
	}
}
