/*
 * Turns a semicolon-separated list of name/value pairs into a table keyed by name, checks each
 * name against the set allowed for a help behavior, and writes the table back out as text. A Parse
 * overload clears the table, splits the text, and adds each pair through AddProperty, then flags
 * names the behavior does not allow. Problems never throw; they are reported through the Error
 * event and the offending pair is skipped, so parsing continues. The flag saying whether the last
 * Parse came from a Style is kept in a field and passed along with every error.
 */
using System;
using System.Collections;
using C1.D2H;
using DocToHelp;

namespace C1.Util
{

	#region Properties

	/// <summary>
	/// Parses and stores semicolon-separated parameters, that can be escaped.
	/// </summary>
	internal class Properties
	{
		#region Data members

		/// <summary>
		/// Parsed names are stored lowercased with escapes cleared, while values are stored trimmed
		/// but still escaped.
		/// </summary>
		private Hashtable _properties;
		/// <summary>
		/// Set by each Parse call and sent with every error, so handlers can tell style parsing
		/// from other parsing.
		/// </summary>
		private bool _isStyleProperties;

		#endregion

		#region Constructor

		public Properties()
		{
			_properties = new Hashtable();
		}

		#endregion

		#region Public members

		#region Events

		/// <summary>
		/// With no subscriber, errors are silently dropped.
		/// </summary>
		internal event ErrorEventHandler Error;

		#endregion

		#region Proeprties

		/// <summary>
		/// Returns the internal table itself, so changes made through it change this instance.
		/// </summary>
		public Hashtable All
		{
			get { return _properties; }
		}

		public int Count
		{
			get { return _properties.Count; }
		}

		#endregion

		#region Methods

		// determines whether a specified key is in the hash table
		public bool Contains(string property)
		{
			return _properties.Contains(property);
		}

		/// <summary>
		/// Clears escapes at read time because Parse keeps them in stored values.
		/// </summary>
		public string Unescaped(string property)
		{
			return Decoder.ClearEscape(this[property]);
		}

		/// <summary>
		/// Unlike Parse, the indexer neither lowercases nor validates the key, so a mixed-case key
		/// set here fails the case-sensitive checks in ToString(behavior) and Sort.
		/// </summary>
		public string this[string property]
		{
			get { return (string)_properties[property]; }
			set	{ _properties[property] = value; }
		}

		public void Add(string property, string value)
		{
			_properties.Add(property, value);
		}

		public void Remove(string property)
		{
			_properties.Remove(property);
		}

		#endregion

		#region Overriden methods

		/// <summary>
		/// Entries whose trimmed value is empty are left out; each kept pair is prefixed with ';'
		/// and the first one is stripped at the end. Order follows Hashtable enumeration, which is
		/// unspecified.
		/// </summary>
		public override string ToString()
		{
			string result = string.Empty;
			string value;
			foreach(DictionaryEntry entry in _properties)
			{
				value = entry.Value.ToString().Trim();
				if(value != string.Empty)
				{
					value = ";" + entry.Key.ToString().Trim() + "=" + value;
					result += value;
				}
			}
			return result.TrimStart(';');
		}

		#endregion

		/// <summary>
		/// Writes only the names the behavior supports, and moves the behavior's default property
		/// to the front. For TopicLink with tag=A and topic=B, the tag pair is inserted at position
		/// 0 whatever the enumeration order, giving "tag=A;topic=B". Only one entry can match the
		/// default, since keys are unique.
		/// </summary>
		public string ToString(BehaviorConstants behavior)
		{
			string result = string.Empty;
			// take default property in the order it's proper for this behavior
			string defaultProperty = GetDefaultProperty(behavior);
			string value, name;

			foreach(DictionaryEntry entry in _properties)
			{
				value = entry.Value.ToString().Trim();
				if(value != string.Empty)
				{
					name = entry.Key.ToString().Trim();
					// check supported properties
					if(IsSupportedProperty(name, behavior))
					{
						value = ';' + name + '=' + value;
						if(name == defaultProperty)
						{
							result = result.Insert(0, value);
						}
						else
						{
							result += value;
						}
					}
				}
			}
			return result.TrimStart(';');
		}

		/// <summary>
		/// The only overload that marks errors as coming from style properties.
		/// </summary>
		public void Parse(string text, Style style)
		{
			Parse(text, style.Behavior, true);
		}

		public void Parse(string text, BehaviorConstants behavior)
		{
			Parse(text, behavior, false);
		}
		/// <summary>
		/// Casts without range checking; an unknown number reaches the default branches, so it has
		/// no default name and no supported names.
		/// </summary>
		public void Parse(string text, Int32 behavior)
		{
			Parse(text, (BehaviorConstants)behavior, false);
		}
		
		private void Parse(string text, BehaviorConstants behavior, bool isStyleProperties)
		{
			// Each call replaces earlier contents rather than merging with them.
			_properties.Clear();
			_isStyleProperties = isStyleProperties;

			// parse into tokens using semi-colons
			string[] parameters = Decoder.Split(text, ';');
			foreach(string parameter in parameters)
			{
				string trimmed = parameter.Trim();
				if(trimmed != string.Empty)
				{
					AddProperty(_properties, trimmed, behavior);
				}
			}
			// The supported-name check runs only after every pair is in, and it reports
			// unsupported names without removing them.
			if(_properties.Count != 0)
			{
				CheckUnsupported(_properties, behavior);
			}
		}

