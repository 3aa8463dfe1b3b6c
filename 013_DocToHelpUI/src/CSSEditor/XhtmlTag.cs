/*
 * Keeps a fixed table of XHTML tag names, each paired with a CSSModel.StyleType (Paragraph,
 * Character, Table or List), and offers lookups over it. The static constructor splits the master
 * Tags array into one array per type, once, on first use of the class. Find matches names
 * regardless of case, but Contains compares names exactly as given. Equality and hashing go by tag
 * name alone, and a tag also equals a plain string holding its name.
 */
using System;
using System.Collections.Generic;


namespace CSSEditor
{
	/// <summary>
	/// Represents a XHTML tag.
	/// </summary>
	internal class XhtmlTag
	{
		/// <summary>
		/// These per-type arrays point to the same instances as Tags. A later change through the
		/// TagType setter does not move an entry into a different array.
		/// </summary>
		public static readonly XhtmlTag[] CharacterTags;
		public static readonly XhtmlTag[] ParagraphTags;
		public static readonly XhtmlTag[] TableTags;
		public static readonly XhtmlTag[] ListTags;
			
		public static readonly XhtmlTag[] Tags = new XhtmlTag[] { 
			new XhtmlTag("address", CSSModel.StyleType.Paragraph),
			new XhtmlTag("blockquote", CSSModel.StyleType.Paragraph),
			new XhtmlTag("body", CSSModel.StyleType.Paragraph),
			new XhtmlTag("del", CSSModel.StyleType.Paragraph),
			new XhtmlTag("div", CSSModel.StyleType.Paragraph),
			new XhtmlTag("dt", CSSModel.StyleType.Paragraph),
			new XhtmlTag("fieldset", CSSModel.StyleType.Paragraph),
			new XhtmlTag("form", CSSModel.StyleType.Paragraph),
			new XhtmlTag("h1", CSSModel.StyleType.Paragraph),
			new XhtmlTag("h2", CSSModel.StyleType.Paragraph),
			new XhtmlTag("h3", CSSModel.StyleType.Paragraph),
			new XhtmlTag("h4", CSSModel.StyleType.Paragraph),
			new XhtmlTag("h5", CSSModel.StyleType.Paragraph),
			new XhtmlTag("h6", CSSModel.StyleType.Paragraph),
			new XhtmlTag("hr", CSSModel.StyleType.Paragraph),
			new XhtmlTag("ins", CSSModel.StyleType.Paragraph),
			new XhtmlTag("noscript", CSSModel.StyleType.Paragraph),
			new XhtmlTag("p", CSSModel.StyleType.Paragraph),
			new XhtmlTag("pre", CSSModel.StyleType.Paragraph),
			new XhtmlTag("a", CSSModel.StyleType.Character),
			new XhtmlTag("abbr", CSSModel.StyleType.Character),
			new XhtmlTag("acronym", CSSModel.StyleType.Character),
			new XhtmlTag("b", CSSModel.StyleType.Character),
			new XhtmlTag("bdo", CSSModel.StyleType.Character),
			new XhtmlTag("big", CSSModel.StyleType.Character),
			new XhtmlTag("br", CSSModel.StyleType.Character),
			new XhtmlTag("button", CSSModel.StyleType.Character),
			new XhtmlTag("cite", CSSModel.StyleType.Character),
			new XhtmlTag("code", CSSModel.StyleType.Character),
			new XhtmlTag("dfn", CSSModel.StyleType.Character),
			new XhtmlTag("em", CSSModel.StyleType.Character),
			new XhtmlTag("i", CSSModel.StyleType.Character),
			new XhtmlTag("img", CSSModel.StyleType.Character),
			new XhtmlTag("input", CSSModel.StyleType.Character),
			new XhtmlTag("kbd", CSSModel.StyleType.Character),
			new XhtmlTag("label", CSSModel.StyleType.Character),
			new XhtmlTag("map", CSSModel.StyleType.Character),
			new XhtmlTag("object", CSSModel.StyleType.Character),
			new XhtmlTag("q", CSSModel.StyleType.Character),
			new XhtmlTag("ruby", CSSModel.StyleType.Character),
			new XhtmlTag("samp", CSSModel.StyleType.Character),
			new XhtmlTag("script", CSSModel.StyleType.Character),
			new XhtmlTag("select", CSSModel.StyleType.Character),
			new XhtmlTag("small", CSSModel.StyleType.Character),
			new XhtmlTag("span", CSSModel.StyleType.Character),
			new XhtmlTag("strong", CSSModel.StyleType.Character),
			new XhtmlTag("sub", CSSModel.StyleType.Character),
			new XhtmlTag("sup", CSSModel.StyleType.Character),
			new XhtmlTag("textarea", CSSModel.StyleType.Character),
			new XhtmlTag("tt", CSSModel.StyleType.Character),
			new XhtmlTag("var", CSSModel.StyleType.Character),
			new XhtmlTag("caption", CSSModel.StyleType.Table),
			new XhtmlTag("col", CSSModel.StyleType.Table),
			new XhtmlTag("colgroup", CSSModel.StyleType.Table),
			new XhtmlTag("table", CSSModel.StyleType.Table),
			new XhtmlTag("tbody", CSSModel.StyleType.Table),
			new XhtmlTag("td", CSSModel.StyleType.Table),
			new XhtmlTag("tfoot", CSSModel.StyleType.Table),
			new XhtmlTag("th", CSSModel.StyleType.Table),
			new XhtmlTag("thead", CSSModel.StyleType.Table),
			new XhtmlTag("tr", CSSModel.StyleType.Table),
			new XhtmlTag("dd", CSSModel.StyleType.List),
			new XhtmlTag("dl", CSSModel.StyleType.List),
			new XhtmlTag("li", CSSModel.StyleType.List),
			new XhtmlTag("ol", CSSModel.StyleType.List),
			new XhtmlTag("ul", CSSModel.StyleType.List)
		};

