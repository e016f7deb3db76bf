// Stand-in for UnityEngine's GameObject: the scene is the list of objects made and not destroyed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool keptOnLoad;
		internal bool destroyed;
		private bool self = true;

		public string tag = "Untagged";
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return self; } }
		public bool activeInHierarchy
		{
			get { return self && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		public void SetActive(bool value)
		{
			self = value;
		}

		public void SetActiveRecursively(bool state)
		{
			self = state;
			foreach (Transform child in transform.children) child.gameObject.SetActiveRecursively(state);
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
			{
				if (component is T found) return found;
			}
			return null;
		}

		/// <summary>The first component whose class, or a base class, has this name.</summary>
		public Component GetComponent(string type)
		{
			foreach (Component component in components)
			{
				for (Type t = component.GetType(); t != null; t = t.BaseType)
				{
					if (t.Name == type) return component;
				}
			}
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			// Awake is not called here, unlike Unity, which calls it as the component is added to
			// an active object.
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public void SendMessage(string methodName)
		{
			Send(methodName, new object[0]);
		}

		public void SendMessage(string methodName, object value)
		{
			Send(methodName, new object[] { value });
		}

		private void Send(string methodName, object[] args)
		{
			bool received = false;
			foreach (Component component in components.ToArray())
			{
				if (component is MonoBehaviour && EngineHost.Call(component, methodName, args)) received = true;
			}
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>The first active object of that name.</summary>
		public static GameObject Find(string name)
		{
			// A name with '/' is matched as a plain name here, unlike Unity, which reads it as a
			// path through the hierarchy.
			foreach (GameObject go in scene)
			{
				if (go.name == name && go.activeInHierarchy) return go;
			}
			return null;
		}

		internal void Remove()
		{
			destroyed = true;
			scene.Remove(this);
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Remove();
			if (transform.parent != null) transform.parent.children.Remove(transform);
		}
	}
}
