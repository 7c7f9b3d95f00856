/*
 * Loads each assigned TextAsset into an XmlBaseDoc during Awake and keeps it under the asset's
 * name. Other code fetches these documents with GetXml, which returns null for an unknown name.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Renvilia
{
	public class XmlManager : BaseManager<XmlManager> 
	{
		protected Dictionary<string, XmlBaseDoc> _xmlLIST = new Dictionary<string, XmlBaseDoc>();

		public TextAsset[] m_textAssets = new TextAsset[0];

		protected override void Awake ()
		{
			base.Awake ();

			Init();
		}

		public override void Init ()
		{
			foreach (TextAsset data in m_textAssets)
			{
				XmlBaseDoc bData = new XmlBaseDoc();
				bData.LoadXmlFromText(data.text);
				AddXml(data.name, bData);
				// The UI text table is read through SlXmlMgr.GetUIText as well.
				if(data.name == "string")
					SlXmlMgr.Instance.AddTable(data.name, data.text);
			}
		}

		/// <summary>
		/// A second document under the same name replaces the first after a warning.
		/// </summary>
		public void AddXml(string key, XmlBaseDoc xml)
		{
			if( !_xmlLIST.ContainsKey(key) )
				_xmlLIST.Add(key, null);
			else
				Debug.LogWarning("Already exist xml, this will changed " + key);
			
			_xmlLIST[key] = xml;
		}
		
		public XmlBaseDoc GetXml(string key, string path = "")
		{
			XmlBaseDoc result = null;
			
			if(_xmlLIST.ContainsKey(key))
				result = _xmlLIST[key];
			
			return result;
		}
	}
}
