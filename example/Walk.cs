// A character walking round four waypoints a unit apart, past the door's Sensor at (0.5, 0, 0).
using System;
using UnityEngine;

namespace Example
{
	public class Walk
	{
		public WalkLoop walkLoop;
		public Animation door;

		public static Walk Build()
		{
			Walk walk = new Walk();
			GameObject sensor = Program.Make("Sensor", new Vector3(0.5f, 0f, 0f));
			sensor.AddComponent<DoorSensor>();
			walk.door = sensor.AddComponent<Animation>();
			GameObject character = Program.Make("Walker", new Vector3(-0.5f, 0f, 0.5f));
			character.AddComponent<Animation>();
			walk.walkLoop = character.AddComponent<WalkLoop>();
			walk.walkLoop.character = character;
			walk.walkLoop.door = sensor.transform;
			walk.walkLoop.waypoint = new Transform[] {
				Program.Make("Waypoint0", new Vector3(0f, 0f, 0f)).transform,
				Program.Make("Waypoint1", new Vector3(1f, 0f, 0f)).transform,
				Program.Make("Waypoint2", new Vector3(1f, 0f, 1f)).transform,
				Program.Make("Waypoint3", new Vector3(0f, 0f, 1f)).transform,
			};
			return walk;
		}

		/// <summary>Runs the frames of that many seconds and calls reached(i) where the walker stands on
		/// waypoint i, by WalkLoop's own 0.01 unit, and doorOpens() where the door starts to open.</summary>
		public void Run(float seconds, Action<int, float> reached, Action<float> doorOpens)
		{
			int last = -1;
			bool open = false;
			for (float t = 0f; t < seconds; t += Program.FrameTime)
			{
				for (int i = 0; i < walkLoop.waypoint.Length; i++)
				{
					if (i != last && (walkLoop.waypoint[i].position - walkLoop.transform.position).sqrMagnitude < 0.0001f) reached(last = i, t);
				}
				EngineHost.RunFrame(Program.FrameTime);
				if (!open && door.IsPlaying("Open")) doorOpens(t);
				open = door.IsPlaying("Open");
			}
		}

		public static void Run(float seconds)
		{
			EngineHost.Restart();
			Build().Run(seconds, (i, t) => Console.WriteLine("{0:F1} s: waypoint {1} reached", t, i),
				t => Console.WriteLine("{0:F1} s: the door opens", t));
		}
	}
}
