/*
 * Keeps parsed XML tables in memory under lowercased names and reads single field values from them
 * by integer key, by position or by Name text. AddTable parses a Root with Node children and files
 * each Node twice: in a SortedList by its integer key and in a list in document order. RemoveTable
 * drops both, so the two collections hold the same tables. The typed getters convert what
 * GetString or GetStringByIndex return. A current language, stored in PlayerPrefs under ENG_LANG,
 * picks which field names the text getters read.
 */
using System;
using System.Xml;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// XML을 SortedList tables["name"] ; tables["name"]; 형태로 관리해줌
/// </summary>

public class SlXmlMgr
{
	/// <summary>
	/// The constructor assigns this field, so each newly constructed SlXmlMgr replaces the one
	/// Instance returns.
	/// </summary>
	private static SlXmlMgr XML;
	SortedList<string, SortedList<int, XmlNode> > tables = new SortedList<string, SortedList<int, XmlNode> > ();
	SortedList<string, List<XmlNode>> tablesList = new SortedList<string, List<XmlNode>> ();
	
	public string _language = "KOREA";
	string _langShort = "K";
	public SlXmlMgr()
	{
		XML = this;
		// PlayerPrefs.GetInt returns 0 for a key never set, so a first run starts in ENGLISH
		// rather than the KOREA initializer; any value outside 0 to 3 selects KOREA.
		switch(PlayerPrefs.GetInt("ENG_LANG"))
		{
		case 0 : _language = "ENGLISH";			_langShort = "E";		break;
		case 1 : _language = "JAPAN";				_langShort = "J";		break;
		case 2 : _language = "TAIWAN";			_langShort = "T";		break;
        case 3: _language = "CHINA";  _langShort = "E"; break;
        default: _language = "KOREA";			_langShort = "K";		break;
		}
	}
	
	public static SlXmlMgr Instance
	{
		get
		{
			if(XML == null)
			{
				XML = new SlXmlMgr();
			}
			return XML;
		}
	}
	~SlXmlMgr()
	{
	}
	
	public void ChangeLang(int lang)
	{
		switch(lang)
		{
		case 0 : _language = "ENGLISH";			_langShort = "E";		break;
		case 1 : _language = "JAPAN";				_langShort = "J";		break;
		case 2 : _language = "TAIWAN";			_langShort = "T";		break;
        case 3: _language = "CHINA";  _langShort = "E"; break;
        default: _language = "KOREA";			_langShort = "K";		break;
		}
		// The choice is saved so the next constructed instance starts in the same language.
		PlayerPrefs.SetInt("ENG_LANG", lang);
	}
	
	public bool HasTable(string name)
	{
		name = name.ToLower();
		if(tables.ContainsKey(name))
			return true;
		return false;
	}
	
	public bool AddTable(string name, string table)
	{
		// Lowercasing makes table names case-insensitive, so "String" and "string" are one table.
		name = name.ToLower();
		
		// An existing table is kept, and the new text is not parsed.
		if(tables.ContainsKey(name))
			return false;
		
		XmlDocument doc = new XmlDocument();
		doc.XmlResolver = null;
		doc.LoadXml(table);
		
		XmlNode main = doc.SelectSingleNode("Root");
		
		XmlNodeList nodes = main.SelectNodes("Node");
		
		SortedList<int, XmlNode> list = new SortedList<int, XmlNode>(nodes.Count);
		List<XmlNode> lst = new List<XmlNode>();
		
		foreach (XmlNode node in nodes)
		{
			// The key is the first child's text, whatever its tag, so the key element must come
			// first in each Node.
			string key = node.FirstChild.InnerText.Trim();
			try
			{
				// A non-integer or duplicate key throws before lst.Add, so that Node is logged and
				// left out of both collections, keeping keyed and indexed lookups in step.
				list.Add(Convert.ToInt32(key), node);
				lst.Add(node);
			}
			catch(Exception ex)
			{
				Debug.LogWarning(name +" : " + key + " :  : " + ex);
			}
		}
		
		tables.Add(name, list);
		tablesList.Add(name, lst);
		
		return true;
	}
	
	public bool RemoveTable(string name)
	{
		name = name.ToLower();
		
		if(!tables.ContainsKey(name))
			return false;
		
		tablesList.Remove(name);
		tables.Remove(name);
		
		return true;
	}
	
	/// <summary>
	/// Counts only Nodes with valid keys; a table that is not loaded gives 0.
	/// </summary>
	public int GetCount(string table)
	{
		table = table.ToLower();
		
		if(!tables.ContainsKey(table))
		{ 
			return 0;
		}
		
		SortedList<int, XmlNode> list = tables[table];
		if(list == null)
			return 0;
		return list.Count;
	}
	
	public float GetFloatByIndex(string tableName, string nodeName, int index)
	{
		// Convert.ToSingle returns 0 for a null string, so a missing value gives 0, but
		// non-numeric text throws FormatException; the long and bool getters behave the same.
		return  Convert.ToSingle(GetStringByIndex(tableName, nodeName, index), CultureInfo.InvariantCulture);
	}
	
	public float GetFloat(string tableName, string nodeName, int key)
	{
		return  Convert.ToSingle(GetString(tableName, nodeName, key), CultureInfo.InvariantCulture);
	}
	
	public int GetIntByIndex(string tableName, string nodeName, int index)
	{
		return  Convert.ToInt32(GetStringByIndex(tableName, nodeName, index));
	}
	
