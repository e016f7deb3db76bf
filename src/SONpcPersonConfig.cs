/*
 * Holds per-person behaviour settings read from an NpcPersonConfig XML document, each with a list
 * of named ActionEventEffect entries that carry an AddValue. Init(xml) deserializes a temporary
 * instance and copies all its fields onto this one; GetXML serializes the current values.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using UnityEngine;
using System.Reflection;

[XmlRoot("NpcPersonConfig")]
public class NpcPersonConfig
{
	[XmlArray("PersonConfigs")]
	[XmlArrayItem("PersonConfig")]
	public List<PersonConfig> personConfigList=new List<PersonConfig>();
	
	public NpcPersonConfig()
	{
	}
	
	public void Init()
	{
	}

	public void Init(string xml)
	{
		XmlSerializer serializer = new XmlSerializer(typeof(NpcPersonConfig));
		NpcPersonConfig self = serializer.Deserialize(new StringReader(xml)) as NpcPersonConfig;
		UpdateForType(GetType(), self, this);
	}

	public string GetXML()
	{
		XmlSerializer serializer = new XmlSerializer(typeof(NpcPersonConfig));
		StringWriter textWriter = new StringWriter();
		serializer.Serialize(textWriter, this);
		return textWriter.ToString();
	}

	public void UpdateForType(System.Type type, NpcPersonConfig source, NpcPersonConfig destination)
	{
		FieldInfo[] fields = type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
		foreach (FieldInfo info in fields)
		{
			info.SetValue(destination, info.GetValue(source));
		}
	}
	
}

public class PersonConfig
{
	[XmlAttribute("Name")]
	public string Name;
	
	/// <summary>
	/// Kept as a string, so no numeric parsing or range check happens at load time.
	/// </summary>
	public string StartFeelingLevel;
	
	public float BuyChance;
	
	public float TimeDecreaseRatio;
	
	public float CounterChance;
	
	public float ShelfChance;

	[XmlArray("ActionEventEffects")]
	[XmlArrayItem("ActionEventEffect")]
	public List<ActionEventEffect> eventEffect;
	
	public string Pay;
	
	public PersonConfig()
	{
	}
	
	public PersonConfig(string name, string startFeelingLevel, float buyChance, float timeDecreaseRatio, float counterChance, float shelfChance, string pay)
	{
		Name = name;
		StartFeelingLevel = startFeelingLevel;
		BuyChance = buyChance;
		TimeDecreaseRatio = timeDecreaseRatio;
		CounterChance = counterChance;
		ShelfChance = shelfChance;
		Pay = pay;
	}
}

public class ActionEventEffect
{
	[XmlAttribute("Name")]
	public string Name;
	
	/// <summary>
	/// Parsed as a float attribute; a non-numeric value makes deserialization throw.
	/// </summary>
	[XmlAttribute("AddValue")]
	public float AddValue;
	
	public ActionEventEffect()
	{
	}
	
	public ActionEventEffect(string name, float addValue)
	{
		Name = name;
		AddValue = addValue;
	}
}
