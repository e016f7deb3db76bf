/*
 * Converts a LevelNameConfig XML document to and from lists of LevelName and Week entries.
 * Init(xml) deserializes a separate object and then copies its fields onto this instance, so
 * references already held to this config see the loaded data; GetXML serializes the current state
 * back out.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using UnityEngine;
using System.Reflection;

[XmlRoot("LevelNameConfig")]
public class LevelNameConfig
{
	[XmlArray("LevelNames")]
	[XmlArrayItem("LevelName")]
	public List<LevelName> levelName=new List<LevelName>();
	
	[XmlArray("Weeks")]
	[XmlArrayItem("Week")]
	public List<Week> weeks=new List<Week>();
	
	public LevelNameConfig()
	{
	}
	
	public void Init()
	{
	}

	public void Init(string xml)
	{
		XmlSerializer serializer = new XmlSerializer(typeof(LevelNameConfig));
		LevelNameConfig self = serializer.Deserialize(new StringReader(xml)) as LevelNameConfig;
		// Copying instead of returning the new object keeps this instance's identity; the lists
		// are replaced by reference, not merged, so earlier entries are discarded.
		UpdateForType(GetType(), self, this);
	}

	public string GetXML()
	{
		XmlSerializer serializer = new XmlSerializer(typeof(LevelNameConfig));
		StringWriter textWriter = new StringWriter();
		serializer.Serialize(textWriter, this);
		return textWriter.ToString();
	}

	public void UpdateForType(System.Type type, LevelNameConfig source, LevelNameConfig destination)
	{
		FieldInfo[] fields = type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
		foreach (FieldInfo info in fields)
		{
			info.SetValue(destination, info.GetValue(source));
		}
	}
}

public class LevelName
{
	[XmlAttribute("id")]
	public string id;
	
	[XmlElement("Name")]
	public string  Name;

	[XmlElement("FirstMeet")]
	public string FirstMeet;
	
	public LevelName()
	{
	}
	
	public LevelName(string _id, string _Name, string _FirstMeet)
	{
		id = _id;
		Name = _Name;
		FirstMeet = _FirstMeet;
	}
}

public class Week
{
	[XmlAttribute("id")]
	public string id;
	
	/// <summary>
	/// Written as a child element, unlike id, which is an attribute.
	/// </summary>
	[XmlElement("Unlock")]
	public int Unlock;
	
	public Week()
	{
	}
	
	public Week(string _id, int _unlock)
	{
		id = _id;
		Unlock = _unlock;
	}
}
