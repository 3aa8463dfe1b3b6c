/*
 * Saves a map between XML ids and TOC ids as an XML file, then reads it back keyed either way. The
 * file has a doc root, with one DictionaryEntry element per pair that holds XmlId and TocId
 * attributes. Loading returns null when the file cannot be loaded, so callers must tell that
 * result apart from an empty map.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using System.Xml;

namespace C1.D2H.Sandcastle.Xml
{
	public static class D2hTopicsToSandcastleApiMaping
	{
		public const string MapFileExtension	= ".apimap";

		/// <summary>
		/// Pairs are written in the dictionary's enumeration order, and Save overwrites any
		/// existing file at filePath.
		/// </summary>
		public static void SaveToMapFile(string filePath, IDictionary tocIdByXmlId)
		{
			XmlDocument doc = new XmlDocument();
			doc.AppendChild(doc.CreateElement("doc"));
			
			foreach (DictionaryEntry o in tocIdByXmlId)
			{
				XmlElement itemElem = doc.CreateElement("DictionaryEntry");
				itemElem.SetAttribute("XmlId", o.Key as string);
				itemElem.SetAttribute("TocId", o.Value as string);
				doc.DocumentElement.AppendChild(itemElem);
			}
			
			doc.Save(filePath);
		}

		public static Dictionary<string, string> LoadTocIdByXmlId(string filePath)
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;

			try
			{

				doc.Load(filePath);
			}
			catch (Exception)
			{
				return null;
			}

			Dictionary<string, string> result = new Dictionary<string, string>();
			XmlNodeList pairsList = doc.SelectNodes("//DictionaryEntry");
			foreach (XmlElement elem in pairsList)
			{
				string xmlId	= elem.GetAttribute("XmlId");
				string tocId	= elem.GetAttribute("TocId");
				// GetAttribute returns an empty string, not null, for a missing attribute. When
				// keys repeat, the first entry in document order wins.
				if (xmlId != null && !result.ContainsKey(xmlId))
				{
					result.Add(xmlId, tocId);
				}
			}

			return result;
		}

		public static Dictionary<string, string> LoadXmlIdByTocId(string filePath)
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;

			try
			{

				doc.Load(filePath);
			}
			catch (Exception)
			{
				return null;
			}

			Dictionary<string, string> result = new Dictionary<string, string>();
			XmlNodeList pairsList = doc.SelectNodes("//DictionaryEntry");
			foreach (XmlElement elem in pairsList)
			{
				string xmlId	= elem.GetAttribute("XmlId");
				string tocId	= elem.GetAttribute("TocId");
				// The same first-wins rule applies here, keyed by TocId.
				if (tocId != null && !result.ContainsKey(tocId))
				{
					result.Add(tocId, xmlId);
				}
			}

			return result;
		}
	}
}
