using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;

[XmlRoot("LevelConfig")]
public class LevelConfig
{
	/// <summary>
	/// Serialized as a levels element holding one level element per entry, each read as a
	/// CharacterLevel.
	/// </summary>
	[XmlArray("levels"), XmlArrayItem("level")]
	public List<CharacterLevel> levels = new List<CharacterLevel>();
	
	public LevelConfig()
	{
		
	}
	
	public void Init()
	{
		
	}
	
	/// <summary>
	/// Initialize the object from the input XML string.
	/// </summary>
	
	public void Init(string xml)
	{		
		// Deserialize throws on malformed XML, and the current levels are then left as they were.
		XmlSerializer serializer = new XmlSerializer(typeof(LevelConfig));
		StringReader reader = new StringReader(xml);

		//get back all the data in an Config object
		LevelConfig tempConfig = serializer.Deserialize(reader) as LevelConfig;

		//update our own fields with the data from the Config we just got
		UpdateForType(this.GetType(), tempConfig, this);
	}

	/// <summary>
	/// Return a XML representation of the object.
	/// </summary>
	/// <returns></returns>
	public string GetXML()
	{
		var serializer = new XmlSerializer(typeof(LevelConfig));
		var textWriter = new StringWriter();
		serializer.Serialize(textWriter, this);
		return textWriter.ToString();
	}

	
	/// <summary>
	/// Walk through all public fields of the type and update destination's fields with those from source
	/// </summary>
	public void UpdateForType(Type type, LevelConfig source, LevelConfig destination)
	{		
		// Replaces the levels list wholesale with the parsed one; an empty levels element produces
		// an empty list.
		FieldInfo[] fields = type.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
		foreach (FieldInfo fi in fields)
		{						
			fi.SetValue(destination, fi.GetValue(source));
		}
		
	}
}
