using UnityEngine;

/// <summary>
/// The localised texts of the shipped LocalizeData, in the player's language.
/// </summary>
public class TextManager {

	private static LocalizeData localizeData;

	/// <summary>
	/// The text whose ID is key: TH where the player's first profile has Language "TH", else EN.
	/// A key with no entry gives the key itself.
	/// </summary>
	public static string GetText(string key){
		if(localizeData == null){
			localizeData = new LocalizeData();
			localizeData.Init(DataManager.ReadResource("LocalizeData"));
		}
		bool thai = DataManager.playerProfile.profile.Count > 0 && DataManager.playerProfile.profile[0].Language == "TH";
		foreach(Text text in localizeData.textList){
			if(text.ID == key) return thai ? text.TH : text.EN;
		}
		return key;
	}
}
