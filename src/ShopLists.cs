using UnityEngine;

/// <summary>
/// The shop's entries by kind: Name is the item's object, whose name is the item id.
/// </summary>
[System.Serializable]
public class HeadList
{
	public GameObject Name;
	public int price;
	public int jewelPrice;
}

[System.Serializable]
public class BodyList
{
	public GameObject Name;
	public int price;
	public int jewelPrice;
}

[System.Serializable]
public class ShoesList
{
	public GameObject Name;
	public int price;
	public int jewelPrice;
}

[System.Serializable]
public class AccList
{
	public GameObject Name;
	public int price;
	public int jewelPrice;
}

[System.Serializable]
public class ShopItemList
{
	public GameObject Name;
	public int price;
	public int jewelPrice;
}
