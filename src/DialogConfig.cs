using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// This script manages App configuration, represented in XML format.
/// It should be parsed and loaded on startup.
/// </summary>
[XmlRoot("DialogConfig")]
public class DialogConfig
{
	/// <summary>
	/// Serialized as a Dialogs element holding one Dialog element per entry.
	/// </summary>
	[XmlArray("Dialogs"), XmlArrayItem("Dialog")]
	public List<Dialog> dialog = new List<Dialog>();

	public DialogConfig()
	{
		
	}
	
	/// <summary>
	/// Does nothing; fields keep their defaults, so dialog stays an empty list.
	/// </summary>
	public void Init()
	{
		
	}
	
	/// <summary>
	/// Initialize the object from the input XML string.
	/// </summary>
	
	public void Init(string xml)
	{		
		// Deserializes into a temporary object and then copies every public field onto this
		// instance, so the dialog list is replaced and not merged.
		XmlSerializer serializer = new XmlSerializer(typeof(DialogConfig));
		StringReader reader = new StringReader(xml);

		//get back all the data in an Config object
		DialogConfig tempDialogConfig = serializer.Deserialize(reader) as DialogConfig;

		//update our own fields with the data from the Config we just got
		UpdateForType(this.GetType(), tempDialogConfig, this);
	}

	/// <summary>
	/// Return a XML representation of the object.
	/// </summary>
	/// <returns></returns>
	public string GetXML()
	{
		var serializer = new XmlSerializer(typeof(DialogConfig));
		var textWriter = new StringWriter();
		serializer.Serialize(textWriter, this);
		return textWriter.ToString();
	}

	
	/// <summary>
	/// Walk through all public fields of the type and update destination's fields with those from source
	/// </summary>
	public void UpdateForType(Type type, DialogConfig source, DialogConfig destination)
	{
		// Copies references, not contents: after loading, this object shares the list with the
		// temporary copy.
		FieldInfo[] fields = type.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
		foreach (FieldInfo fi in fields)
		{
			fi.SetValue(destination, fi.GetValue(source));
		}
	}

	
}

/// <summary>
/// One dialog line: the id comes from an attribute and NPC from a child element.
/// </summary>
public class Dialog
{
	[XmlAttribute("id")]
	public string id;
	[XmlElement("NPC")]
	public string NPC;

	/// <summary>
	/// XmlSerializer needs the parameterless constructor.
	/// </summary>
	public Dialog(){}
	
	public Dialog(string aId, string npc)
	{
		id = aId;
		NPC = npc;
	}
}
