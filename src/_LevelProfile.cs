/*
 * Stores per-level results that round-trip through XML. GetXML serializes the profile. Init(xml)
 * deserializes into a temporary LevelProfile and copies its fields onto this instance, so existing
 * references to it stay valid.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using System;
using System.Reflection;

[XmlRoot("LevelProfile")]
public class LevelProfile {
	[XmlArray("Levels"),XmlArrayItem("Level")]
	public List<Level> levelList = new List<Level>();
	
	public LevelProfile (){
	}
	
	public void Init(){
	}
	
	public void Init(string xml) {
		XmlSerializer serializer = new XmlSerializer(typeof(LevelProfile));
		LevelProfile data = serializer.Deserialize(new StringReader(xml)) as LevelProfile;
		UpdateForType(typeof(LevelProfile), data, this);
	}
	
	public string GetXML() {
		XmlSerializer serializer = new XmlSerializer(typeof(LevelProfile));
		StringWriter xml = new StringWriter();
		serializer.Serialize(xml, this);
		return xml.ToString();
	}
	
	/// <summary>
	/// Field-by-field assignment, so destination takes source's levelList reference instead of a
	/// copy.
	/// </summary>
	public void UpdateForType(Type type, LevelProfile source, LevelProfile destination) {
		FieldInfo[] finfos = type.GetFields(BindingFlags.Public |
		                                    BindingFlags.Instance |
		                                    BindingFlags.NonPublic);
		foreach (FieldInfo finfo in finfos) {
			finfo.SetValue(destination, finfo.GetValue(source));
		}
	}
}

public class Level
{	
	/// <summary>
	/// Name is an XML attribute and must be integer text. Score, Star and Unlock have no attribute,
	/// so XmlSerializer writes them as child elements.
	/// </summary>
	[XmlAttribute("Name")]
	public int Name;
	public int Score;
	public int Star;
	public string Unlock;

	public Level(){
	}
	
	public Level(int name, int score, int star, string unlock){
		Name = name;
		Score = score;
		Star = star;
		Unlock = unlock;
	}
}
