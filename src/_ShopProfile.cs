/*
 * Holds shop state as XML: three currency counters plus lists of equipment, store accessories and
 * special items. GetXML serializes it, and Init(xml) deserializes into a temporary instance and
 * copies its fields across by reflection. GenerateEquipmentXML builds the equipment list from five
 * item lists, tagging each entry with its category.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using System;
using System.Reflection;

[XmlRoot("ShopProfile")]
public class ShopProfile {
	public int myMoney;
	public int myHappy;
	public int myJewel;
	/// <summary>
	/// The wrapper and its items share the name "Equipment", giving nested &lt;Equipment&gt;
	/// elements.
	/// </summary>
	[XmlArray("Equipment"),XmlArrayItem("Equipment")]
	public List<Equipment> equipments = new List<Equipment>();
	
	[XmlArray("StoreAccessories"),XmlArrayItem("Accessory")]
	public List<StoreAccessories> storeAccessories = new List<StoreAccessories>();
	
	[XmlArray("SpecialItem"),XmlArrayItem("Special")]
	public List<SpecialItem> specialItem = new List<SpecialItem>();
	
	public ShopProfile (){
	}
	
	public void Init(){
	}
	
	public void Init(string xml) {
		XmlSerializer serializer = new XmlSerializer(typeof(ShopProfile));
		ShopProfile data = serializer.Deserialize(new StringReader(xml)) as ShopProfile;
		UpdateForType(typeof(ShopProfile), data, this);
	}
	
	public string GetXML() {
		XmlSerializer serializer = new XmlSerializer(typeof(ShopProfile));
		StringWriter xml = new StringWriter();
		serializer.Serialize(xml, this);
		return xml.ToString();
	}
	
	public void UpdateForType(Type type, ShopProfile source, ShopProfile destination) {
		FieldInfo[] finfos = type.GetFields(BindingFlags.Public |
		                                    BindingFlags.Instance |
		                                    BindingFlags.NonPublic);
		foreach (FieldInfo finfo in finfos) {
			finfo.SetValue(destination, finfo.GetValue(source));
		}
	}
	
	/// <summary>
	/// Appends without clearing, so a second call duplicates every entry. Order is heads, bodies,
	/// shoes, accessories, then shop items. Each id is the GameObject name of the entry's Name.
	/// </summary>
	public void GenerateEquipmentXML (List<HeadList> headList,List<BodyList> bodyList, 
		List<ShoesList> shoesList, List<AccList> accList, List<ShopItemList>itemShopList)
	{
		int i = 0;
		
		i = 0;
		for (;i<headList.Count;i++) {
			equipments.Add(new Equipment(headList[i].Name.gameObject.name,"Head"));
		}
		
		i = 0;
		for (;i<bodyList.Count;i++) {
			equipments.Add(new Equipment(bodyList[i].Name.gameObject.name,"Body"));
		}
		
		i = 0;
		for (;i<shoesList.Count;i++) {
			equipments.Add(new Equipment(shoesList[i].Name.gameObject.name,"Shoes"));
		}
		
		i = 0;
		for (;i<accList.Count;i++) {
			equipments.Add(new Equipment(accList[i].Name.gameObject.name,"Acc"));
		}
		
		i = 0;
		for (;i<itemShopList.Count;i++) {
			equipments.Add(new Equipment(itemShopList[i].Name.gameObject.name,"Shop"));
		}
	}

}

public class Equipment
{
	[XmlAttribute("id")]
	public string id;
	public string Type;
	public int Status;
	public int HasItem;
	
	public Equipment (){
	}
	
	/// <summary>
	/// New equipment starts with Status and HasItem at 0.
	/// </summary>
	public Equipment (string _id, string _Type)
	{
		id = _id;
		Type = _Type;
		HasItem = 0;
		Status = 0;
	}
}

/// <summary>
/// StoreAccessories and SpecialItem serialize the same way: id as an attribute, HasTutorial and
/// HasItem as child elements.
/// </summary>
public class StoreAccessories
{
	[XmlAttribute("id")]
	public string id;
	[XmlElement("HasTutorial")]
	public int HasTutorial;
	[XmlElement("HasItem")]
	public int HasItem;
	
	public StoreAccessories (){
	}
	
	public StoreAccessories(string aID, int aHasTutorial, int aHasItem){
		id = aID;
		HasTutorial = aHasTutorial;
		HasItem = aHasItem;
	}
}

public class SpecialItem
{
	[XmlAttribute("id")]
	public string id;
	[XmlElement("HasTutorial")]
	public int HasTutorial;
	[XmlElement("HasItem")]
	public int HasItem;
	
	public SpecialItem (){
	}
	
	public SpecialItem (string aID, int aHasTutorial, int aHasItem){
		id = aID;
		HasTutorial = aHasTutorial;
		HasItem = aHasItem;
	}
}
