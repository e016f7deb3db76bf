// Stand-in for UnityEngine's Object and ScriptableObject, and the attributes the scripts carry.
using System;

namespace UnityEngine
{
	public class Object
	{
		private string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>A GameObject leaves the scene with its children; a component leaves its object.</summary>
		public static void Destroy(Object obj)
		{
			GameObject go = obj as GameObject;
			Component component = obj as Component;
			if (go != null) go.Remove();
			else if (component != null) component.gameObject.components.Remove(component);
		}

		/// <summary>The object is kept when Application.LoadLevel clears the scene.</summary>
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go != null) go.keptOnLoad = true;
		}
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject, new()
		{
			T instance = new T();
			EngineHost.Call(instance, "Awake");
			return instance;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type)
		{
		}
	}
}
