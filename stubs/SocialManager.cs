// Stand-in for the game's posting to the social network: it only prints the post.
using UnityEngine;

public static class SocialManager
{
	public static void PostAchievement(string id)
	{
		Debug.Log("SocialManager: posted achievement " + id);
	}
}
