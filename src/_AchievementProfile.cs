/*
 * Holds the list of achievements as an XML document. GetXML serializes the whole profile with
 * XmlSerializer. Init(xml) deserializes text into a temporary instance and copies its fields onto
 * this one, so code that already holds this profile sees the loaded data.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using System;
using System.Reflection;

[XmlRoot("AchievementProfile")]
public class AchievementProfile {
	[XmlArray("Achievements"),XmlArrayItem("Achievement")]
	public List<Achievement> achievements = new List<Achievement>();
	
	public AchievementProfile (){
	}
	
	public void Init(){
	}
	
	public void Init(string xml) {
		XmlSerializer serializer = new XmlSerializer(typeof(AchievementProfile));
		AchievementProfile data = serializer.Deserialize(new StringReader(xml)) as AchievementProfile;
		UpdateForType(typeof(AchievementProfile), data, this);
	}
	
	public string GetXML() {
		XmlSerializer serializer = new XmlSerializer(typeof(AchievementProfile));
		StringWriter xml = new StringWriter();
		serializer.Serialize(xml, this);
		return xml.ToString();
	}
	
	/// <summary>
	/// Assigns every instance field, public and non-public, from source to destination, so
	/// destination ends up sharing source's list rather than a copy of it.
	/// </summary>
	public void UpdateForType(Type type, AchievementProfile source, AchievementProfile destination) {
		FieldInfo[] finfos = type.GetFields(BindingFlags.Public |
		                                    BindingFlags.Instance |
		                                    BindingFlags.NonPublic);
		foreach (FieldInfo finfo in finfos) {
			finfo.SetValue(destination, finfo.GetValue(source));
		}
	}
}

public class Achievement
{	
	/// <summary>
	/// Both fields are written as attributes of each Achievement element, not as child elements.
	/// </summary>
	[XmlAttribute("id")]
	public string id;
	[XmlAttribute("unlock")]
	public string unlock;

	public Achievement(){
	}
	
	public Achievement(string _id, string _unlock){
		id = _id;
		unlock = _unlock;
	}
}
