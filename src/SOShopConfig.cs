/*
 * Holds the shop catalogue as three XML lists, shop items, store accessories and special items,
 * each entry with a Price and a JewelPrice. Init(xml) and GetXML follow the
 * deserialize-then-copy-fields scheme, and GenerateEquipmentXML fills shopItems from HeadList,
 * BodyList, ShoesList, AccList and ShopItemList entries, which GetXML can then write out.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using UnityEngine;
using System.Reflection;

[XmlRoot("ShopConfig")]
public class ShopConfig
{
	[XmlArray("ShopItems")]
	[XmlArrayItem("ShopItem")]
	public List<ShopItem> shopItems=new List<ShopItem>();
	
	[XmlArray("StoreAccessories")]
	[XmlArrayItem("Accessory")]
	public List<ShopAccessories> shopAccessories=new List<ShopAccessories>();
	
	[XmlArray("SpecialItems")]
	[XmlArrayItem("Special")]
	public List<SpecialItems> specialItems=new List<SpecialItems>();
	
	public ShopConfig()
	{
	}
	
	public void Init()
	{

	}

	public void Init(string xml)
	{
		XmlSerializer serializer = new XmlSerializer(typeof(ShopConfig));
		ShopConfig self = serializer.Deserialize(new StringReader(xml)) as ShopConfig;
		UpdateForType(GetType(), self, this);
	}

	public string GetXML()
	{
		XmlSerializer serializer = new XmlSerializer(typeof(ShopConfig));
		StringWriter textWriter = new StringWriter();
		serializer.Serialize(textWriter, this);
		return textWriter.ToString();
	}

	public void UpdateForType(System.Type type, ShopConfig source, ShopConfig destination)
	{
		FieldInfo[] fields = type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
		foreach (FieldInfo info in fields)
		{
			info.SetValue(destination, info.GetValue(source));
		}
	}
	
	/// <summary>
	/// Appends to shopItems without clearing it, so calling twice duplicates every entry; all five
	/// lists must be non-null.
	/// </summary>
	public void GenerateEquipmentXML(List<HeadList> headList, List<BodyList> bodyList, List<ShoesList> shoesList, List<AccList> accList, List<ShopItemList> itemShopList)
	{
		// Entries go in fixed group order Head, Body, Shoes, Acc, Shop; for example two heads and
		// one body with the other lists empty yield three items, two typed "Head" followed by one
		// "Body".
		int i = 0;

		for (i=0; i<headList.Count; i++)
		{
			// The item id is the name of the GameObject behind the entry's Name, not a separate
			// identifier field.
			shopItems.Add(new ShopItem(headList[i].Name.gameObject.name,"Head",headList[i].price,headList[i].jewelPrice));
		}
		
		for (i=0; i<bodyList.Count; i++)
		{
			shopItems.Add(new ShopItem(bodyList[i].Name.gameObject.name,"Body",bodyList[i].price,bodyList[i].jewelPrice));
		}
		
		for (i=0; i<shoesList.Count; i++)
		{
			shopItems.Add(new ShopItem(shoesList[i].Name.gameObject.name,"Shoes",shoesList[i].price,shoesList[i].jewelPrice));
		}
		
		for (i=0; i<accList.Count; i++)
		{
			shopItems.Add(new ShopItem(accList[i].Name.gameObject.name,"Acc",accList[i].price,accList[i].jewelPrice));
		}
		
		for (i=0; i<itemShopList.Count; i++)
		{
			shopItems.Add(new ShopItem(itemShopList[i].Name.gameObject.name, "Shop", itemShopList[i].price, itemShopList[i].jewelPrice));
		}
	}
}

public class ShopItem
{
	[XmlAttribute("id")]
	public string id;
	
	/// <summary>
	/// Type, Price and JewelPrice have no XML attributes, so they serialize as child elements named
	/// after the fields.
	/// </summary>
	public string Type;
	
	public int Price;
	
	public int JewelPrice;
	
	public ShopItem()
	{
		
	}
	
	public ShopItem(string _id, string _Type, int _Price, int _JewelPrice)
	{
		id = _id;
		Type = _Type;
		Price = _Price;
		JewelPrice = _JewelPrice;
	}
}

public class ShopAccessories
{
	[XmlAttribute("id")]
	public string id;
	
	/// <summary>
	/// Unlike ShopItem these carry no Type; only the list they sit in, Accessory or Special,
	/// separates them.
	/// </summary>
	[XmlElement("Price")]
	public int Price;
	
	[XmlElement("JewelPrice")]
	public int JewelPrice;
	
	public ShopAccessories()
	{
		
	}

	public ShopAccessories(string aID, int _price, int _jprice)
	{
		id = aID;
		Price = _price;
		JewelPrice = _jprice;
	}
}

public class SpecialItems
{
	[XmlAttribute("id")]
	public string id;
	
	[XmlElement("Price")]
	public int Price;
	
	[XmlElement("JewelPrice")]
	public int JewelPrice;
	
	public SpecialItems()
	{
		
	}
	
	public SpecialItems(string aID,int _price, int _jprice)
	{
		id = aID;
		Price = _price;
		JewelPrice = _jprice;
	}
}
