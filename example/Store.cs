// The shop floor: a top-down camera over a floor, the Counter, AskInfo desk, DeliveryPoint,
// StandPoint and PlayingPoint, each with a customer, the door's Sensor, and the Player.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Example
{
	/// <summary>
	/// Builds the shop as objects carrying the game's components and drives it by taps. Build lays
	/// out the desks, customers and player, and Run taps each given screen point, waits for the
	/// player to finish, then prints the player's state and every customer's flags.
	/// </summary>
	public class Store
	{
		public PlayerMoveController player;
		public GameManager gameManager;
		public GameObject cashier;
		public GameObject sensor;
		public GameObject counterStand;
		public GameObject floor;
		public List<NPCControl> customers = new List<NPCControl>();
		public Transform[] playerBones;
		public SkinnedMeshRenderer bodyMesh;
		public GameObject rigidItem;

		public static Store Build()
		{
			Store store = new Store();
			Program.Make("DatabaseListener", Vector3.zero).AddComponent<DataManager>();
			GameObject camera = Program.Make("Main Camera", new Vector3(0f, 20f, 0f));
			camera.tag = "MainCamera";
			camera.AddComponent<Camera>();
			// The floor's box is 1 unit high round y = -0.5, so its top is at y = 0, where the
			// customers and stand points sit.
			store.floor = Box("Floor", new Vector3(0f, -0.5f, 0f), new Vector3(40f, 1f, 40f));
			store.gameManager = Program.Make("GameManager", Vector3.zero).AddComponent<GameManager>();
			store.cashier = Program.Make("Cashier", new Vector3(-6f, 0f, 8f));
			store.cashier.AddComponent<Animation>();
			store.sensor = Program.Make("Sensor", new Vector3(0f, 0f, 12f));
			store.sensor.AddComponent<DoorSensor>();
			store.sensor.AddComponent<Animation>();

			// ServicePoint returns the stand point, not the desk, so counterStand is where the
			// player stands at the counter, (-6, 0, 4).
			store.counterStand = ServicePoint(store, "Counter", new Vector3(-6f, 0.5f, 6f), new Vector3(-6f, 0f, 4f), store.gameManager.queueBuying, "Buyer");
			ServicePoint(store, "AskInfo", new Vector3(6f, 0.5f, 6f), new Vector3(6f, 0f, 4f), store.gameManager.queueAsking, "Asker");
			ServicePoint(store, "DeliveryPoint", new Vector3(6f, 0.5f, -6f), new Vector3(4f, 0f, -6f), store.gameManager.queueDeliver, "DeliveryMan");
			NPCControl crying = NpcPoint(store, "StandPoint", new Vector3(-6f, 0.5f, -6f), "CryingCustomer");
			crying.npcState = NPCControl.StateBehaviour.Crying;
			NPCControl kid = NpcPoint(store, "PlayingPoint", new Vector3(0f, 0.5f, -8f), "PlayingKid");
			kid.isPlaying = true;

			GameObject playerObject = Program.Make("Player", Vector3.zero);
			playerObject.layer = 9;
			playerObject.AddComponent<Animation>();
			store.playerBones = Skeleton(playerObject);
			playerObject.AddComponent<SkinnedMeshRenderer>().bones = store.playerBones;
			store.player = playerObject.AddComponent<PlayerMoveController>();
			store.player.getGameManager = store.gameManager;
			// Speed is in units a second: at 4, a 1/30 s frame moves the player about 0.13 units.
			store.player.charSetting.Speed = 4f;
			store.player.timeClearCounter = 1f;
			store.player.timeClearShelf = 1f;
			store.player.timeClearAskInfo = 1f;
			store.player.timeClearDelivery = 2.5f;
			store.player.timeClearCrying = 1.5f;
			store.player.timeClearSitting = 1.5f;
			store.player.timeClearRunning = 1f;
			store.player.timeClearTalking = 1.5f;

			// Body1 gets its own three-bone skeleton, named like the player's, and names the
			// Player as its target. The Book names the player's Hand_R bone with isCopyBones off.
			GameObject body = Program.Make("Body1", Vector3.zero);
			store.bodyMesh = body.AddComponent<SkinnedMeshRenderer>();
			store.bodyMesh.bones = Skeleton(body);
			body.AddComponent<PlayerEquipment>().targetName = "Player";
			store.rigidItem = Program.Make("Book", new Vector3(3f, 0f, 3f));
			PlayerEquipment item = store.rigidItem.AddComponent<PlayerEquipment>();
			item.targetName = "Hand_R";
			item.isCopyBones = false;
			return store;
		}

		private static GameObject Box(string tag, Vector3 position, Vector3 size)
		{
			GameObject go = Program.Make(tag, position);
			go.tag = tag;
			// The collider is a box of this size round the position: a desk 1 high centred at y =
			// 0.5 spans y 0 to 1.
			go.AddComponent<Collider>().size = size;
			return go;
		}

		private static NPCControl Customer(Store store, string name, Vector3 position)
		{
			NPCControl npc = Program.Make(name, position).AddComponent<NPCControl>();
			// Every customer made here is listed so that Run prints its flags after each tap.
			store.customers.Add(npc);
			return npc;
		}

		/// <summary>A desk the player serves from its stand point, with one customer queuing.</summary>
		private static GameObject ServicePoint(Store store, string tag, Vector3 position, Vector3 stand, List<GameObject> queue, string customer)
		{
			GameObject point = Box(tag, position, new Vector3(2f, 1f, 2f));
			GameObject standPoint = Program.Make(tag + "Stand", stand);
			point.AddComponent<StandPointControl>().standPlayerPoint = standPoint;
			// The customer stands 2 units beyond the desk at floor height. The Counter at (-6,
			// 0.5, 6) puts the Buyer at (-6, 0, 8), across from its stand point at (-6, 0, 4).
			queue.Add(Customer(store, customer, position + new Vector3(0f, -0.5f, 2f)).gameObject);
			return standPoint;
		}

		/// <summary>A point where a clearable customer stands, with a BackPoint 2 units behind it.</summary>
		private static NPCControl NpcPoint(Store store, string tag, Vector3 position, string customer)
		{
			GameObject point = Box(tag, position, new Vector3(2f, 1f, 2f));
			NPCControl npc = Customer(store, customer, position + new Vector3(0f, -0.5f, 0f));
			npc.clearable = true;
			// Make sets the parent before the position, and the parent setter keeps world
			// positions, so the BackPoint lands at the customer plus (0, 0, 2), e.g. (-6, 0, -4)
			// for StandPoint.
			Program.Make("BackPoint", npc.transform.position + new Vector3(0f, 0f, 2f), npc.gameObject);
			point.AddComponent<NpcStandPoint>().npc = npc.gameObject;
			return npc;
		}

		private static Transform[] Skeleton(GameObject owner)
		{
			GameObject hips = Program.Make("Hips", owner.transform.position + new Vector3(0f, 1f, 0f), owner);
			GameObject spine = Program.Make("Spine", hips.transform.position + new Vector3(0f, 0.5f, 0f), hips);
			// Each bone is a child of the one before. For an owner at the origin this gives Hips
			// (0, 1, 0), Spine (0, 1.5, 0) and Hand_R (0.5, 1.5, 0). FindChild searches only
			// direct children, so Hand_R is reached only through Spine.
			GameObject hand = Program.Make("Hand_R", spine.transform.position + new Vector3(0.5f, 0f, 0f), spine);
			return new Transform[] { hips.transform, spine.transform, hand.transform };
		}

		/// <summary>Taps at a screen point, then settles.</summary>
		public void TapAndSettle(float x, float y)
		{
			EngineHost.Tap(new Vector2(x, y));
			// RunFramesUntil checks its condition before running any frame, so without this frame
			// a player still idle from before the tap would end Settle at once.
			EngineHost.RunFrame(Program.FrameTime);
			Settle();
		}

		/// <summary>Runs frames until the player is idle with nothing being served, 30 s at most.</summary>
		public void Settle()
		{
			// 30 s is 900 frames with no sleep between them, and the result is dropped, so
			// reaching the limit goes unreported.
			Program.RunFramesUntil(() => player.playerState == (int)PlayerMoveController.PState.Idle && EngineHost.RunningCoroutines == 0, 30f);
		}

		public static string Flags(NPCControl npc)
		{
			// Only the public bool fields NPCControl itself declares are read, so npcState is left
			// out. A customer with clearable and clearCrying set prints as 'CryingCustomer:
			// clearable clearCrying'.
			IEnumerable<string> set = typeof(NPCControl).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
				.Where(f => f.FieldType == typeof(bool) && (bool)f.GetValue(npc)).Select(f => f.Name);
			return npc.name + ": " + string.Join(" ", set);
		}

		public static void Run(string[] taps)
		{
			EngineHost.Restart();
			Store store = Build();
			EngineHost.RunFrame(Program.FrameTime);
			PlayerMoveController player = store.player;
			foreach (string tap in taps)
			{
				// Each tap is 'X,Y'. The camera at (0, 20, 0) looks straight down, so tap -6,6
				// casts a ray through world x = -6, z = 6, onto the Counter desk.
				float[] point = tap.Split(',').Select(float.Parse).ToArray();
				store.TapAndSettle(point[0], point[1]);
				Console.WriteLine("tap {0}: {1}, clear {2}, at {3}", tap, (PlayerMoveController.PState)player.playerState,
					(PlayerMoveController.CState)player.clearState, player.transform.position);
				Console.WriteLine("door open: " + store.sensor.GetComponent<Animation>().IsPlaying("Open"));
				foreach (NPCControl npc in store.customers) Console.WriteLine("  " + Flags(npc));
			}
			// Time is forced up and one frame run so that the last line shows whether the player
			// object was deactivated.
			store.gameManager.isTimeUp = true;
			EngineHost.RunFrame(Program.FrameTime);
			Console.WriteLine("time up: player active " + player.gameObject.activeSelf);
		}
	}
}
