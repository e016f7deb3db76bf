/*
 * Describes NPC action events loaded from an NpcEventConfig XML document: each ActionEvent names a
 * target tag, a stand time, an animation and a list of follow-up events with chance values.
 * Init(xml) and GetXML use the same deserialize-then-copy-fields scheme as the other configs.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using UnityEngine;
using System.Reflection;

[XmlRoot("NpcEventConfig")]
public class NpcEventConfig
{
	[XmlArray("ActionEvents")]
	[XmlArrayItem("ActionEvent")]
	public List<ActionEvent> actionEventList=new List<ActionEvent>();
	
	public NpcEventConfig()
	{
	}
	
	public void Init()
	{
	}

	public void Init(string xml)
	{
		XmlSerializer serializer = new XmlSerializer(typeof(NpcEventConfig));
		NpcEventConfig self = serializer.Deserialize(new StringReader(xml)) as NpcEventConfig;
		UpdateForType(GetType(), self, this);
	}

	public string GetXML()
	{
		XmlSerializer serializer = new XmlSerializer(typeof(NpcEventConfig));
		StringWriter textWriter = new StringWriter();
		serializer.Serialize(textWriter, this);
		return textWriter.ToString();
	}

	public void UpdateForType(System.Type type, NpcEventConfig source, NpcEventConfig destination)
	{
		FieldInfo[] fields = type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
		foreach (FieldInfo info in fields)
		{
			info.SetValue(destination, info.GetValue(source));
		}
	}
}

public class ActionEvent
{
	[XmlAttribute("Name")]
	public string Name;
	
	public string MoveToObjectTag;
	
	public float StandOnArriveTime;
	
	public string AnimationOnStand;
	
	/// <summary>
	/// Items inside NextEvents are named ActionEvent in the XML but deserialize as EventChance,
	/// carrying only the Name and Chance attributes.
	/// </summary>
	[XmlArray("NextEvents")]
	[XmlArrayItem("ActionEvent")]
	public List<EventChance> NextEvents;
	
	public string DoingAction;
	
	public ActionEvent()
	{
	}
	
	public ActionEvent(string name, string moveToObjectTag, float standOnArriveTime, string animationOnStand, List<EventChance> nextEvents,string doingAction)
	{
		Name = name;
		MoveToObjectTag = moveToObjectTag;
		StandOnArriveTime = standOnArriveTime;
		AnimationOnStand = animationOnStand;
		NextEvents = nextEvents;
		DoingAction = doingAction;
	}
}

public class EventChance
{
	[XmlAttribute("Name")]
	public string Name;
	
	[XmlAttribute("Chance")]
	public float Chance;
	
	public EventChance()
	{
	}
	
	public EventChance(string name, float chance)
	{
		Name = name;
		Chance = chance;
	}
}
