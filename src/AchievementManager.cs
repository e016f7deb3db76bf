/*
 * Records achievement unlocks in the shared DataManager achievement list and saves them; the
 * object survives scene loads, and each report passes a network check and an optional social post
 * before the entry is marked.
 */
using UnityEngine;

public class AchievementManager : MonoBehaviour {
		
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(this.gameObject);
	}
	
	public void ReportAchievement(string id, float percent)
	{
		// When the network is unreachable the report is dropped, so the local unlock flag is not
		// set either.
		if(Application.internetReachability != NetworkReachability.NotReachable)
		{
			if(PlayerPrefs.HasKey("FacebookConnected"))
				SocialManager.PostAchievement(id);
			
			SetUnlockAchievement(id);
		}
	}
	
	public bool isAchievementUnlock(string id)
	{
		foreach(var a in DataManager.achievement.achievements)
		{
			if(a.id == id)
			{
				if(a.unlock == "true")
					return true;
				else
					return false;
			}
		}
		return false;
	}
	
	public void SetUnlockAchievement(string id)
	{
		foreach(var a in DataManager.achievement.achievements)
		{
			if(a.id == id)
			{
				a.unlock = "true";
				break;
			}
		}
		
		DataManager.SaveData();
	}
}
