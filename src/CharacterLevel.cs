/*
 * One level row read from XML attributes; the empty constructor lets XmlSerializer create
 * instances, and the other builds rows in code.
 */
using System.Xml.Serialization;
using UnityEngine;

public class CharacterLevel
{
	[XmlAttribute("id")]
	public int id;
	
	[XmlAttribute("exp")]
	public int exp;
	
	[XmlAttribute("ability")]
	public string ability;
	
	[XmlAttribute("addition")]
	public int addition;
	
	public CharacterLevel()
	{
	}
	
	public CharacterLevel(int _id, int _exp,string _ability,int _addition)
	{
		id = _id;
		exp = _exp;
		ability=_ability;
		addition=_addition;
	}
}
