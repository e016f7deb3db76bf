// Stand-ins for UnityEngine's components: Component, Behaviour, MonoBehaviour, Transform, Collider,
// Camera, Animation and SkinnedMeshRenderer, with only what the scripts use.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent(string type)
		{
			return gameObject.GetComponent(type);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>Runs the routine to its first yield at once; the host's frames run the rest.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return EngineHost.StartCoroutine(this, routine);
		}
	}

	/// <summary>Positions and angles add up along the parents; there is no rotation of children.</summary>
	public class Transform : Component
	{
		private Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Vector3 localEulerAngles;
		public Vector3 localScale = Vector3.one;

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Vector3 eulerAngles
		{
			get { return parentTransform == null ? localEulerAngles : parentTransform.eulerAngles + localEulerAngles; }
			set { localEulerAngles = parentTransform == null ? value : value - parentTransform.eulerAngles; }
		}

		/// <summary>Setting the parent keeps the world position, as Unity does.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = world;
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Transform FindChild(string name)
		{
			foreach (Transform child in children)
			{
				if (child.name == name) return child;
			}
			return null;
		}
	}

	/// <summary>A box of the given size round its object's position.</summary>
	public class Collider : Component
	{
		public Vector3 size = Vector3.one;
	}

	/// <summary>A top-down camera: a screen point (x, y) is the ray straight down through
	/// (camera.x + x, camera.z + y).</summary>
	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.scene)
				{
					Camera camera = go.GetComponent<Camera>();
					if (go.tag == "MainCamera" && go.activeInHierarchy && camera != null) return camera;
				}
				return null;
			}
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 p = transform.position;
			return new Ray(new Vector3(p.x + position.x, p.y, p.z + position.y), new Vector3(0f, -1f, 0f));
		}
	}

	public class AnimationState
	{
		public float speed = 1f;
		public WrapMode wrapMode;
	}

	/// <summary>Every clip is a blank placeholder one second long; one clip plays at a time.</summary>
	public class Animation : Behaviour
	{
		private Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		private string playing;
		private double startTime;

		public AnimationState this[string name]
		{
			get
			{
				AnimationState state;
				if (!states.TryGetValue(name, out state)) states[name] = state = new AnimationState();
				return state;
			}
		}

		/// <summary>Starts the clip and stops the others; a clip already playing goes on.</summary>
		public void Play(string animation)
		{
			if (IsPlaying(animation)) return;
			playing = animation;
			startTime = EngineHost.time;
		}

		public void CrossFade(string animation, float fadeLength)
		{
			Play(animation);
		}

		public bool IsPlaying(string name)
		{
			if (name != playing) return false;
			AnimationState state = this[name];
			if (state.wrapMode == WrapMode.Loop || state.wrapMode == WrapMode.ClampForever) return true;
			return (EngineHost.time - startTime) * state.speed < 1.0;
		}
	}

	public class SkinnedMeshRenderer : Component
	{
		public Transform[] bones = new Transform[0];
	}
}
