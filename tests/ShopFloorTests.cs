/*
 * Tests a shop scene by building it, tapping screen points through EngineHost.Tap and stepping
 * frames with RunFrame or RunFramesUntil, then reading the flags on the player and the customers.
 * Each test starts from Fresh.Start and one settled frame. The tests cover serving each customer
 * type, equipment bonuses read from the saved profile, ignoring taps while a customer is being
 * served, rebinding bones, and a waypoint walk loop.
 */
using System.Collections.Generic;
using Example;
using UnityEngine;
using Xunit;
using PState = PlayerMoveController.PState;
using CState = PlayerMoveController.CState;

public class ShopFloorTests
{
	/// <summary>
	/// xUnit creates a new instance for every test, so Fresh.Start runs before each one.
	/// </summary>
	public ShopFloorTests()
	{
		Fresh.Start();
	}

	/// <summary>
	/// Runs one frame of Program.FrameTime after Build, so assertions see the scene after its first
	/// update.
	/// </summary>
	private static Store StartStore()
	{
		Store store = Store.Build();
		EngineHost.RunFrame(Program.FrameTime);
		return store;
	}

	private static NPCControl Customer(Store store, string name)
	{
		return store.customers.Find(c => c.name == name);
	}

	/// <summary>
	/// Marks an item owned: "Accessory" sets HasItem to 1 and any other kind sets the equipment's
	/// Status to 1. The change is then saved.
	/// </summary>
	private static void Own(string kind, string id)
	{
		if (kind == "Accessory") DataManager.shopProfile.storeAccessories.Find(a => a.id == id).HasItem = 1;
		else DataManager.shopProfile.equipments.Find(e => e.id == id).Status = 1;
		DataManager.SaveData();
	}

	[Fact]
	public void StoreSceneServesEachCustomerTappedThenStopsAtTimeUp()
	{
		// Six taps run in order, and their output is checked in pieces below.
		string output = Fresh.Output(() => Store.Run(new[] { "0,9", "-6,6", "6,6", "6,-6", "-6,-6", "0,-8" }));

		// The first tap moves the player to (0, 0, 9) and opens the door. The second tap puts the
		// player at (-6, 0, 4) and the door is closed again.
		Assert.Contains("tap 0,9: Idle, clear None, at (0.00, 0.00, 9.00)\ndoor open: True", output);
		Assert.Contains("tap -6,6: Idle, clear None, at (-6.00, 0.00, 4.00)\ndoor open: False", output);
		Assert.Contains("Buyer: clearBuyBook", output);
		Assert.Contains("Asker: clearAskInfo", output);
		Assert.Contains("DeliveryMan: clearDelivery", output);
		Assert.Contains("CryingCustomer: clearCrying", output);
		Assert.Contains("PlayingKid: isPlaying clearKidPlaying", output);
		Assert.EndsWith("time up: player active False\n", output);
	}

	[Fact]
	public void EquipmentBonusesComeFromTheSavedShopProfile()
	{
		Own("Accessory", "scanner");
		Own("Equipment", "Shoes2");
		Own("Equipment", "Body1");
		// Swapping in a new in-memory profile means the bonuses below can only come from the saved
		// data.
		DataManager.shopProfile = new ShopProfile();

		Store store = StartStore();

		Assert.Equal(0.5f, store.player.timeClearCounter);
		Assert.Equal(2f, store.cashier.GetComponent<Animation>()["Cashier"].speed);
		Assert.Equal(6f, store.player.charSetting.Speed);
		// Compares to 4 decimal places because these values are derived floats.
		Assert.Equal(1.2f, store.player.timeClearCrying, 4);
		Assert.Equal(0.7f, store.player.timeClearRunning, 4);
		Assert.Equal(1f, store.player.timeClearShelf);
	}

