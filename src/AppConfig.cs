using System;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// This script manages App configuration, represented in XML format.
/// It should be parsed and loaded on startup.
/// </summary>
[XmlRoot("AppConfig")]
public class AppConfig
{
	/// <summary>
	/// Copies the public fields of a deserialized copy onto this instance, so existing references
	/// to this object see the loaded values.
	/// </summary>
	public string appKey = string.Empty;
	public string appSecret = string.Empty;
	public string serverURL = string.Empty;
	
	public AppConfig()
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
		// Deserialize throws on XML that does not match this schema; nothing here catches it.
		XmlSerializer serializer = new XmlSerializer(typeof(AppConfig));
		StringReader reader = new StringReader(xml);

		//get back all the data in an AppConfig object
		AppConfig tempAppConfig = serializer.Deserialize(reader) as AppConfig;

		//update our own fields with the data from the AppConfig we just got
		UpdateForType(this.GetType(), tempAppConfig, this);
	}

	/// <summary>
	/// Return a XML representation of the object.
	/// </summary>
	/// <returns></returns>
	public string GetXML()
	{
		var serializer = new XmlSerializer(typeof(AppConfig));
		var textWriter = new StringWriter();
		serializer.Serialize(textWriter, this);
		return textWriter.ToString();
	}

	
	/// <summary>
	/// Walk through all public fields of the type and update destination's fields with those from source
	/// </summary>
	public void UpdateForType(Type type, AppConfig source, AppConfig destination)
	{
		// Static fields are included; they belong to the type, so copying them from source onto
		// destination changes nothing.
		FieldInfo[] fields = type.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
		foreach (FieldInfo fi in fields)
		{
			fi.SetValue(destination, fi.GetValue(source));
		}
	}

	
}
