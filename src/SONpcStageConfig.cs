/*
 * Defines per-stage settings read from an NpcStageConfig XML document: a level number, game time,
 * NPC cap, tutorial text and nested groups for create times, star levels, targets and per-type NPC
 * counts. Init(xml) copies a freshly deserialized instance's fields onto this one, and GetXML
 * serializes the current state.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using UnityEngine;
using System.Reflection;

[XmlRoot("NpcStageConfig")]
public class NpcStageConfig
{
	[XmlArray("StageConfigs")]
	[XmlArrayItem("StageConfig")]
	public List<StageConfig> stageLevel=new List<StageConfig>();
	
	public NpcStageConfig()
	{
	}
	
	public void Init()
	{
	}

	public void Init(string xml)
	{
		XmlSerializer serializer = new XmlSerializer(typeof(NpcStageConfig));
		NpcStageConfig self = serializer.Deserialize(new StringReader(xml)) as NpcStageConfig;
		// The stageLevel list is replaced by reference, so StageConfig objects obtained before the
		// call keep their old values.
		UpdateForType(GetType(), self, this);
	}

	public string GetXML()
	{
		XmlSerializer serializer = new XmlSerializer(typeof(NpcStageConfig));
		StringWriter textWriter = new StringWriter();
		serializer.Serialize(textWriter, this);
		return textWriter.ToString();
	}

	public void UpdateForType(System.Type type, NpcStageConfig source, NpcStageConfig destination)
	{
		FieldInfo[] fields = type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
		foreach (FieldInfo info in fields)
		{
			info.SetValue(destination, info.GetValue(source));
		}
	}
}

public class StageConfig
{
	[XmlAttribute("Level")]
	public int Level;
	
	[XmlElement("GameTime")]
	public float GameTime;
	
	[XmlElement("MaximumNPC")]
	public int MaximumNPC;
	
	[XmlElement("Tutorial")]
	public string Tutorial;
	
	/// <summary>
	/// Nested groups start as non-null defaults, so a stage whose XML omits one still yields an
	/// object with zero fields rather than null.
	/// </summary>
	[XmlElement("CreateTime")]
	public CreateTime createTime = new CreateTime();
	
	[XmlElement("Star")]
	public StageStar  Star = new StageStar();

	[XmlElement("StageTarget")]
	public StageTarget stageTarget = new StageTarget();
	
	[XmlElement("NPCNormal")]
	public NPCNormal npcNormal = new NPCNormal();
	
	[XmlElement("NPCDisturb")]
	public NPCDisturb npcDisturb = new NPCDisturb();
	
	public StageConfig()
	{
		
	}
	
	/// <summary>
	/// Leaves the five nested groups at their default instances, with every value zero.
	/// </summary>
	public StageConfig(int level, float gameTime, int maximum,string tutorial)
	{
		this.Level = level;
		this.GameTime = gameTime;
		this.MaximumNPC = maximum;
		this.Tutorial = tutorial;
	}
}

public class CreateTime
{
	[XmlAttribute("Minimum")]
	public float Minimum;
	
	/// <summary>
	/// The XML attribute is spelled Maxmimum, so data files must use that spelling; an attribute
	/// named Maximum is ignored and leaves this at 0.
	/// </summary>
	[XmlAttribute("Maxmimum")]
	public float Maximum;
	
	public CreateTime()
	{
	}
	
	public CreateTime(float min, float max)
	{
		Minimum = min;
		Maximum = max;
	}
}

public class StageStar
{
	/// <summary>
	/// Three independent ints; nothing here requires Level1, Level2 and Level3 to be in any order.
	/// </summary>
	[XmlAttribute("Level1")]
	public int Level1;
	
	[XmlAttribute("Level2")]
	public int Level2;
	
	[XmlAttribute("Level3")]
	public int Level3;
	
	public StageStar()
	{
		
	}
	
	public StageStar(int level1, int level2, int level3)
	{
		Level1 = level1;
		Level2 = level2;
		Level3 = level3;
	}
}

public class StageTarget
{
	[XmlAttribute("Money")]
	public int Money;
	
	[XmlAttribute("Happy")]
	public int Happy;
	
	
	public StageTarget()
	{
		
	}
	
	public StageTarget(int money, int happy)
	{
		Money = money;
		Happy = happy;
	}
}

/// <summary>
/// Nine per-type counts, each its own attribute; an absent attribute reads as 0.
/// </summary>
public class NPCNormal
{
	[XmlAttribute("Boy")]
	public int Boy;
	
	[XmlAttribute("Girl")]
	public int Girl;
	
	[XmlAttribute("StudentBoy")]
	public int StudentBoy;
	
	[XmlAttribute("StudentGirl")]
	public int StudentGirl;

	[XmlAttribute("BusinessMan")]
	public int BusinessMan;

	[XmlAttribute("HouseWife")]
	public int HouseWife;
	
	[XmlAttribute("GrandMa")]
	public int GrandMa;
	
	[XmlAttribute("UniBoy")]
	public int UniBoy;
	
	[XmlAttribute("UniGirl")]
	public int UniGirl;
	
	public NPCNormal()
	{
		
	}
	
	public NPCNormal(int boy, int girl, int stdBoy, int stdGirl, int bizMan, int hWife, int gMa, int uBoy, int uGirl)
	{
		Boy = boy;
		Girl = girl;
		StudentBoy = stdBoy;
		StudentGirl = stdGirl;
		BusinessMan = bizMan;
		HouseWife = hWife;
		GrandMa = gMa;
		UniBoy = uBoy;
		UniGirl = uGirl;
	}
}

/// <summary>
/// Same attribute-per-type layout as NPCNormal; omitting a type's attribute leaves its count at 0.
/// </summary>
public class NPCDisturb
{
	[XmlAttribute("DeliverMan")]
	public int DeliverMan;
	
	[XmlAttribute("Crying")]
	public int Crying;
	
	[XmlAttribute("Talking")]
	public int Talking;
	
	[XmlAttribute("Sitting")]
	public int Sitting;
	
	[XmlAttribute("Kid")]
	public int Kid;
	
	[XmlAttribute("Santa")]
	public int Santa;
	
	public NPCDisturb()
	{
		
	}
	
	public NPCDisturb(int delivery, int crying, int talking, int sitting, int kid, int santa)
	{
		DeliverMan = delivery;
		Crying = crying;
		Talking = talking;
		Sitting = sitting;
		Kid = kid;
		Santa = santa;
	}
}
