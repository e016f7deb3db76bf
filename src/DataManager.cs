/*
 * Keeps the game's data in static fields shared by every script. Start loads the five profiles and
 * then the ten configurations, each by passing a file's text to the object's Init. SaveData writes
 * the five profiles back as XML under persistentDataPath, in the files ReadProfile looks for
 * first, so a later LoadProfile reads the saved copies instead of the shipped ones.
 */
using UnityEngine;
using System.IO;

/// <summary>
/// Holds the player's save data and the game's configuration. The profiles load from the save
/// folder where they were saved, else from their shipped defaults; the configs from the shipped
/// files.
/// </summary>
public class DataManager : MonoBehaviour {

	public static PlayerProfile playerProfile = new PlayerProfile();
	public static LevelProfile levelProfile = new LevelProfile();
	public static ShopProfile shopProfile = new ShopProfile();
	public static StoryProfile storyProfile = new StoryProfile();
	public static AchievementProfile achievement = new AchievementProfile();

	public static AppConfig appConfig = new AppConfig();
	public static DialogConfig dialogConfig = new DialogConfig();
	public static ItemConfig itemConfig = new ItemConfig();
	public static LevelConfig levelConfig = new LevelConfig();
	public static LevelNameConfig levelNameConfig = new LevelNameConfig();
	public static NpcConfig npcConfig = new NpcConfig();
	public static NpcEventConfig npcEventConfig = new NpcEventConfig();
	public static NpcPersonConfig npcPersonConfig = new NpcPersonConfig();
	public static NpcStageConfig npcStageConfig = new NpcStageConfig();
	public static ShopConfig shopConfig = new ShopConfig();

	void Start(){
		LoadProfile();
		LoadConfig();
	}

	public static void LoadProfile(){
		playerProfile.Init(ReadProfile("PlayerProfile"));
		levelProfile.Init(ReadProfile("LevelProfile"));
		shopProfile.Init(ReadProfile("ShopProfile"));
		storyProfile.Init(ReadProfile("StoryProfile"));
		achievement.Init(ReadProfile("AchievementProfile"));
	}

	public static void SaveData(){
		// Creating the folder first lets the writes succeed on a first save; when the folder
		// already exists the call does nothing.
		Directory.CreateDirectory(Application.persistentDataPath);
		WriteProfile("PlayerProfile", playerProfile.GetXML());
		WriteProfile("LevelProfile", levelProfile.GetXML());
		WriteProfile("ShopProfile", shopProfile.GetXML());
		WriteProfile("StoryProfile", storyProfile.GetXML());
		WriteProfile("AchievementProfile", achievement.GetXML());
	}

	public static void LoadConfig(){
		appConfig.Init(ReadResource("AppConfig"));
		dialogConfig.Init(ReadResource("DialogConfig"));
		itemConfig.Init(ReadResource("ItemConfig"));
		levelConfig.Init(ReadResource("LevelConfig"));
		levelNameConfig.Init(ReadResource("LevelNameConfig"));
		npcConfig.Init(ReadResource("NpcConfig"));
		npcEventConfig.Init(ReadResource("NpcEventConfig"));
		npcPersonConfig.Init(ReadResource("NpcPersonConfig"));
		npcStageConfig.Init(ReadResource("NpcStageConfig"));
		shopConfig.Init(ReadResource("ShopConfig"));
	}

	/// <summary>
	/// The text of a file shipped in Resources, by its name without extension.
	/// </summary>
	public static string ReadResource(string name){
		TextAsset asset = Resources.Load(name, typeof(TextAsset)) as TextAsset;
		// When no TextAsset has that name, asset is null and reading its text throws.
		return asset.text;
	}

	private static string ReadProfile(string name){
		// The file is the name plus .xml, e.g. PlayerProfile.xml, the same path WriteProfile
		// writes, which pairs each save with its load.
		string path = Path.Combine(Application.persistentDataPath, name + ".xml");
		if(File.Exists(path)) return File.ReadAllText(path);
		// Without a saved file, the shipped Resources text of the same name, without extension, is
		// used.
		return ReadResource(name);
	}

	private static void WriteProfile(string name, string xml){
		File.WriteAllText(Path.Combine(Application.persistentDataPath, name + ".xml"), xml);
	}
}