		private void AddProperty(Hashtable properties, string text, BehaviorConstants behavior)
		{
			// Splits into at most two parts, so later separators stay inside the value.
			string[] pair = text.Split(Const.ValueSeparators, 2);
			if(pair.Length != 2)
			{
				RaiseError(string.Format(D2HConst.InvalidPropertyFormat, text));
				return;
			}

			// first figure out value
			string value = pair[1].Trim();

			// either set the name of the parameter (or use a default for style properties)
			string name = GetPropertyName(pair[0], behavior);
			// Reachable only when the behavior has no default property, for example
			// TopicProperties, where a pair with no name before the separator ends up here.
			if (name == string.Empty)
			{
				RaiseError(string.Format(D2HConst.EmptyPropertyName, text));
				return;
			}

			if (value == string.Empty)
			{
				RaiseError(string.Format(D2HConst.EmptyPropertyValue, text));
				return;
			}
			// check if some property is doubled
			if(properties.Contains(name))
			{
				RaiseError(string.Format(D2HConst.DuplicateProperty, name));
				return;
			}
			properties.Add(name, value);
		}

		private string GetPropertyName(string text, BehaviorConstants behavior)
		{
			// Lowercasing happens before escapes are cleared, so "Keyword" and "keyword" map to
			// the same key.
			string trimmedLower = Decoder.ClearEscape(text.Trim().ToLower());
			if(trimmedLower != string.Empty) return trimmedLower;
			// A nameless pair takes the behavior's default, so "=foo" under the Keyword behavior
			// is stored as keyword=foo.
			return GetDefaultProperty(behavior);
		}

		public static string GetDefaultProperty(Int32 behavior)
		{
			return GetDefaultProperty((BehaviorConstants)behavior);
		}
		/// <summary>
		/// Link behaviors share the default of their base behavior: GroupLink uses "group" and
		/// KeywordLink uses "keyword". TopicLink uses "tag". TopicProperties and unlisted values
		/// return empty.
		/// </summary>
		public static string GetDefaultProperty(BehaviorConstants behavior)
		{
			switch(behavior)
			{
				case BehaviorConstants.d2hBehaviorGroup:
				case BehaviorConstants.d2hBehaviorGroupLink:
					return "group";
				case BehaviorConstants.d2hBehaviorKeyword:
				case BehaviorConstants.d2hBehaviorKeywordLink:
					return "keyword";
				case BehaviorConstants.d2hBehaviorContextID:
					return "contextid";
				case BehaviorConstants.d2hBehaviorTopicLink:
					return "tag";
				case BehaviorConstants.d2hBehaviorContentsTitle:					
					return "contentstitle";
				case BehaviorConstants.d2hBehaviorConditionalText:
					return "platform";
				case BehaviorConstants.d2hBehaviorLinkTag:
					return "linktag";
				case BehaviorConstants.d2hBehaviorVariable:
					return "variable";
				default:
					return	string.Empty;
			}
		}

		/// <summary>
		/// Raises one error for each unsupported key.
		/// </summary>
		private void CheckUnsupported(Hashtable properties, BehaviorConstants behavior)
		{
			foreach(string property in properties.Keys)
			{
				if(!IsSupportedProperty(property, behavior))
				{
					RaiseError(string.Format(D2HConst.UnsupportedProperty, property));
				}
			}
		}

		/// <summary>
		/// The comparison is case-sensitive, so it relies on names having been lowercased by
		/// GetPropertyName. Behaviors not listed support nothing.
		/// </summary>
		private bool IsSupportedProperty(string name, BehaviorConstants behavior)
		{
			switch(behavior)
			{
				case BehaviorConstants.d2hBehaviorGroup:
					if(name.Equals("group")) return true;
					break;
				case BehaviorConstants.d2hBehaviorKeyword:
					if(name.Equals("keyword")) return true;
					break;
				case BehaviorConstants.d2hBehaviorContextID:
					if(name.Equals("contextid")) return true;
					break;
				case BehaviorConstants.d2hBehaviorContentsTitle:					
					if(name.Equals("contentstitle")) return true;
					break;
				case BehaviorConstants.d2hBehaviorLinkTag:
					if(name.Equals("linktag")) return true;
					break;
				case BehaviorConstants.d2hBehaviorTopicLink:
					if(name.Equals("topic")) return true;
					if(name.Equals("tag")) return true;
					if(name.Equals("window")) return true;
					if(name.Equals("bookmark")) return true;
					if(name.Equals("document")) return true;
					if(name.Equals("displayasbutton")) return true;
					break;
				case BehaviorConstants.d2hBehaviorGroupLink:
					if(name.Equals("group")) return true;
					if(name.Equals("window")) return true;
					if(name.Equals("displayin")) return true;
					if(name.Equals("displayasbutton")) return true;
					break;
				case BehaviorConstants.d2hBehaviorKeywordLink:
					if(name.Equals("keyword")) return true;
					if(name.Equals("window")) return true;
					if(name.Equals("displayin")) return true;
					if(name.Equals("displayasbutton")) return true;
					break;
				case BehaviorConstants.d2hBehaviorConditionalText:
					if(name.Equals("platform")) return true;
					if(name.Equals("target")) return true;
					if(name.Equals("attribute")) return true;
					if(name.Equals("passthrough")) return true;
					break;
				case BehaviorConstants.d2hBehaviorTopicProperties:
					if(name.Equals("url")) return true;
					if(name.Equals("default")) return true;
					if(name.Equals("comments")) return true;
					if(name.Equals("asciiname")) return true;
					if(name.Equals("buttonlabel")) return true;
					if(name.Equals("displaytitle")) return true;
					if(name.Equals("contentstitle")) return true;
					if(name.Equals("searchenabled")) return true;
					if(name.Equals("platform")) return true;
					if(name.Equals("target")) return true;
					if(name.Equals("attribute")) return true;
					if(name.Equals("winhelpmacro")) return true;
					if(name.Equals("contextid")) return true;
					break;
				case BehaviorConstants.d2hBehaviorVariable:
					if(name.Equals("variable")) return true;
					break;
				default:
					break;
			}
			return false;
		}