	/// <summary>
	/// Only this getter catches conversion errors, logging them and returning 0.
	/// </summary>
	public int GetInt(string tableName, string nodeName, int key)
	{
		try{
			return  Convert.ToInt32(GetString(tableName, nodeName, key));
		}catch(Exception ex){
			Debug.LogWarning(tableName+" : "+nodeName+" : "+key+"\n"+ex);
		}
		return 0;
	}
	
	public long GetLongByIndex(string tableName, string nodeName, int index)
	{
		return  Convert.ToInt64(GetStringByIndex(tableName, nodeName, index));
	}
	
	public long GetLong(string tableName, string nodeName, int key)
	{
		return  Convert.ToInt64(GetString(tableName, nodeName, key));
	}
	
	public bool GetBoolByIndex(string tableName, string nodeName, int index)
	{
		int val = Convert.ToInt32(GetStringByIndex(tableName, nodeName, index));
		return (val == 0)? false : true;
	}
	
	public bool GetBool(string tableName, string nodeName, int key)
	{
		// Any nonzero integer counts as true, so "2" is true; a missing value converts to 0 and
		// gives false.
		int val = Convert.ToInt32(GetString(tableName, nodeName, key));
		return (val == 0)? false : true;
	}
	
	/// <summary>
	/// The index counts accepted Nodes in document order, not key order: with keys 30, 10 and 20 in
	/// the file, index 0 is key 30.
	/// </summary>
	public string GetStringByIndex (string tableName, string nodeName, int index)
	{
		tableName = tableName.ToLower();
		
		if(!tablesList.ContainsKey(tableName))
			return null;
		List<XmlNode> list = tablesList[tableName];
		if(list == null || list.Count <= index)
		{
			return null;
		}
		
		XmlNode node = list[index];
		
        if(node == null)
            return null;

		XmlNode valueNode = node.SelectSingleNode(nodeName);
		
		if(valueNode == null)
			return null;
		
		return valueNode.InnerText.Trim();
	}
	
	/// <summary>
	/// Gets the name of the string by.
	/// </summary>
	/// <returns>The string by name.</returns>
	/// <param name="tableName">Table name.</param>
	/// <param name="nodeName">Node name.</param>
	/// <param name="name">이름</param>
	public string GetStringByName (string tableName, string nodeName, string name)
	{
		tableName = tableName.ToLower();
		
		if(!tables.ContainsKey(tableName))
			return null;
		List<XmlNode> list = tablesList[tableName];
		foreach (XmlNode node in list)
		{
			XmlNode nameNode = node.SelectSingleNode("Name");
			// Scans Nodes in document order and returns the field of the first Node whose trimmed
			// Name text equals name exactly.
			if(nameNode.InnerText.Trim() == name)
			{
				XmlNode valueNode = node.SelectSingleNode(nodeName);
				
				if(valueNode == null)
					return null;
				
				return valueNode.InnerText.Trim();
			}
		}
		return null;
	}
	
	/// <summary>
	/// Returns null when the table, the key or the field is missing.
	/// </summary>
	public string GetString (string tableName, string nodeName, int key)
	{
		tableName = tableName.ToLower();
		if(!tables.ContainsKey(tableName))
		{
			return null;
		}
		
		SortedList<int, XmlNode> list = tables[tableName];
		
		if(list == null)
			return null;
		
		if(list.ContainsKey(key))
		{
			XmlNode valueNode = list[key].SelectSingleNode(nodeName);
			
			if(valueNode != null)
			{
				return valueNode.InnerText.Trim();
			}
		}
		
		return null;
	}
	
	public string GetString(XmlNode node, string nodeName)
	{
		XmlNode valueNode = node.SelectSingleNode(nodeName);
		
		if(valueNode == null)
			return null;
		
		return valueNode.InnerText.Trim();
	}
	
	public string GetText (string tableName, string nodeName, int key)
	{
		// Appends the language letter to the field name: in ENGLISH, GetText("item", "Name", 7)
		// reads NameE of key 7.
		return GetString(tableName, nodeName + _langShort, key);
	}
	
	public string GetUIText(int key)
	{
		// Columns of the UI table are named by the full language, so in JAPAN this reads the JAPAN
		// field.
		return GetString("string", _language, key);
	}
	
	public string GetErrorText(int key)
	{
		return GetString("errorCode_list", _language, key);
	}
	
	public string GetNameByIndex(string tableName, int index)
	{
		// Only ENGLISH selects the E fields; every other language, JAPAN included, reads the K
		// fields, as in GetName, GetExplane and GetDesc.
		if(_language == "ENGLISH")
			return GetStringByIndex(tableName, "NameE", index);
		return GetStringByIndex(tableName, "NameK", index);
	}
	
	public string GetName(string tableName, int key)
	{
		if(_language == "ENGLISH")
			return GetString(tableName, "NameE", key);
		return GetString(tableName, "NameK", key);
	}
	
	public string GetExplane (string tableName, int key)
	{
		if(_language == "ENGLISH")
			return GetString(tableName, "ExplaneE", key);
		return GetString(tableName, "ExplaneK", key);
	}
	
	public string GetDesc(string tableName, int key)
	{
		if(_language == "ENGLISH")
			return GetString(tableName, "DescE", key);
		return GetString(tableName, "DescK", key);
	}

    /// <summary>
    /// True only when the table is loaded and has a Node with that integer key.
    /// </summary>
    public bool ContainKey(string tableName, int key)
    {
        tableName = tableName.ToLower();

        if (!tables.ContainsKey(tableName))
        {
            return false;
        }

        SortedList<int, XmlNode> list = tables[tableName];

        if (list == null)
            return false;

        if (list.ContainsKey(key) == true)
        {
            return true;
        }

        return false;
    }
}