		static XhtmlTag()
		{
			// C# runs static field initializers before the static constructor body, so Tags is
			// already filled here. For example, TableTags gets 10 entries (caption through tr) and
			// ListTags gets 5 (dd, dl, li, ol, ul).
			CharacterTags = GetTags(Tags, CSSModel.StyleType.Character);
			ParagraphTags = GetTags(Tags, CSSModel.StyleType.Paragraph);
			TableTags = GetTags(Tags, CSSModel.StyleType.Table);
			ListTags = GetTags(Tags, CSSModel.StyleType.List);
		}
	

		public static XhtmlTag Find(string tagName)
		{
			// All names in Tags are lowercase, so lowercasing lets "H1" find the "h1" entry. A
			// null tagName throws here rather than returning null.
			tagName = tagName.ToLower();
			for(int i = 0; i < Tags.Length; i++)
			{
				if(Tags[i].TagName == tagName)
					return Tags[i];
			}
			// Null means the name is not in the table.
			return null;
		}

		/// <summary>
		/// Unlike Find, this does no lowercasing: Contains("TD", Table) returns false while
		/// Find("TD") succeeds. Both the name and the type must match the same entry.
		/// </summary>
		public static bool Contains(string tagName, CSSModel.StyleType tagType)
		{
			for(int i = 0; i < Tags.Length; i++)
				if(Tags[i].TagName == tagName && Tags[i].TagType == tagType)
					return true;
			return false;
		}

		public static bool IsDefinitionList(string tag)
		{
			tag = tag.ToLower();
			// "dt" counts here even though the table files it under Paragraph, while "dd" and "dl"
			// are under List.
			return (tag == "dl" || tag == "dt" || tag == "dd");
		}


		private string _tagName;
		private CSSModel.StyleType _tagType;

		public XhtmlTag(string tagName, CSSModel.StyleType tagType)
		{
			_tagName = tagName;
			_tagType = tagType;
		}

		public string TagName {get {return _tagName;}set {_tagName = value;}}
		public CSSModel.StyleType TagType {get {return _tagType;}set {_tagType = value;}}

		private static XhtmlTag[] GetTags(
			IEnumerable<XhtmlTag> tags, 
			CSSModel.StyleType styleType)
		{
			// Source order is kept, so CharacterTags begins with "a" and ParagraphTags with
			// "address".
			IList<XhtmlTag> filtered = new List<XhtmlTag>();
			foreach (XhtmlTag xhtmlTag in tags)
			{
				if(xhtmlTag.TagType == styleType)
				{
					filtered.Add(xhtmlTag);
				}
			}
			// The array is sized to the match count, so a type with no tags yields an empty array,
			// not null.
			XhtmlTag[] arr = new XhtmlTag[filtered.Count];
			filtered.CopyTo(arr, 0);
			return arr;
		}

		public override string ToString()
		{
			return TagName;
		}

		public override bool Equals(object obj)
		{
			if(obj is XhtmlTag)
			{
				// TagType is ignored, so two tags with the same name but different types compare
				// equal. String comparison is case-sensitive, so "p" does not equal "P".
				return TagName == ((XhtmlTag)obj).TagName;
			}
			if (obj is string)
			{
				return TagName == (string)obj;
			}
			return false;
		}

		public override int GetHashCode()
		{
			// This hash is consistent with Equals, because both use only TagName.
			return TagName.GetHashCode();
		}
	}
}