	[Fact]
	public void CounterIsServedAfterTimeClearCounterFromTheStandPoint()
	{
		Store store = StartStore();
		NPCControl buyer = Customer(store, "Buyer");
		EngineHost.Tap(new Vector2(-6f, 6f));

		// Waits up to 10 seconds of frames for the player to reach the counter and enter the Clear
		// state.
		Assert.True(Program.RunFramesUntil(() => store.player.playerState == (int)PState.Clear, 10f));
		Assert.Equal(store.counterStand.transform.position, store.player.transform.position);
		// Together with the next check, this places the serve between 0.9 and 1.1 seconds after
		// Clear began. During that wait the buyer stays marked isClearing.
		Assert.False(Program.RunFramesUntil(() => buyer.clearBuyBook, 0.9f));
		Assert.True(buyer.isClearing);
		Assert.True(Program.RunFramesUntil(() => buyer.clearBuyBook, 0.2f));
		Assert.False(buyer.isClearing);
		Assert.False(Customer(store, "Asker").isClearing);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void DeskTappedAgainServesTheNextCustomer(bool counter)
	{
		Store store = StartStore();
		float x = counter ? -6f : 6f;
		store.TapAndSettle(x, 6f);
		// Puts a new NPC at the head of the matching queue, so the second tap must serve whoever
		// is first in the queue.
		NPCControl next = new GameObject("Next").AddComponent<NPCControl>();
		(counter ? store.gameManager.queueBuying : store.gameManager.queueAsking)[0] = next.gameObject;

		store.TapAndSettle(x, 6f);

		Assert.True(counter ? next.clearBuyBook : next.clearAskInfo);
	}

	[Fact]
	public void DeliveryBoxOpensOnceThePackageIsDelivered()
	{
		Store store = StartStore();
		NPCControl deliveryMan = Customer(store, "DeliveryMan");
		Animation animation = store.player.GetComponent<Animation>();
		EngineHost.Tap(new Vector2(6f, -6f));

		Assert.True(Program.RunFramesUntil(() => deliveryMan.clearDelivery, 10f));
		// openBox2 plays as the delivery completes, and openBox1 has not started 1.9 seconds
		// later.
		Assert.True(animation.IsPlaying("openBox2"));
		Assert.False(Program.RunFramesUntil(() => animation.IsPlaying("openBox1"), 1.9f));
	}

	[Theory]
	[InlineData(false, "Comfort")]
	[InlineData(true, "sentGift")]
	public void CryingCustomerIsComfortedOrGivenTheToy(bool haveToy, string clip)
	{
		// Owning the toy switches the expected clip from Comfort to sentGift.
		if (haveToy) Own("Accessory", "toy");
		Store store = StartStore();
		NPCControl crying = Customer(store, "CryingCustomer");
		EngineHost.Tap(new Vector2(-6f, -6f));

		Assert.True(Program.RunFramesUntil(() => store.player.clearState == (int)CState.Crying && store.player.playerState == (int)PState.Clear, 10f));
		EngineHost.RunFrame(Program.FrameTime);
		Assert.True(store.player.GetComponent<Animation>().IsPlaying(clip));
		Assert.False(crying.clearable);
		store.Settle();
		Assert.True(crying.clearCrying);
		// After settling, the player stands at the crying customer's BackPoint child.
		Assert.Equal(crying.transform.FindChild("BackPoint").position, store.player.transform.position);
	}

	[Theory]
	[InlineData(true, true)]
	[InlineData(false, false)]
	public void KidIsCaughtOnlyWhileStillPlaying(bool stillPlaying, bool caught)
	{
		Store store = StartStore();
		NPCControl kid = Customer(store, "PlayingKid");
		EngineHost.Tap(new Vector2(0f, -8f));
		EngineHost.RunFrame(Program.FrameTime);
		// Set one frame after the tap. The kid is caught only if still playing, which leaves
		// clearState at Running instead of None.
		kid.isPlaying = stillPlaying;
		store.Settle();

		Assert.Equal(caught, kid.clearKidPlaying);
		Assert.False(kid.clearable);
		Assert.Equal((int)(caught ? CState.Running : CState.None), store.player.clearState);
	}

	[Fact]
	public void TapWhileACustomerIsServedIsIgnored()
	{
		Store store = StartStore();
		EngineHost.Tap(new Vector2(-6f, -6f));
		Assert.True(Program.RunFramesUntil(() => store.player.playerState == (int)PState.Clear && store.player.clearState == (int)CState.Crying, 10f));
		EngineHost.RunFrame(Program.FrameTime);

		// A counter tap made while the crying customer is being served must not serve the buyer or
		// change clearState.
		store.TapAndSettle(-6f, 6f);

		Assert.True(Customer(store, "CryingCustomer").clearCrying);
		Assert.False(Customer(store, "Buyer").clearBuyBook);
		Assert.Equal((int)CState.Crying, store.player.clearState);
	}

	[Fact]
	public void EquipmentRebindsBonesByNameAndParentsARigidItem()
	{
		Store store = StartStore();

		Assert.Equal(store.playerBones, store.bodyMesh.bones);
		// The rigid item hangs from bone 2 with zero local offset, so its world position equals
		// the bone's.
		Assert.Same(store.playerBones[2], store.rigidItem.transform.parent);
		Assert.Equal(Vector3.zero, store.rigidItem.transform.localPosition);
		Assert.Equal(store.playerBones[2].position, store.rigidItem.transform.position);
	}

	[Fact]
	public void WalkLoopGoesRoundItsWaypointsAndOpensTheDoorOnTheWay()
	{
		Walk walk = Walk.Build();
		List<int> reached = new List<int>();
		List<float> reachedAt = new List<float>();
		List<float> doorOpens = new List<float>();

		// Runs 16 seconds, recording each waypoint index with its time, and the time of each door
		// opening.
		walk.Run(16f, (i, t) => { reached.Add(i); reachedAt.Add(t); }, doorOpens.Add);

		// The loop wraps from waypoint 3 back to 0. The door opens once between the first two
		// waypoints and again after the return to 0.
		Assert.Equal(new[] { 0, 1, 2, 3, 0 }, reached);
		Assert.Equal(2, doorOpens.Count);
		Assert.InRange(doorOpens[0], reachedAt[0], reachedAt[1]);
		Assert.InRange(doorOpens[1], reachedAt[4], 16f);
	}
}
