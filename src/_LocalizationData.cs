/*
 * Keeps localized strings, each with an ID plus English and Thai text, and moves them to and from
 * XML. Init(xml) deserializes into a temporary instance and copies its fields onto this one. The
 * parameterless Init seeds one sample entry instead.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using System;
using System.Reflection;

[XmlRoot("LocalizeData")]
public class LocalizeData {
	[XmlArray("List"),XmlArrayItem("Text")]
	public List<Text> textList = new List<Text>();
	
	public LocalizeData (){
	}
	
	/// <summary>
	/// Appends rather than replaces, so calling this twice leaves two "welcome" entries.
	/// </summary>
	public void Init(){
		textList.Add(new Text(
							"welcome",
							"English",
							"Thai"));
	}
	
	public void Init(string xml) {
		XmlSerializer serializer = new XmlSerializer(typeof(LocalizeData));
		LocalizeData data = serializer.Deserialize(new StringReader(xml)) as LocalizeData;
		UpdateForType(typeof(LocalizeData), data, this);
	}
	
	public string GetXML() {
		XmlSerializer serializer = new XmlSerializer(typeof(LocalizeData));
		StringWriter xml = new StringWriter();
		serializer.Serialize(xml, this);
		return xml.ToString();
	}
	
	/// <summary>
	/// Reflection assignment: destination ends up sharing source's textList.
	/// </summary>
	public void UpdateForType(Type type, LocalizeData source, LocalizeData destination) {
		FieldInfo[] finfos = type.GetFields(BindingFlags.Public |
		                                    BindingFlags.Instance |
		                                    BindingFlags.NonPublic);
		foreach (FieldInfo finfo in finfos) {
			finfo.SetValue(destination, finfo.GetValue(source));
		}
	}
}

public class Text
{
	/// <summary>
	/// ID becomes an attribute, while EN and TH are written as child elements.
	/// </summary>
	[XmlAttribute("ID")]
	public string ID;
	public string EN;
	public string TH;
	public Text(){
	}
	
	public Text(string _id, string _en, string _th){
		ID = _id;
		EN = _en;
		TH = _th;
	}
}
