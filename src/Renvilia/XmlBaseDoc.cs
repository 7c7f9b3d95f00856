/*
 * Holds table data as a two-level string map, from an outer key (a node's ID) to an inner map of
 * field name to text. LoadXmlFromText fills it through Add from a Root element whose Node children
 * each carry an ID. SetData writes single values, and Save writes part of the map back out as XML.
 * The typed getters read the same map and fall back to 0 or an empty string when an entry, field
 * or parse is missing. Keys of any type become strings through ToString, so 5 and "5" reach the
 * same entry.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Xml;

namespace Renvilia
{
	// You can add additional information. 추가로 더붙일수 있음.
	public class XmlBaseDoc
	{
		public int Count
		{
			get
			{
				return _dataS.Count;
			}
		}

        /// <summary>
        /// Every element child of a Node is stored under its tag name, the ID element included, so
        /// &lt;Node&gt;&lt;ID&gt;5&lt;/ID&gt;&lt;Desc&gt;a&lt;/Desc&gt;&lt;/Node&gt; gives entry
        /// "5" with fields ID="5" and Desc="a".
        /// </summary>
        public void LoadXmlFromText(string text)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;

            doc.LoadXml(text);

            XmlNode main = doc.SelectSingleNode("Root");
            XmlNodeList nodes = main.SelectNodes("Node");

            foreach (XmlNode node in nodes)
            {
                // Each Node must have an ID child; its trimmed text is the outer key, so two Nodes
                // with the same ID merge into one entry.
                string id = node.SelectSingleNode("ID").InnerText.Trim();

                XmlNode child = node.FirstChild;
                while (child != null)
                {
                    // Comment nodes are skipped so their text is not stored as a field.
                    if (child.Name == "#comment")
                    {
                        child = child.NextSibling;
                        continue;
                    }
                    string val = child.InnerText.Trim();

                    // Add drops empty values, and a repeated tag keeps its first value.
                    Add(id, child.Name, val);

                    child = child.NextSibling;
                }
            }
        }

		//---------------------------------------------------------------------

        public int[] GetIDInt()
        {
            List<int> inttables = new List<int>();
            foreach (string id in _dataS.Keys)
            {
                // Every ID must be an integer string, otherwise int.Parse throws and no array is
                // returned.
                inttables.Add(int.Parse(id));
            }
            return inttables.ToArray();
        }

        public string[] GetIDString()
        {
            string[] _Strs = new string[_dataS.Count];
            _dataS.Keys.CopyTo(_Strs, 0);

            return _Strs;
        }

        //--------------------------------------------------------------------- Cache

        protected Dictionary<string, XmlData> _dataS = new Dictionary<string, XmlData>();

		// 설정할때는 객체Try로, 읽는건 명시적 규칙을 내자.
		public void Add (object key, string secondKey, string val) {
			// An empty or null value creates nothing, not even the outer entry, so hasData reports
			// false for it.
			if( string.IsNullOrEmpty(val) )
				return;

			string keyStr = key.ToString();
			XmlData _xmlData = null;
			
			if( _dataS.ContainsKey(keyStr) == false ) {
				_dataS.Add(keyStr, new XmlData());
			}

			_xmlData = _dataS[keyStr];
			try{
                // Dictionary.Add throws on a duplicate field; the catch logs it and the earlier
                // value stays.
                _xmlData._dataS.Add(secondKey, val);
            }catch{
                RenviliaLog.LogE("Already exist key : " + key + " " + secondKey);
            }
		}

		public bool hasData(object key, string secondKey) {
			string keyStr = key.ToString();
			if( _dataS.ContainsKey(keyStr) == false ) {
				return false;
			}
			
			return _dataS[keyStr]._dataS.ContainsKey(secondKey);
		}

        /// <summary>
        /// Returns 0 when the entry or field is missing or the text is not an integer, since
        /// TryParse writes 0 on failure.
        /// </summary>
        public int GetInt(object key, string secondKey)
        {
            string keyStr = key.ToString();
            int resultValue = 0;
            if (_dataS.ContainsKey(keyStr) == false)
            {
                return resultValue;
            }

            if (_dataS[keyStr]._dataS.ContainsKey(secondKey))
            {
                int.TryParse(_dataS[keyStr]._dataS[secondKey], out resultValue);
            }


            return resultValue;
        }

        public float GetFloat(object key, string secondKey)
        {
            string keyStr = key.ToString();
            float resultValue = 0f;
            if (_dataS.ContainsKey(keyStr) == false)
            {
                return resultValue;
            }

            if (_dataS[keyStr]._dataS.ContainsKey(secondKey))
            {
                // Parses with the invariant culture and allows group separators, so "1,234.5"
                // gives 1234.5 whatever the device locale; a failed parse gives 0.
                float.TryParse(_dataS[keyStr]._dataS[secondKey], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out resultValue);
            }


            return resultValue;
        }

        public long Getlong(object key, string secondKey)
        {
            string keyStr = key.ToString();
            long resultValue = 0;
            if (_dataS.ContainsKey(keyStr) == false)
            {
                return resultValue;
            }

            if (_dataS[keyStr]._dataS.ContainsKey(secondKey))
            {
                long.TryParse(_dataS[keyStr]._dataS[secondKey], out resultValue);
            }


            return resultValue;
        }

        /// <summary>
        /// A missing entry or field gives an empty string rather than null.
        /// </summary>
        public string GetString(object key, string secondKey)
        {
            string keyStr = key.ToString();
            string resultValue = string.Empty;
            if (_dataS.ContainsKey(keyStr) == false)
            {
                return resultValue;
            }

            if (_dataS[keyStr]._dataS.ContainsKey(secondKey))
            {
                resultValue = _dataS[keyStr]._dataS[secondKey];
            }


            return resultValue;
        }

        /// <summary>
        /// key으로 데이터의 묶음에 접근하고,<br />
        /// secondKey로 data에 접근한다. 
        /// </summary>
        public void SetData(object key, object secondKey, object val)
        {
            // Unlike Add, this overwrites an existing value and also stores empty strings,
            // creating the entry and field as needed.
            string keyStr = key.ToString();

            if (_dataS.ContainsKey(keyStr) == false)
            {
                _dataS.Add(keyStr, new XmlData());
            }

            string secondKeyStr = secondKey.ToString();

            if (_dataS[keyStr]._dataS.ContainsKey(secondKey.ToString()) == false)
            {
                _dataS[keyStr]._dataS.Add(secondKeyStr, string.Empty);

            }

            _dataS[keyStr]._dataS[secondKeyStr] = val.ToString();
        }


		public void Save(string path) {
			XmlDocument doc = new XmlDocument();
			
			XmlDeclaration d = doc.CreateXmlDeclaration( "1.0", "utf-8", string.Empty );
			doc.AppendChild(d);
			
			XmlElement rn = doc.CreateElement("Root");
			doc.AppendChild(rn);
			string node = "Node";
			string id = "ID";
			
			string desc = "Desc";
			string data = "Data";
			
			// Each Node gets only ID, Desc and Data; other fields in an entry are not saved, and a
			// missing Desc or Data is written as an empty element.
			foreach (string key in _dataS.Keys)
			{
				XmlNode ch = doc.CreateElement(node);
				rn.AppendChild(ch);
				
				XmlNode idNode = doc.CreateElement(id);
				idNode.InnerText = key;
				
				XmlNode descNode = doc.CreateElement(desc);
				descNode.InnerText = GetString(key, desc);
				
				XmlNode dataNode = doc.CreateElement(data);
				dataNode.InnerText = GetString(key, data);
				
				ch.AppendChild(idNode);
				ch.AppendChild(descNode);
				ch.AppendChild(dataNode);
			}
			
			string t_path = path;
			// Everything before the last '/' is the folder, e.g. "Save/a/data.xml" creates
			// "Save/a" if needed. A name without a folder is saved in the working folder.
			int lastSlash = t_path.LastIndexOf ('/');
			if(0 <= lastSlash)
				t_path = t_path.Remove(lastSlash);
			
			if(0 < lastSlash && Directory.Exists(t_path) == false)
			{
				Directory.CreateDirectory(t_path);
			}
			
			doc.Save(path);
		}


		/// <summary>
		/// Inner map for one ID, from field tag name to its trimmed text.
		/// </summary>
		public class XmlData {
			public Dictionary<string, string > _dataS = new Dictionary<string, string >();
		}
	}
}
