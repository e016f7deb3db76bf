/*
 * Tracks which stories have been passed and round-trips that list through XML. GetXML serializes
 * the profile. Init(xml) deserializes into a temporary StoryProfile and copies its fields onto
 * this instance by reflection, so the list reference is shared afterward.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using System;
using System.Reflection;

[XmlRoot("StoryProfile")]
public class StoryProfile {
	/// <summary>
	/// The XML wrapper element is named "Storys", and each entry is a &lt;Story&gt; element.
	/// </summary>
	[XmlArray("Storys"),XmlArrayItem("Story")]
	public List<Story> storyList = new List<Story>();
	
	public StoryProfile (){
	}
	
	public void Init(){
	}
	
	public void Init(string xml) {
		XmlSerializer serializer = new XmlSerializer(typeof(StoryProfile));
		StoryProfile data = serializer.Deserialize(new StringReader(xml)) as StoryProfile;
		UpdateForType(typeof(StoryProfile), data, this);
	}
	
	public string GetXML() {
		XmlSerializer serializer = new XmlSerializer(typeof(StoryProfile));
		StringWriter xml = new StringWriter();
		serializer.Serialize(xml, this);
		return xml.ToString();
	}
	
	public void UpdateForType(Type type, StoryProfile source, StoryProfile destination) {
		FieldInfo[] finfos = type.GetFields(BindingFlags.Public |
		                                    BindingFlags.Instance |
		                                    BindingFlags.NonPublic);
		foreach (FieldInfo finfo in finfos) {
			finfo.SetValue(destination, finfo.GetValue(source));
		}
	}
}

public class Story
{
	/// <summary>
	/// Both values must be integer text in the XML, or deserialization fails.
	/// </summary>
	[XmlAttribute("ID")]
	public int id;
	[XmlElement("HasPass")]
	public int hasPass;
	
	public Story (){
	}
	
	public Story (int _id, int _hasPass)
	{
		id = _id;
		hasPass = _hasPass;
	}
}
