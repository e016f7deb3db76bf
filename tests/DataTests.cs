/*
 * Exercises the data layer under the stub engine: configs read from the shipped files, XML round
 * trips through GetXML and Init, default and saved profiles, achievements, localised texts, shop
 * lists and the build manifest. xUnit builds a new instance for each test, so the constructor's
 * Fresh.Start gives every test an empty scene and PlayerPrefs, default profiles and a save folder
 * of its own.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityCloud;
using UnityEngine;
using Xunit;

public class DataTests
{
	public DataTests()
	{
		Fresh.Start();
	}

	/// <summary>
	/// The folder is the one Fresh.Start picked for this test, so the path is only valid after the
	/// constructor has run.
	/// </summary>
	private static string SavedFile(string name)
	{
		return Path.Combine(Application.persistentDataPath, name + ".xml");
	}

	[Fact]
	public void LoadConfigLoadsEveryShippedConfig()
	{
		// A value unlike the shipped one, so the first check fails unless LoadConfig replaces what
		// appConfig held.
		DataManager.appConfig.appKey = "stale";

		DataManager.LoadConfig();

		Assert.Equal(string.Empty, DataManager.appConfig.appKey);
		// Each line samples one loaded config, so a config left unloaded fails on its own line.
		Assert.Equal("Boy", DataManager.dialogConfig.dialog[0].NPC);
		Assert.Equal(1, DataManager.itemConfig.Items[0].Speed);
		Assert.Equal(100, DataManager.levelConfig.levels[1].exp);
		Assert.Equal(1, DataManager.levelNameConfig.weeks[0].Unlock);
		Assert.Equal(50, DataManager.npcConfig.personConfigList[0].MaxMoney);
		Assert.Equal(2, DataManager.npcEventConfig.actionEventList[0].NextEvents.Count);
		Assert.Equal("BuyBook", DataManager.npcPersonConfig.personConfigList[0].eventEffect[0].Name);
		Assert.Equal(6f, DataManager.npcStageConfig.stageLevel[0].createTime.Maximum);
		Assert.Equal("scanner", DataManager.shopConfig.shopAccessories[0].id);
	}

	[Fact]
	public void ConfigsAndProfilesSurviveGetXmlThenInit()
	{
		// Objects built in memory are written by GetXML and read by Init into new instances; the
		// checks reach the innermost values, such as the 0.25 chance two lists deep and the 1.5
		// effect inside a person.
		NpcEventConfig events = new NpcEventConfig();
		events.actionEventList.Add(new ActionEvent("Enter", "Shelf", 2f, "read", new List<EventChance> { new EventChance("Leave", 0.25f) }, "Reading"));
		NpcPersonConfig persons = new NpcPersonConfig();
		persons.personConfigList.Add(new PersonConfig("Girl", "2", 0.5f, 1f, 0.5f, 0.5f, "10"));
		persons.personConfigList[0].eventEffect = new List<ActionEventEffect> { new ActionEventEffect("Happy", 1.5f) };
		AppConfig app = new AppConfig();
		app.serverURL = "http://localhost/";
		ShopProfile shop = new ShopProfile();
		shop.myJewel = 3;
		shop.equipments.Add(new Equipment("Body2", "Body"));

		NpcEventConfig eventsAgain = new NpcEventConfig();
		eventsAgain.Init(events.GetXML());
		NpcPersonConfig personsAgain = new NpcPersonConfig();
		personsAgain.Init(persons.GetXML());
		AppConfig appAgain = new AppConfig();
		appAgain.Init(app.GetXML());
		ShopProfile shopAgain = new ShopProfile();
		shopAgain.Init(shop.GetXML());

		Assert.Equal(0.25f, eventsAgain.actionEventList[0].NextEvents[0].Chance);
		Assert.Equal(1.5f, personsAgain.personConfigList[0].eventEffect[0].AddValue);
		Assert.Equal("http://localhost/", appAgain.serverURL);
		Assert.Equal(3, shopAgain.myJewel);
		Assert.Equal("Body", shopAgain.equipments[0].Type);
	}

	[Theory]
	[InlineData("<ItemConfig><Items><Item id=\"x\">")]
	[InlineData("<ShopConfig />")]
	public void MalformedXmlThrowsAndLeavesTheObjectAsItWas(string xml)
	{
		ItemConfig config = new ItemConfig();
		config.Items.Add(new Item("Shoes3", 3, 0, 0, 0, 0));
		List<Item> before = config.Items;

		// Both inputs must throw: the first is cut off inside an element, the second is a whole
		// document with the root of another type.
		Assert.Throws<InvalidOperationException>(() => config.Init(xml));

		// The same list object, not just equal contents, must remain, so Init may not replace
		// Items before the parse has succeeded.
		Assert.Same(before, config.Items);
		Assert.Equal("Shoes3", config.Items[0].id);
	}

	[Fact]
	public void ProfilesLoadDefaultsOnAFirstRunAndTheSavedFilesAfter()
	{
		// Fresh.Start named a folder that does not exist yet, so its LoadProfile found no saved
		// files and every profile here holds its defaults: English, nine equipments, no accessory
		// owned, no levels.
		Assert.False(Directory.Exists(Application.persistentDataPath));
		Assert.Equal("EN", DataManager.playerProfile.profile[0].Language);
		Assert.Equal(9, DataManager.shopProfile.equipments.Count);
		Assert.All(DataManager.shopProfile.storeAccessories, a => Assert.Equal(0, a.HasItem));
		Assert.Empty(DataManager.levelProfile.levelList);

		DataManager.shopProfile.myMoney = 50;
		DataManager.storyProfile.storyList.Add(new Story(1, 1));
		// SaveData writes the profiles, then the values are spoiled in memory so that only
		// LoadProfile can bring back 50 and the story entry; the achievement file is checked too,
		// though achievements were not changed.
		DataManager.SaveData();
		DataManager.shopProfile.myMoney = 0;
		DataManager.storyProfile.storyList.Clear();
		DataManager.LoadProfile();

		Assert.Equal(50, DataManager.shopProfile.myMoney);
		Assert.Equal(1, DataManager.storyProfile.storyList[0].hasPass);
		Assert.True(File.Exists(SavedFile("AchievementProfile")));
	}

	[Fact]
	public void AchievementReportedAfterAStartIsSavedUnlocked()
	{
		GameObject listener = new GameObject("DatabaseListener");
		listener.AddComponent<DataManager>();
		AchievementManager manager = listener.AddComponent<AchievementManager>();
		// One frame runs the Start of both components before any report is made.
		EngineHost.RunFrame(0.1f);

		// Reaching 100 unlocks HappyShop and saves it, while the output has no posting line.
		string output = Fresh.Output(() => manager.ReportAchievement("HappyShop", 100f));

		Assert.True(manager.isAchievementUnlock("HappyShop"));
		Assert.False(manager.isAchievementUnlock("FirstSale"));
		Assert.Contains("<Achievement id=\"HappyShop\" unlock=\"true\" />", File.ReadAllText(SavedFile("AchievementProfile")));
		Assert.DoesNotContain("posted", output);
		// With the FacebookConnected key present, even at 0, reporting FirstSale at progress 0 is
		// expected to print a posting line.
		PlayerPrefs.SetInt("FacebookConnected", 0);
		Assert.Contains("posted achievement FirstSale", Fresh.Output(() => manager.ReportAchievement("FirstSale", 0f)));
	}

	[Fact]
	public void AchievementsOfflineUnknownOrCapitalisedStayLocked()
	{
		AchievementManager manager = new GameObject("Achievements").AddComponent<AchievementManager>();
		// With no network the report changes nothing and writes no file.
		Application.internetReachability = NetworkReachability.NotReachable;
		manager.ReportAchievement("FirstSale", 100f);
		Assert.False(manager.isAchievementUnlock("FirstSale"));
		Assert.False(File.Exists(SavedFile("AchievementProfile")));

		// Carrier data counts as reachable: an unknown id unlocks nothing, yet the profile file is
		// written.
		Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
		manager.ReportAchievement("NoSuchAchievement", 100f);
		Assert.All(DataManager.achievement.achievements, a => Assert.Equal("false", a.unlock));
		Assert.True(File.Exists(SavedFile("AchievementProfile")));

		// The capitalised value reads as locked, so the unlock check does not ignore case.
		DataManager.achievement.achievements[0].unlock = "True";
		Assert.False(manager.isAchievementUnlock(DataManager.achievement.achievements[0].id));
	}

	[Fact]
	public void TextsComeInThePlayersLanguage()
	{
		Assert.Equal("Share your shop with your friends!", TextManager.GetText("Cheer_Social"));

		// Changing Language on the loaded profile is enough; the next GetText call answers in the
		// new language with nothing reloaded.
		DataManager.playerProfile.profile[0].Language = "TH";

		Assert.Equal("แบ่งปันร้านของคุณกับเพื่อน ๆ สิ!", TextManager.GetText("Cheer_Social"));
	}

	[Fact]
	public void ShopListsBecomeOneEntryAnItemInKindOrder()
	{
		// Prices left unset are 0 and the shoes list is empty, so it adds no entry; kinds come in
		// the order heads, bodies, shoes, accessories, shop items, each list in its own order,
		// giving prices 10, 20, 30, 0, 500.
		List<HeadList> heads = new List<HeadList> { new HeadList { Name = new GameObject("Head1"), price = 10, jewelPrice = 1 } };
		List<BodyList> bodies = new List<BodyList> { new BodyList { Name = new GameObject("Body1"), price = 20 }, new BodyList { Name = new GameObject("Body2"), price = 30 } };
		List<ShoesList> shoes = new List<ShoesList>();
		List<AccList> accs = new List<AccList> { new AccList { Name = new GameObject("Acc1"), jewelPrice = 4 } };
		List<ShopItemList> items = new List<ShopItemList> { new ShopItemList { Name = new GameObject("scanner"), price = 500 } };
		ShopConfig config = new ShopConfig();
		ShopProfile profile = new ShopProfile();

		config.GenerateEquipmentXML(heads, bodies, shoes, accs, items);
		profile.GenerateEquipmentXML(heads, bodies, shoes, accs, items);

		string[] ids = { "Head1", "Body1", "Body2", "Acc1", "scanner" };
		string[] types = { "Head", "Body", "Body", "Acc", "Shop" };
		Assert.Equal(ids, config.shopItems.ConvertAll(i => i.id));
		Assert.Equal(types, config.shopItems.ConvertAll(i => i.Type));
		Assert.Equal(new[] { 10, 20, 30, 0, 500 }, config.shopItems.ConvertAll(i => i.Price));
		Assert.Equal(new[] { 1, 0, 0, 4, 0 }, config.shopItems.ConvertAll(i => i.JewelPrice));
		Assert.Equal(ids, profile.equipments.ConvertAll(e => e.id));
		Assert.Equal(types, profile.equipments.ConvertAll(e => e.Type));
		// Each new profile entry must have Status plus HasItem equal to 0.
		Assert.All(profile.equipments, e => Assert.Equal(0, e.Status + e.HasItem));
	}

	[Fact]
	public void BuildManifestStartsEmptyAndKeepsItsValues()
	{
		// With no manifest to load, the object starts with no values.
		BuildManifestObject manifest = BuildManifestObject.LoadCloudBuildManifest();
		Assert.Empty(manifest.ToDictionary());

		// Values are kept as strings: 7 becomes "7" and null becomes the empty string.
		manifest.SetValues(new Dictionary<string, object> { { "buildNumber", 7 }, { "branch", null } });
		manifest.SetValue("target", "linux");

		Assert.Equal("7", manifest.GetValue("buildNumber"));
		Assert.Equal(string.Empty, manifest.GetValue("branch"));
		// GetValue with a default answers a missing key with that default; without one it throws
		// KeyNotFoundException.
		Assert.Equal("none", manifest.GetValue("commit", "none"));
		Assert.Throws<KeyNotFoundException>(() => manifest.GetValue("commit"));
		// Both ToJson and ToString list keys in the order they were set, and ClearValues leaves an
		// empty JSON object.
		Assert.Equal("{\"buildNumber\":\"7\",\"branch\":\"\",\"target\":\"linux\"}", manifest.ToJson());
		Assert.Equal("[BuildManifestObject]\nbuildNumber=7\nbranch=\ntarget=linux\n", manifest.ToString());
		manifest.ClearValues();
		Assert.Equal("{}", manifest.ToJson());
	}
}
