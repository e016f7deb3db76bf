/*
 * Holds player profile records and round-trips them through XML. GetXML serializes every Profile
 * in the list. Init(xml) deserializes into a temporary PlayerProfile and copies each of its fields
 * onto this instance by reflection. Profile is a flat record of integers plus one language string,
 * and every field is written as a child element.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using System;
using System.Reflection;

[XmlRoot("PlayerProfile")]
public class PlayerProfile {
	[XmlArray("Players"),XmlArrayItem("Profile")]
	public List<Profile> profile = new List<Profile>();
	
	public PlayerProfile (){
	}
	
	public void Init(){
	}
	
	public void Init(string xml) {
		XmlSerializer serializer = new XmlSerializer(typeof(PlayerProfile));
		PlayerProfile data = serializer.Deserialize(new StringReader(xml)) as PlayerProfile;
		UpdateForType(typeof(PlayerProfile), data, this);
	}
	
	public string GetXML() {
		XmlSerializer serializer = new XmlSerializer(typeof(PlayerProfile));
		StringWriter xml = new StringWriter();
		serializer.Serialize(xml, this);
		return xml.ToString();
	}
	
	/// <summary>
	/// After this, both instances reference the same profile list.
	/// </summary>
	public void UpdateForType(Type type, PlayerProfile source, PlayerProfile destination) {
		FieldInfo[] finfos = type.GetFields(BindingFlags.Public |
		                                    BindingFlags.Instance |
		                                    BindingFlags.NonPublic);
		foreach (FieldInfo finfo in finfos) {
			finfo.SetValue(destination, finfo.GetValue(source));
		}
	}
}

public class Profile
{
	public int Level;
	public int Sound;
	public string Language;
	public int Speed;
	public int Solve;
	public int Serve;
	public int Money;
	public int Happy;
	
	public int TutorialMenu;
	public int TutorialShop;
	public int TutorialSocial;
	
	public int CountingLowScore;
	public int ShowCheerPopUp;
	
	public int GetBonusMenu;
	public int GetBonusShop;
	public int GetBonusSocial;
	
	public int RemoveAd;
	public int ShowRateThis;
	public int ShowCheerLogin;
	
	public int LevelSpeed;
	public int LevelSolve;
	public int LevelServe;
	public int LevelMoney;
	
	/// <summary>
	/// XmlSerializer needs this public parameterless constructor to build each Profile during
	/// deserialization.
	/// </summary>
	public Profile (){
	}
	
	/// <summary>
	/// Takes 23 positional values in field order. Most are ints, so swapping two arguments still
	/// compiles but stores each value in the wrong field.
	/// </summary>
	public Profile (int level, int sound, string lang, int speed, int solve, int serve, int money, int happy,
		int menu, int shop, int social, int count, int cheer, int bMenu, int bShop, int bSocial, int ad, int rateThis, int cheerLogin,
		int lvSpeed, int lvSolve, int lvServe, int lvMoney)
	{
		Level = level;
		Sound = sound;
		Language = lang;
		Speed = speed;
		Solve = solve;
		Serve = serve;
		Money = money;
		Happy = happy;
		
		TutorialMenu = menu;
		TutorialShop = shop;
		TutorialSocial = social;
		CountingLowScore = count;
		ShowCheerPopUp = cheer;
		
		GetBonusMenu = bMenu;
		GetBonusShop = bShop;
		GetBonusSocial = bSocial;
		
		RemoveAd = ad;
		ShowRateThis = rateThis;
		ShowCheerLogin = cheerLogin;
		
		LevelSpeed = lvSpeed;
		LevelSolve = lvSolve;
		LevelServe = lvServe;
		LevelMoney = lvMoney;
	}
}
