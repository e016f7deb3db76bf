/*
 * Holds per-NPC tuning read from an NpcConfig XML document, one NpcPerson for each NpcPerson
 * element under NpcPersons. Loading and saving follow the same pattern as the other config classes
 * here: Init(xml) deserializes a temporary object and copies its fields onto this one, and GetXML
 * writes the current values back out.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using UnityEngine;
using System.Reflection;

[XmlRoot("NpcConfig")]
public class NpcConfig
{
	[XmlArray("NpcPersons")]
	[XmlArrayItem("NpcPerson")]
	public List<NpcPerson> personConfigList=new List<NpcPerson>();
	
	public NpcConfig()
	{
	}
	
	public void Init()
	{
	}

	public void Init(string xml)
	{
		XmlSerializer serializer = new XmlSerializer(typeof(NpcConfig));
		NpcConfig self = serializer.Deserialize(new StringReader(xml)) as NpcConfig;
		UpdateForType(GetType(), self, this);
	}

	public string GetXML()
	{
		XmlSerializer serializer = new XmlSerializer(typeof(NpcConfig));
		// A StringWriter reports UTF-16 as its encoding, so the XML declaration produced here says
		// utf-16 whatever encoding the string is later saved in.
		StringWriter textWriter = new StringWriter();
		serializer.Serialize(textWriter, this);
		return textWriter.ToString();
	}

	public void UpdateForType(System.Type type, NpcConfig source, NpcConfig destination)
	{
		// Both public and non-public instance fields are copied, so any private field is also
		// overwritten with the loaded copy's value.
		FieldInfo[] fields = type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
		foreach (FieldInfo info in fields)
		{
			info.SetValue(destination, info.GetValue(source));
		}
	}
}

public class NpcPerson
{
	/// <summary>
	/// Name is an attribute; the fields below carry no XML attributes, so each is read and written
	/// as a child element named exactly after the field.
	/// </summary>
	[XmlAttribute("Name")]
	public string Name;
	
	/// <summary>
	/// An element missing from the XML leaves its field at the type default, 0 or 0.0f, since
	/// nothing here validates or fills in values.
	/// </summary>
	public int Type;
	public int AskInfoPercentage;
	public int AskBookPercentage;
	public int LeaveStorePercentage;
	public int BuyBookPercentage;
	public int StartMood;
	public float DecreaseMoodRate;
	public float DecreaseMoodTime;
	public float ReadingTime;
	public int HappyBonusPoint1;
	public int HappyBonusPoint2;
	public int HappyBonusPoint3;
	public int HappyBonusPoint4;
	public int HappyBonusPoint5;
	public int HappyBonusPoint6;
	public int HappyBonusPoint7;
	public int DeliveryBonusPoint;
	public int DisturbBonusPoint;
	public float PlayingTime;
	public int UsingClearPower;
	public int UsingClearTime;
	public float DisturbingTime;
	public float DisturbTimeRate;
	public int DisturbingRate;
	
	public int MinMoney;
	public int MaxMoney;
	
	public NpcPerson()
	{
	}
	
	/// <summary>
	/// Arguments are positional and many share a type, so swapping two ints or two floats still
	/// compiles and assigns the wrong field; the order matches the field declarations.
	/// </summary>
	public NpcPerson(string name, int type, int askInfoPercentage, int askBookPercentage, int leaveStorePercentage, int buyBookPercentage, int startMood, float decreaseMoodRate, float decreaseMoodTime, float readingTime, int happyBonusPoint1, int happyBonusPoint2, int happyBonusPoint3, int happyBonusPoint4, int happyBonusPoint5, int happyBonusPoint6, int happyBonusPoint7, int deliveryBonusPoint, int disturbBonusPoint, float playingTime, int usingClearPower, int usingClearTime, float disturbingTime, float disturbTimeRate, int disturbingRate, int minMoney, int maxMoney)
	{
		Name = name;
		Type = type;
		AskInfoPercentage = askInfoPercentage;
		AskBookPercentage = askBookPercentage;
		LeaveStorePercentage = leaveStorePercentage;
		BuyBookPercentage = buyBookPercentage;
		StartMood = startMood;
		DecreaseMoodRate = decreaseMoodRate;
		DecreaseMoodTime = decreaseMoodTime;
		ReadingTime = readingTime;
		HappyBonusPoint1 = happyBonusPoint1;
		HappyBonusPoint2 = happyBonusPoint2;
		HappyBonusPoint3 = happyBonusPoint3;
		HappyBonusPoint4 = happyBonusPoint4;
		HappyBonusPoint5 = happyBonusPoint5;
		HappyBonusPoint6 = happyBonusPoint6;
		HappyBonusPoint7 = happyBonusPoint7;
		DeliveryBonusPoint = deliveryBonusPoint;
		DisturbBonusPoint = disturbBonusPoint;
		PlayingTime = playingTime;
		UsingClearPower = usingClearPower;
		UsingClearTime = usingClearTime;
		DisturbingTime = disturbingTime;
		DisturbTimeRate = disturbTimeRate;
		DisturbingRate = disturbingRate;
		
		MinMoney = minMoney;
		MaxMoney = maxMoney;
	}
}