		public string[] Sort(Int32 behavior)
		{
			return Sort((BehaviorConstants)behavior);
		}
		/// <summary>
		/// Returns the names that are present, in a fixed order for each behavior, which is not
		/// always the order used by IsSupportedProperty. For example, TopicProperties lists
		/// asciiname first. An unknown behavior or empty table gives an empty array.
		/// </summary>
		public string[] Sort(BehaviorConstants behavior)
		{
			ArrayList list = new ArrayList();
			switch(behavior)
			{
				case BehaviorConstants.d2hBehaviorGroup:
					if(Contains("group")) list.Add("group");
					break;
				case BehaviorConstants.d2hBehaviorKeyword:
					if(Contains("keyword")) list.Add("keyword");
					break;
				case BehaviorConstants.d2hBehaviorContextID:
					if(Contains("contextid")) list.Add("contextid");
					break;
				case BehaviorConstants.d2hBehaviorContentsTitle:
					if(Contains("contentstitle")) list.Add("contentstitle");
					break;
				case BehaviorConstants.d2hBehaviorLinkTag:
					if(Contains("linktag")) list.Add("linktag");
					break;
				case BehaviorConstants.d2hBehaviorTopicLink:
					if(Contains("tag")) list.Add("tag");
					if(Contains("topic")) list.Add("topic");
					if(Contains("document")) list.Add("document");
					if(Contains("bookmark")) list.Add("bookmark");
					if(Contains("window")) list.Add("window");
					if(Contains("displayasbutton")) list.Add("displayasbutton");
					break;
				case BehaviorConstants.d2hBehaviorGroupLink:
					if(Contains("group")) list.Add("group");
					if(Contains("displayin")) list.Add("displayin");
					if(Contains("window")) list.Add("window");
					if(Contains("displayasbutton")) list.Add("displayasbutton");
					break;
				case BehaviorConstants.d2hBehaviorKeywordLink:
					if(Contains("keyword")) list.Add("keyword");
					if(Contains("displayin")) list.Add("displayin");
					if(Contains("window")) list.Add("window");
					if(Contains("displayasbutton")) list.Add("displayasbutton");
					break;
				case BehaviorConstants.d2hBehaviorConditionalText:
					if(Contains("platform")) list.Add("platform");
					if(Contains("target")) list.Add("target");
					if(Contains("attribute")) list.Add("attribute");
					if(Contains("passthrough")) list.Add("passthrough");
					break;
				case BehaviorConstants.d2hBehaviorTopicProperties:
					if(Contains("asciiname")) list.Add("asciiname");
					if(Contains("url")) list.Add("url");
					if(Contains("contextid")) list.Add("contextid");
					if(Contains("comments")) list.Add("comments");
					if(Contains("default")) list.Add("default");
					if(Contains("contentstitle")) list.Add("contentstitle");
					if(Contains("displaytitle")) list.Add("displaytitle");
					if(Contains("buttonlabel")) list.Add("buttonlabel");
					if(Contains("searchenabled")) list.Add("searchenabled");
					if(Contains("platform")) list.Add("platform");
					if(Contains("target")) list.Add("target");
					if(Contains("attribute")) list.Add("attribute");
					if(Contains("winhelpmacro")) list.Add("winhelpmacro");
					break;
				case BehaviorConstants.d2hBehaviorVariable:
					if(Contains("variable")) list.Add("variable");
					break;
				default:
					break;
			}
			string[] result = new string[list.Count];
			list.CopyTo(result);
			return result;
		}

		/// <summary>
		/// The flag sent is the one set by the most recent Parse.
		/// </summary>
		private void RaiseError(string message)
		{
			if(this.Error != null)
			{
				this.Error(this, new ErrorEventArgs(message, _isStyleProperties));
			}
		}

		#endregion
	}

	#endregion
}
