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
[XmlRoot("ItemConfig")]
public class ItemConfig
{
	/// <summary>
	/// Serialized as an Items element holding one Item element per entry.
	/// </summary>
	[XmlArray("Items"), XmlArrayItem("Item")]
	public List<Item> Items = new List<Item>();
	
	public ItemConfig()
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
		// A parse failure throws before any field is changed, so this object keeps its previous
		// items.
		XmlSerializer serializer = new XmlSerializer(typeof(ItemConfig));
		StringReader reader = new StringReader(xml);

		//get back all the data in an Config object
		ItemConfig tempItemConfig = serializer.Deserialize(reader) as ItemConfig;

		//update our own fields with the data from the Config we just got
		UpdateForType(this.GetType(), tempItemConfig, this);
	}

	/// <summary>
	/// Return a XML representation of the object.
	/// </summary>
	/// <returns></returns>
	public string GetXML()
	{
		var serializer = new XmlSerializer(typeof(ItemConfig));
		var textWriter = new StringWriter();
		serializer.Serialize(textWriter, this);
		return textWriter.ToString();
	}

	
	/// <summary>
	/// Walk through all public fields of the type and update destination's fields with those from source
	/// </summary>
	public void UpdateForType(Type type, ItemConfig source, ItemConfig destination)
	{
		// Replaces the Items list reference, so a list obtained before Init no longer reflects the
		// loaded data.
		FieldInfo[] fields = type.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
		foreach (FieldInfo fi in fields)
		{
			fi.SetValue(destination, fi.GetValue(source));
		}
	}

}

/// <summary>
/// One item's stats; each stat is its own child element and the id is an attribute.
/// </summary>
public class Item
{
	[XmlAttribute("id")]
    public string id;
	/// <summary>
	/// Stat elements missing from the XML are left at 0.
	/// </summary>
	[XmlElement("Speed")]
    public int Speed;
	[XmlElement("Solve")]
    public int Solve;
	[XmlElement("Serve")]
    public int Serve;
	[XmlElement("Money")]
    public int Money;
	[XmlElement("Happy")]
    public int Happy;

    /// <summary>
    /// XmlSerializer needs this parameterless constructor to create items.
    /// </summary>
    public Item() { }
    public Item(string _id, int _speed, int _solve, int _serve, int _money, int _happy)
    {
        id = _id;
		Speed = _speed;
        Solve = _solve;
		Serve = _serve;
        Money = _money;
        Happy = _happy;
    }

}
