// Does Unity's part for the game's scripts: builds the objects of the scene named by the first
// argument, gives taps, runs frames of 1/30 s and prints what the scripts did.
using System;
using System.Linq;
using UnityEngine;

namespace Example
{
	public static class Program
	{
		public const float FrameTime = 1f / 30f;

		public static int Main(string[] args)
		{
			string[] rest = args.Skip(1).ToArray();
			switch (args.Length > 0 ? args[0] : string.Empty)
			{
			case "store":
				Store.Run(rest);
				return 0;
			case "walk":
				Walk.Run(float.Parse(rest[0]));
				return 0;
			case "cheer":
				Cheer.Run(rest[0], rest[1] == "yes");
				return 0;
			case "story":
				StoryPlayer.Run(int.Parse(rest[0]), int.Parse(rest[1]), rest.Length > 2 && rest[2] == "skip");
				return 0;
			default:
				Console.WriteLine("usage: SCENE ...: store X,Y ... | walk SECONDS | cheer Review|Social|News yes|no | story ID PICTURES [skip]");
				return 1;
			}
		}

		/// <summary>A new object at that position, under parent where one is given.</summary>
		public static GameObject Make(string name, Vector3 position, GameObject parent = null)
		{
			GameObject go = new GameObject(name);
			if (parent != null) go.transform.parent = parent.transform;
			go.transform.position = position;
			return go;
		}

		/// <summary>Runs frames until done() holds, for maxSeconds at most; true when done() held.</summary>
		public static bool RunFramesUntil(Func<bool> done, float maxSeconds, bool realTime = false)
		{
			for (float t = 0f; t < maxSeconds; t += FrameTime)
			{
				if (done()) return true;
				EngineHost.RunFrame(FrameTime);
				if (realTime) System.Threading.Thread.Sleep(TimeSpan.FromSeconds(FrameTime));
			}
			return done();
		}
	}

	/// <summary>NGUI's button message: on the tap's release it sends functionName to target.</summary>
	public class ButtonMessage : MonoBehaviour
	{
		public GameObject target;
		public string functionName;

		void Update()
		{
			if (Input.GetMouseButtonUp(0)) target.SendMessage(functionName);
		}
	}
}
