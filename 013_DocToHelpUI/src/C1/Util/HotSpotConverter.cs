using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using C1.Util.Collections;

namespace C1.Util
{
	using DocToHelp = global::DocToHelp;
	/// <summary>
	/// Converts hotspots between TrueHelp and D2HML(Proxy).
	/// </summary>
	#if ROOT
	public
	#else
	internal
	#endif
	class HotSpotConverter
	{
		//--------------------------------------------------------------------------------
		#region [Enum]

		private enum HotSpotType
		{
			/// <summary>
			/// Link.
			/// </summary>
			Link,

			/// <summary>
			/// Conditional text.
			/// </summary>
			Condition,

			/// <summary>
			/// Unknown.
			/// </summary>
			Unknown
		}

		// TrueHelp.Conditionfield.Target
		[Flags()]
		private enum ConditionPlatform: uint
		{
			/// <summary>
			/// Unknown.
			/// </summary>
			Unknown = 0,
			/// <summary>
			/// Manual.
			/// </summary>
			Manual = 1,
			/// <summary>
			/// Online.
			/// </summary>
			Online = 2,
			/// <summary>
			/// Microsoft WinHelp.
			/// </summary>
			WinHelp = 4,
			/// <summary>
			/// HTML Any.
			/// </summary>
			HTMLAny = 8,
			/// <summary>
			/// HTML Help.
			/// </summary>
			HTMLHelp = 16,
			/// <summary>
			/// HTML.
			/// </summary>
			HTML = 32,
			/// <summary>
			/// Microsoft Help2.0 (MSHelp).
			/// </summary>
			MSHelp = 64,
			/// <summary>
			/// Java Help.
			/// </summary>
			JavaHelp = 128,
			/// <summary>
			/// Oracle Help.
			/// </summary>
			OracleHelp = 256,
			/// <summary>
			/// Microsoft Help3.0 (MS HELP VIEWER).
			/// </summary>
			Help3 = 512,
			/// <summary>
			/// Passthrough.
			/// </summary>
			Passthrough = (uint)0x80000000
		}
		#endregion
		//--------------------------------------------------------------------------------

		//----------------------------------------
		#region [Fields]

		private ProjectData _project;
		
		#endregion
		//----------------------------------------

		//--------------------------------------------------------------------------------
		#region [Constructor & Disposer]

		/// <summary>
		/// Creates an instance of the HotSpotConverter.
		/// </summary>
		public HotSpotConverter()
		{
		}

		/// <summary>
		/// Creates an instance of the HotSpotConverter with default value provider.
		/// </summary>
		/// <param name="project"><see cref="ProjectData"/> that contains default values.</param>
		public HotSpotConverter(ProjectData project)
		{
			_project = project;
		}


		#endregion
		//--------------------------------------------------------------------------------

		//--------------------------------------------------------------------------------
		#region [Properties]

		/// <summary>
		/// Gets or sets <see cref="ProjectData"/> that contains default values.
		/// </summary>
		public ProjectData Project
		{
			get { return _project; }
			set { _project = value; }
		}

		#endregion
		//--------------------------------------------------------------------------------

		//--------------------------------------------------------------------------------
		#region [Methods]

		/// <summary>
		/// Converts specified <see cref="TrueHelpHotSpot"/> into <see cref="D2hmlHotSpot"/>.
		/// </summary>
		/// <param name="hotspot">Source <see cref="TrueHelpHotSpot"/>.</param>
		/// <returns>Converted <see cref="D2hmlHotSpot"/>.</returns>
		public D2hmlHotSpot TrueHelpToD2hml(TrueHelpHotSpot hotspot)
		{
			return TrueHelpToD2hml(hotspot, _project);
		}

		/// <summary>
		/// Converts specified <see cref="D2hmlHotSpot"/> into <see cref="TrueHelpHotSpot"/>.
		/// </summary>
		/// <param name="hotspot">Source <see cref="D2hmlHotSpot"/>.</param>
		/// <returns>Converted <see cref="TrueHelpHotSpot"/>.</returns>
		public TrueHelpHotSpot D2hmlToTrueHelp(D2hmlHotSpot hotspot)
		{
			return D2hmlToTrueHelp(hotspot, _project);
		}

		/// <summary>
		/// Converts specified <see cref="TrueHelpHotSpot"/> into <see cref="D2hmlHotSpot"/>.
		/// </summary>
		/// <param name="hotspot">Source <see cref="TrueHelpHotSpot"/>.</param>
		/// <param name="project"><see cref="ProjectData"/> that contains default values.</param>
		/// <returns>Converted <see cref="D2hmlHotSpot"/>.</returns>
		public static D2hmlHotSpot TrueHelpToD2hml(TrueHelpHotSpot hotspot, ProjectData project)
		{
			switch (GetHotSpotType(hotspot))
			{
				case HotSpotType.Link:
					return TrueHelpLinkToD2hml(hotspot, (project != null ? project.Topics : null));

				case HotSpotType.Condition:
					return TrueHelpConditionToD2hml(hotspot, project);
			}
			return null;
		}

		/// <summary>
		/// Converts specified <see cref="D2hmlHotSpot"/> into <see cref="TrueHelpHotSpot"/>.
		/// </summary>
		/// <param name="hotspot">Source <see cref="D2hmlHotSpot"/>.</param>
		/// <param name="project"><see cref="ProjectData"/> that contains default values.</param>
		/// <returns>Converted <see cref="TrueHelpHotSpot"/>.</returns>
		public static TrueHelpHotSpot D2hmlToTrueHelp(D2hmlHotSpot hotspot, ProjectData project)
		{
			switch (GetHotSpotType(hotspot))
			{
				case HotSpotType.Link:
					return D2hmlLinkToTrueHelp(hotspot, (project != null ? project.Topics : null));

				case HotSpotType.Condition:
					return D2hmlConditionToTrueHelp(hotspot, project);
			}
			return null;
		}

		#region [D2HML]

		/// <summary>
		/// Converts specified TrueHelp's (markkind=group) link value into D2HML.
		/// </summary>
		/// <param name="groups">Source link value.</param>
		/// <returns>Converted value.</returns>
		public static string TrueHelpGroupsToD2hml(string groups)
		{
			string[] items = Decoder.Split(groups, ';', false);
			for (int i = 0; i < items.Length; i++)
			{
				items[i] = Decoder.SetEscape(items[i].Trim());
			}
			return Decoder.JoinList(items);
		}

		/// <summary>
		/// Converts specified TrueHelp's (markkind=keyword) link value into D2HML.
		/// </summary>
		/// <param name="keywords">Source link value.</param>
		/// <returns>Converted value.</returns>
		public static string TrueHelpKeywordsToD2hml(string keywords)
		{
			string[] items = Decoder.Split(keywords, ';', false);
			for (int i = 0; i < items.Length; i++)
			{
				string[] keys = Decoder.Split(items[i], ',', false);
				items[i] = Decoder.JoinList(keys, ',');
			}
			return Decoder.JoinList(items);
		}
		#endregion
		#region [TrueHelp]

		/// <summary>
		/// Converts specified D2HML's (behavior=group) link value into TrueHelp.
		/// </summary>
		/// <param name="groups">Source link value.</param>
		/// <param name="clearEscape">Whether clear escape characters in inner items.</param>
		/// <returns>Converted value.</returns>
		public static string D2hmlGroupsToTrueHelp(string groups, bool clearEscape)
		{
			string[] items = Decoder.SplitList(groups, clearEscape);
			if (clearEscape)
			{
				for (int i = 0; i < items.Length; i++)
				{
					items[i] = Decoder.ClearEscape(items[i], '|', ',', ';', ':');
				}
			}
			return Decoder.JoinList(items, ';');
		}

		/// <summary>
		/// Converts specified D2HML's (behavior=keyword) link value into TrueHelp.
		/// </summary>
		/// <param name="keywords">Source link value.</param>
		/// <param name="clearEscape">Whether clear escape characters in inner items.</param>
		/// <returns>Converted value.</returns>
		public static string D2hmlKeywordsToTrueHelp(string keywords, bool clearEscape)
		{
			string[] items = Decoder.SplitList(keywords, clearEscape);
			if (clearEscape)
			{
				for (int i = 0; i < items.Length; i++)
				{
					string[] keys = Decoder.Split(items[i], ',', clearEscape);
					items[i] = Decoder.JoinList(keys, ',');
				}
			}
			return Decoder.JoinList(items, ';');
		}
		#endregion
		#region [Common]

		/// <summary>
		/// Converts specified <see cref="DocToHelp.DisplayInConstants"/> into string.
		/// </summary>
		/// <param name="value">Source <see cref="DocToHelp.DisplayInConstants"/>.</param>
		/// <returns>Converted string value.</returns>
		public static string DisplayInToString(DocToHelp.DisplayInConstants value)
		{
			switch (value)
			{
				case DocToHelp.DisplayInConstants.d2hDisplayInDialog:
					return "dialog";

				case DocToHelp.DisplayInConstants.d2hDisplayInMenu:
					return "menu";

				default:
					return "default";
			}
		}

		/// <summary>
		/// Converts specified string into <see cref="DocToHelp.DisplayInConstants"/>.
		/// </summary>
		/// <param name="value">Source string value.</param>
		/// <returns>Converted <see cref="DocToHelp.DisplayInConstants"/>.</returns>
		public static DocToHelp.DisplayInConstants StringToDisplayIn(string value)
		{
			value = value.Trim();
			StringComparer comparer = StringComparer.InvariantCultureIgnoreCase;
			if (comparer.Equals("dialog", value))
			{
				return DocToHelp.DisplayInConstants.d2hDisplayInDialog;
			}
			if (comparer.Equals("menu", value))
			{
				return DocToHelp.DisplayInConstants.d2hDisplayInMenu;
			}
			return DocToHelp.DisplayInConstants.d2hDisplayInDefault;
		}
		#endregion

		private static HotSpotType GetHotSpotType(TrueHelpHotSpot hotspot)
		{
			string code = hotspot.Code;
			// Link
			//   Topic			_d2hprivate(MarkKind(-9|-8)|-7|-6|...)
			//   Dynamic Group	_d2hprivate(-5, ?)
			//   Dynamic Keyword	_d2hprivate(-5, ?)
			Match m = new Regex(@"_d2hprivate\s*\(\s*(?<type>-?\d+?).*\)",
					RegexOptions.Compiled | RegexOptions.IgnoreCase).Match(code);
			if (m.Success)
			{
				int type = int.Parse(m.Groups["type"].Value);
				if ((type >= -9) && (type <= -5))
				{
					return HotSpotType.Link;
				}
				return HotSpotType.Unknown;
			}
			// Condition
			//   _d2hcondition(0,0,0)
			m = new Regex(@"_d2hcondition\s*\(.*\)",
					RegexOptions.Compiled | RegexOptions.IgnoreCase).Match(code);
			if (m.Success)
			{
				return HotSpotType.Condition;
			}
			// Unknown
			return HotSpotType.Unknown;
		}
		private static HotSpotType GetHotSpotType(D2hmlHotSpot hotspot)
		{
			switch (hotspot.Behavior)
			{
				case DocToHelp.BehaviorConstants.d2hBehaviorTopicLink:
				case DocToHelp.BehaviorConstants.d2hBehaviorGroupLink:
				case DocToHelp.BehaviorConstants.d2hBehaviorKeywordLink:
					return HotSpotType.Link;

				case DocToHelp.BehaviorConstants.d2hBehaviorConditionalText:
					return HotSpotType.Condition;
			}
			return HotSpotType.Unknown;
		}

		private static D2hmlHotSpot TrueHelpLinkToD2hml(TrueHelpHotSpot hotspot, Dictionary<int, TopicData> topics)
		{
			// hotspot values
			TrueHelpLinkField field = new TrueHelpLinkField(hotspot.Code);
			DocToHelp.MarkKindConstants markKind = (DocToHelp.MarkKindConstants)field.Type;
			// build d2hml hotspot
			D2hmlHotSpot d2hmlHotSpot = new D2hmlHotSpot();
			d2hmlHotSpot.Text = Decoder.SetEscape(hotspot.Text, '|');
			d2hmlHotSpot.Behavior = MarkKindToBehavior(markKind);
			d2hmlHotSpot.LinkType = MarkKindToLinkType(markKind);
			Properties properties = new Properties();
			// common to all behaviors/types
			if (!string.IsNullOrEmpty(field.Window))
			{
				properties.Add("window", Decoder.SetEscape(field.Window));
			}
			// specific behavior/type
			string display = string.Empty;
			if (d2hmlHotSpot.Behavior == DocToHelp.BehaviorConstants.d2hBehaviorTopicLink)
			{
				bool popup = false;
				if (topics != null && topics.ContainsKey(field.Data))
				{
					TopicData topic = topics[field.Data];
					if (topic != null)
					{
						popup = topic.Popup;
						// display is tag has higher priority to title
						if (topic.Tags != null && topic.Tags.Count > 0)
						{
							display = Decoder.SetEscape(topic.Tags[0].Trim());
						}
						else if (!string.IsNullOrEmpty(topic.Document))
						{
							properties.Add("document", Decoder.SetEscape(topic.Document));
						}
					}
				}
				if (d2hmlHotSpot.LinkType == DocToHelp.LinkTypeConstants.d2hLinkDefault)
				{
					d2hmlHotSpot.LinkType = (popup ? DocToHelp.LinkTypeConstants.d2hLinkPopup : DocToHelp.LinkTypeConstants.d2hLinkJump);
				}
				if (string.IsNullOrEmpty(display))
				{
					display = Decoder.SetEscape(hotspot.Value.Trim());
				}
			}
			else if (d2hmlHotSpot.Behavior == DocToHelp.BehaviorConstants.d2hBehaviorGroupLink)
			{
				display = TrueHelpGroupsToD2hml(hotspot.Value);
				DocToHelp.DisplayInConstants displayIn = (DocToHelp.DisplayInConstants)field.Data;
				string value = DisplayInToString(displayIn);
				if (value != "default")
				{
					properties.Add("displayin", value);
				}
			}
			else if (d2hmlHotSpot.Behavior == DocToHelp.BehaviorConstants.d2hBehaviorKeywordLink)
			{
				display = TrueHelpKeywordsToD2hml(hotspot.Value);
				DocToHelp.DisplayInConstants displayIn = (DocToHelp.DisplayInConstants)field.Data;
				string value = DisplayInToString(displayIn);
				if (value != "default")
				{
					properties.Add("displayin", value);
				}
			}
			// default text and display are same, then we don't add to hotspot.Properties
			if (!string.IsNullOrEmpty(display) && !hotspot.Text.Equals(display))
			{
				properties.Add(Properties.GetDefaultProperty(d2hmlHotSpot.Behavior), display);
			}
			d2hmlHotSpot.Properties = properties.ToString(d2hmlHotSpot.Behavior);
			// return
			return d2hmlHotSpot;
		}

		private static TrueHelpHotSpot D2hmlLinkToTrueHelp(D2hmlHotSpot hotspot, Dictionary<int, TopicData> topics)
		{
			// build truehlp hotspot using properties
			TrueHelpLinkField field = new TrueHelpLinkField();
			field.Type = (int)BehaviorToMarkKind(hotspot.Behavior);
			if (hotspot.Behavior == DocToHelp.BehaviorConstants.d2hBehaviorTopicLink
				&& (hotspot.LinkType == DocToHelp.LinkTypeConstants.d2hLinkJump || hotspot.LinkType == DocToHelp.LinkTypeConstants.d2hLinkPopup))
			{
				field.Type = (int)LinkTypeToMarkKind(hotspot.LinkType);
			}
			Properties properties = new Properties();
			properties.Parse(hotspot.Properties, hotspot.Behavior);
			// window (common)
			if (properties.Contains("window"))
			{
				field.Window = properties.Unescaped("window");
			}
			// specific properties
			TrueHelpHotSpot truehelpHotSpot = new TrueHelpHotSpot();
			truehelpHotSpot.Text = Decoder.ClearEscape(hotspot.Text, '|');
			bool clearEscape = false;
			string value = string.Empty;
			string behaviorProp = Properties.GetDefaultProperty(hotspot.Behavior);
			if (!properties.Contains(behaviorProp) || string.IsNullOrEmpty(behaviorProp))
			{
				value = truehelpHotSpot.Text;
			}
			else
			{
				clearEscape = true;
				value = properties[behaviorProp];
			}
			if (hotspot.Behavior == DocToHelp.BehaviorConstants.d2hBehaviorTopicLink)
			{
				if (clearEscape)
				{
					value = Decoder.ClearEscape(value);
				}
				string document = (properties.Contains("document") ? properties.Unescaped("document") : string.Empty);
				field.Data = FindTopicID(value, document, topics);
				if (field.Data == 0)
				{
					return null;
				}
			}
			else if (hotspot.Behavior == DocToHelp.BehaviorConstants.d2hBehaviorGroupLink)
			{
				value = D2hmlGroupsToTrueHelp(value, clearEscape);
				if (string.IsNullOrEmpty(value))
				{
					return null;
				}
				if (properties.Contains("displayin"))
				{
					field.Data = (int)StringToDisplayIn(properties.Unescaped("displayin"));
				}
			}
			else if (hotspot.Behavior == DocToHelp.BehaviorConstants.d2hBehaviorKeywordLink)
			{
				value = D2hmlKeywordsToTrueHelp(value, clearEscape);
				if (string.IsNullOrEmpty(value))
				{
					return null;
				}
				if (properties.Contains("displayin"))
				{
					field.Data = (int)StringToDisplayIn(properties.Unescaped("displayin"));
				}
			}
			else
			{
				return null;
			}
			// assign outputs
			truehelpHotSpot.Code = field.ToString();
			truehelpHotSpot.Value = value;
			return truehelpHotSpot;
		}

		private static D2hmlHotSpot TrueHelpConditionToD2hml(TrueHelpHotSpot hotspot, ProjectData project)
		{
			// hotspot values
			TrueHelpConditionField field = new TrueHelpConditionField(hotspot.Code);
			Properties properties = new Properties();
			// populate properties
			if (field.Platform != (int)ConditionPlatform.Unknown)
			{
				ConditionPlatform platform = (ConditionPlatform)(uint)field.Platform;
				properties.Add("platform", PlatformToString(platform));
				if ((platform & ConditionPlatform.Passthrough) != 0)
				{
					properties.Add("passthrough", "true");
				}
			}
			else if (field.Target != 0)
			{
				string target = string.Empty;
				if (project != null && project.Targets != null)
				{
					Dictionary<int, string> targets = project.Targets;
					if (targets.ContainsKey(field.Target))
					{
						target = targets[field.Target];
					}
				}
				if (string.IsNullOrEmpty(target))
				{
					Match m = new Regex(@"help target\s*:(?<target>.*)",
						RegexOptions.Compiled | RegexOptions.IgnoreCase).Match(hotspot.Value);
					if (m.Success)
					{
						properties.Add("target", Decoder.SetEscape(m.Groups["target"].Value.Trim()));
					}
				}
				else
				{
					properties.Add("target", Decoder.SetEscape(target.Trim()));
				}
			}
			else if (field.Attribute != 0)
			{
				string attribute = string.Empty;
				if (project != null && project.Attributes != null)
				{
					Dictionary<int, AttributeData> attributes = project.Attributes;
					if (attributes.ContainsKey(field.Attribute))
					{
						attribute = attributes[field.Attribute].ToD2hml();
						properties.Add("attribute", attribute);
					}
				}
				if (string.IsNullOrEmpty(attribute))
				{
					Match m = new Regex(@"attribute\s*:(?<name>[^=]*)=(?<value>.*)",
						RegexOptions.Compiled | RegexOptions.IgnoreCase).Match(hotspot.Value);
					if (m.Success)
					{
						string name = m.Groups["name"].Value.Trim();
						string value = m.Groups["value"].Value.Trim();
						attribute = new AttributeData(name, value).ToD2hml();
						properties.Add("attribute", attribute);
					}
				}
			}
			// D2hmlHotSpot
			D2hmlHotSpot d2hmlHotSpot = new D2hmlHotSpot();
			d2hmlHotSpot.Behavior = DocToHelp.BehaviorConstants.d2hBehaviorConditionalText;
			d2hmlHotSpot.Properties = properties.ToString(d2hmlHotSpot.Behavior);
			d2hmlHotSpot.Text = hotspot.Text;
			return d2hmlHotSpot;
		}

		private static TrueHelpHotSpot D2hmlConditionToTrueHelp(D2hmlHotSpot hotspot, ProjectData project)
		{
			if (project == null)
			{
				return null;
			}
			// hotspot values
			Properties properties = new Properties();
			properties.Parse(hotspot.Properties, DocToHelp.BehaviorConstants.d2hBehaviorConditionalText);
			// populate field
			string text = string.Empty;
			TrueHelpConditionField field = new TrueHelpConditionField();
			if (properties.Contains("platform"))
			{
				text = properties.Unescaped("platform").Trim();
				field.Platform = (int)StringToPlatform(text.ToLower());
				if (field.Platform != (int)ConditionPlatform.Unknown && properties.Contains("passthrough")
					&& properties.Unescaped("passthrough").Trim().ToLower() == "true")
				{
					field.Platform |= unchecked((int)ConditionPlatform.Passthrough);
				}
				text = (field.Platform != (int)ConditionPlatform.Unknown)
					? string.Format("Platform: {0}", text) : string.Empty;
			}
			else if (properties.Contains("target"))
			{
				text = properties.Unescaped("target").Trim();
				field.Target = GetTargetID(text, project.Targets);
				text = (field.Target != 0) ? string.Format("Help Target: {0}", text) : string.Empty;
			}
			else if (properties.Contains("attribute"))
			{
				text = properties["attribute"];
				AttributeData attribute = AttributeData.FromD2hml(text);
				field.Attribute = GetAttrributeID(attribute, project.Attributes);
				text = (field.Attribute != 0) ? string.Format("Attribute: {0}", text) : string.Empty;
			}
			if (string.IsNullOrEmpty(text))
			{
				return null;
			}
			// TrueHelpHotSpot
			TrueHelpHotSpot truehelpHotSpot = new TrueHelpHotSpot();
			truehelpHotSpot.Text = Decoder.ClearEscape(hotspot.Text, '|');
			truehelpHotSpot.Value = text;
			truehelpHotSpot.Code = field.ToString();
			return truehelpHotSpot;
		}

		private static int FindTopicID(string key, string document, Dictionary<int, TopicData> topics)
		{
			if (topics == null)
			{
				return 0;
			}
			key = string.IsNullOrEmpty(key) ? string.Empty : key.Trim();
			document = string.IsNullOrEmpty(document) ? string.Empty : document.Trim();
			if (key == string.Empty && document == string.Empty)
			{
				return 0;
			}
			// retrieve topics
			string tag = Decoder.MakeLinkTag(key);
			List<int> titleMatch = new List<int>();
			List<int> documentMatch = new List<int>();
			StringComparer comparer = StringComparer.InvariantCultureIgnoreCase;
			foreach (TopicData topic in topics.Values)
			{
				if (topic != null)
				{
					if (tag != string.Empty && topic.Tags != null && topic.Tags.Contains(tag, true))
					{
						if (document == string.Empty || comparer.Equals(topic.Document, document))
						{
							return topic.ID;
						}
					}
					if (key != string.Empty && comparer.Equals(topic.Title, key))
					{
						titleMatch.Add(topic.ID);
					}
					if (document != string.Empty && comparer.Equals(topic.Document, document))
					{
						documentMatch.Add(topic.ID);
					}
				}
			}
			// document == topic.Document only
			if (documentMatch.Count == 1)
			{
				return documentMatch[0];
			}
			// key == topic.Title and document == topic.Document
			if (key != string.Empty && document != string.Empty)
			{
				foreach (int id in titleMatch)
				{
					if (documentMatch.Contains(id))
					{
						return id;
					}
				}
			}
			// key == topic.Title only
			if (titleMatch.Count > 0)
			{
				return titleMatch[0];
			}
			// document == topic.Document only
			if (documentMatch.Count > 0)
			{
				return documentMatch[0];
			}
			return 0;
		}

		private static int GetTargetID(string target, Dictionary<int, string> targets)
		{
			if (targets == null)
			{
				return 0;
			}
			target = string.IsNullOrEmpty(target) ? string.Empty : target.Trim();
			if (target == string.Empty)
			{
				return 0;
			}
			StringComparer comparer = StringComparer.InvariantCultureIgnoreCase;
			foreach (KeyValuePair<int, string> kv in targets)
			{
				if (comparer.Equals(kv.Value, target))
				{
					return kv.Key;
				}
			}
			return 0;
		}

		private static int GetAttrributeID(AttributeData attribute, Dictionary<int, AttributeData> attributes)
		{
			if (attribute == null || attributes == null)
			{
				return 0;
			}
			foreach (KeyValuePair<int, AttributeData> kv in attributes)
			{
				if (attribute.Equals(kv.Value))
				{
					return kv.Key;
				}
			}
			return 0;
		}

		private static DocToHelp.BehaviorConstants MarkKindToBehavior(DocToHelp.MarkKindConstants markKind)
		{
			switch (markKind)
			{
				case DocToHelp.MarkKindConstants.d2hMarkKindTopicDefault:
				case DocToHelp.MarkKindConstants.d2hMarkKindTopicPopup:
				case DocToHelp.MarkKindConstants.d2hMarkKindTopicJump:
					return DocToHelp.BehaviorConstants.d2hBehaviorTopicLink;

				case DocToHelp.MarkKindConstants.d2hMarkKindDynamicGroup:
					return DocToHelp.BehaviorConstants.d2hBehaviorGroupLink;

				case DocToHelp.MarkKindConstants.d2hMarkKindDynamicKeyword:
					return DocToHelp.BehaviorConstants.d2hBehaviorKeywordLink;
			}
			return DocToHelp.BehaviorConstants.d2hBehaviorNone;
		}

		private static DocToHelp.MarkKindConstants BehaviorToMarkKind(DocToHelp.BehaviorConstants behavior)
		{
			switch (behavior)
			{
				case DocToHelp.BehaviorConstants.d2hBehaviorTopicLink:
					return DocToHelp.MarkKindConstants.d2hMarkKindTopicDefault;

				case DocToHelp.BehaviorConstants.d2hBehaviorGroupLink:
					return DocToHelp.MarkKindConstants.d2hMarkKindDynamicGroup;

				case DocToHelp.BehaviorConstants.d2hBehaviorKeywordLink:
					return DocToHelp.MarkKindConstants.d2hMarkKindDynamicKeyword;
			}
			return DocToHelp.MarkKindConstants.d2hMarkKindUnknown;
		}

		private static DocToHelp.LinkTypeConstants MarkKindToLinkType(DocToHelp.MarkKindConstants markKind)
		{
			switch (markKind)
			{
				case DocToHelp.MarkKindConstants.d2hMarkKindTopicDefault:
					return DocToHelp.LinkTypeConstants.d2hLinkDefault;

				case DocToHelp.MarkKindConstants.d2hMarkKindTopicJump:
					return DocToHelp.LinkTypeConstants.d2hLinkJump;

				case DocToHelp.MarkKindConstants.d2hMarkKindTopicPopup:
					return DocToHelp.LinkTypeConstants.d2hLinkPopup;

				case DocToHelp.MarkKindConstants.d2hMarkKindDynamicGroup:
					return DocToHelp.LinkTypeConstants.d2hLinkGroup;

				case DocToHelp.MarkKindConstants.d2hMarkKindDynamicKeyword:
					return DocToHelp.LinkTypeConstants.d2hLinkKeyword;
			}
			return DocToHelp.LinkTypeConstants.d2hLinkIndexOnly;
		}

		private static DocToHelp.MarkKindConstants LinkTypeToMarkKind(DocToHelp.LinkTypeConstants linkType)
		{
			switch (linkType)
			{
				case DocToHelp.LinkTypeConstants.d2hLinkDefault:
					return DocToHelp.MarkKindConstants.d2hMarkKindTopicDefault;

				case DocToHelp.LinkTypeConstants.d2hLinkJump:
					return DocToHelp.MarkKindConstants.d2hMarkKindTopicJump;

				case DocToHelp.LinkTypeConstants.d2hLinkPopup:
					return DocToHelp.MarkKindConstants.d2hMarkKindTopicPopup;

				case DocToHelp.LinkTypeConstants.d2hLinkGroup:
					return DocToHelp.MarkKindConstants.d2hMarkKindDynamicGroup;

				case DocToHelp.LinkTypeConstants.d2hLinkKeyword:
					return DocToHelp.MarkKindConstants.d2hMarkKindDynamicKeyword;
			}
			return DocToHelp.MarkKindConstants.d2hMarkKindUnknown;
		}

		private static string PlatformToString(ConditionPlatform value)
		{
			if ((value & ConditionPlatform.Passthrough) != 0)
			{
				value &= (ConditionPlatform)0x7FFFFFFF;
			}
			switch (value)
			{
				case ConditionPlatform.HTML:
					return "nethelp";

				case ConditionPlatform.HTMLHelp:
					return "htmlhelp";

				case ConditionPlatform.JavaHelp:
					return "javahelp";

				case ConditionPlatform.Manual:
					return "manual";

				case ConditionPlatform.MSHelp:
					return "mshelp";

				case ConditionPlatform.Help3:
					return "mhs";

				case ConditionPlatform.OracleHelp:
					return "oraclehelp";

				case ConditionPlatform.WinHelp:
					return "winhelp";

				case ConditionPlatform.Online:
					return "online";

				case ConditionPlatform.HTMLAny:
					return "htmlany";
			}
			return string.Empty;
		}

		private static ConditionPlatform StringToPlatform(string value)
		{
			switch (value.Trim().ToLower())
			{
				case "nethelp":
					return ConditionPlatform.HTML;

				case "htmlhelp":
					return ConditionPlatform.HTMLHelp;

				case "javahelp":
					return ConditionPlatform.JavaHelp;

				case "manual":
					return ConditionPlatform.Manual;

				case "mshelp":
					return ConditionPlatform.MSHelp;

				case "mhs":
					return ConditionPlatform.Help3;

				case "oraclehelp":
					return ConditionPlatform.OracleHelp;

				case "winhelp":
					return ConditionPlatform.WinHelp;

				case "online":
					return ConditionPlatform.Online;

				case "htmlany":
					return ConditionPlatform.HTMLAny;
			}
			return ConditionPlatform.Unknown;
		}

		#endregion
		//--------------------------------------------------------------------------------
	}

	/// <summary>
	/// Represents TrueHelp's hotspot (&lt;H tag).
	/// </summary>
	#if ROOT
	public
	#else
	internal
	#endif
	 class TrueHelpHotSpot
	{
		//--------------------------------------------------------------------------------
		#region [Fields]

		private string _text = string.Empty;
		private string _code = string.Empty;
		private string _value = string.Empty;
		#endregion
		//--------------------------------------------------------------------------------

		#region [Properties]

		/// <summary>
		/// Gets or sets visible string of the hotspot.
		/// </summary>
		public string Text
		{
			get { return _text; }
			set { _text = value; }
		}

		/// <summary>
		/// Gets or sets code value of the hotspot.
		/// </summary>
		public string Code
		{
			get { return _code; }
			set { _code = value; }
		}

		/// <summary>
		/// Gets or sets additional information of the hotspot.
		/// </summary>
		public string Value
		{
			get { return _value; }
			set { _value = value; }
		}
		#endregion
	}

	/// <summary>
	/// Represents D2HML's hotspot (&lt;b tag).
	/// </summary>
	#if ROOT
	public
	#else
	internal
	#endif
	class D2hmlHotSpot
	{
		//--------------------------------------------------------------------------------
		#region [Fields]

		private string _text = string.Empty;
		private string _properties = string.Empty;
		private DocToHelp.BehaviorConstants _behavior;
		private DocToHelp.LinkTypeConstants _linkType;
		#endregion
		//--------------------------------------------------------------------------------

		#region [Properties]

		/// <summary>
		/// Gets or sets visible string of the hotspot.
		/// </summary>
		public string Text
		{
			get { return _text; }
			set { _text = value; }
		}

		/// <summary>
		/// Gets or sets properties string of the hotspot.
		/// </summary>
		public string Properties
		{
			get { return _properties; }
			set { _properties = value; }
		}

		/// <summary>
		/// Gets or sets behavior type of the hotspot.
		/// </summary>
		public DocToHelp.BehaviorConstants Behavior
		{
			get { return _behavior; }
			set { _behavior = value; }
		}

		/// <summary>
		/// Gets or sets link type of the hotspot.
		/// </summary>
		public DocToHelp.LinkTypeConstants LinkType
		{
			get { return _linkType; }
			set { _linkType = value; }
		}
		#endregion
	}

	/// <summary>
	/// Contains information per project.
	/// </summary>
	#if ROOT
	public
	#else
	internal
	#endif
	class ProjectData
	{
		//--------------------------------------------------------------------------------
		#region [Fields]

		private Dictionary<int, string> _targets;
		private Dictionary<int, TopicData> _topics;
		private Dictionary<int, AttributeData> _attributes;
		#endregion
		//--------------------------------------------------------------------------------

		#region [Properties]

		/// <summary>
		/// Gets or sets collection of TrueHelp's help target.
		/// </summary>
		public Dictionary<int, string> Targets
		{
			get { return _targets; }
			set { _targets = value; }
		}

		/// <summary>
		/// Gets or sets collection of the <see cref="TopicData"/>.
		/// </summary>
		public Dictionary<int, TopicData> Topics
		{
			get { return _topics; }
			set { _topics = value; }
		}

		/// <summary>
		/// Gets or sets collection of TrueHelp's help attribute.
		/// </summary>
		public Dictionary<int, AttributeData> Attributes
		{
			get { return _attributes; }
			set { _attributes = value; }
		}
		#endregion
		//--------------------------------------------------------------------------------
	}

	/// <summary>
	/// Represents a topic.
	/// </summary>
	#if ROOT
	public
	#else
	internal
	#endif
	class TopicData
	{
		//--------------------------------------------------------------------------------
		#region [Fields]

		private int _id;
		private string _title = string.Empty;
		private string _document = string.Empty;
		private bool _popup = false;
		private StringList _tags = null;
		#endregion
		//--------------------------------------------------------------------------------

		#region [Properties]

		/// <summary>
		/// Gets or sets topic ID.
		/// </summary>
		public int ID
		{
			get { return _id; }
			set { _id = value; }
		}

		/// <summary>
		/// Gets or sets whether the topic is popup.
		/// </summary>
		public bool Popup
		{
			get { return _popup; }
			set { _popup = value; }
		}

		/// <summary>
		/// Gets or sets the topic title.
		/// </summary>
		public string Title
		{
			get { return _title; }
			set { _title = value; }
		}

		/// <summary>
		/// Gets or sets the document name.
		/// </summary>
		public string Document
		{
			get { return _document; }
			set { _document = value; }
		}

		/// <summary>
		/// Gets or sets tag list of the topic.
		/// </summary>
		public StringList Tags
		{
			get { return _tags; }
			set { _tags = value; }
		}
		#endregion
		//--------------------------------------------------------------------------------
	}

	#if ROOT
	public
	#else
	internal
	#endif
	class AttributeData
	{
		//--------------------------------------------------------------------------------
		#region [Fields]

		private string _name = string.Empty;
		private string _value = string.Empty;

		#endregion
		//--------------------------------------------------------------------------------

		//--------------------------------------------------------------------------------
		#region [Constructors & Disposer]

		/// <summary>
		/// Creates an instance of the AttributeData.
		/// </summary>
		public AttributeData()
		{
		}

		public AttributeData(string name, string value)
		{
			_name = name;
			_value = value;
		}

		#endregion
		//--------------------------------------------------------------------------------

		#region [Properties]

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		public string Value
		{
			get { return _value; }
			set { _value = value; }
		}

		#endregion
		//--------------------------------------------------------------------------------

		#region [Methods]

		/// <summary>
		/// Converts this instance into D2HML's attribute string.
		/// </summary>
		/// <returns>Converted string value.</returns>
		public string ToD2hml()
		{
			return Decoder.SetEscape(_name) + ':' + Decoder.SetEscape(_value);
		}

		/// <summary>
		/// Converts this instance into TrueHelp's attribute string.
		/// </summary>
		/// <returns>Converted string value.</returns>
		public string ToTrueHelp()
		{
			return _name + '=' + _value;
		}

		/// <summary>
		/// Compares specified instance.
		/// </summary>
		/// <param name="attribute">Attribute instance.</param>
		/// <returns>True if contained values are equal, otherwise false.</returns>
		public bool Equals(AttributeData attribute)
		{
			StringComparer comparer = StringComparer.InvariantCultureIgnoreCase;
			return (comparer.Equals(_name, attribute._name)
				&& comparer.Equals(_value, attribute._value));
		}

		/// <summary>
		/// Creates an instance from TrueHelp's attribute string.
		/// </summary>
		/// <param name="text">TrueHelp's attribute string.</param>
		/// <returns>Created instance.</returns>
		public static AttributeData FromTrueHelp(string text)
		{
			AttributeData attribute = new AttributeData();
			string[] parts = Decoder.SplitProperty(text, '=', false);
			attribute._name = parts[0].Trim();
			if (parts.Length > 1)
			{
				attribute._value = parts[1].Trim();
			}
			return attribute;
		}

		/// <summary>
		/// Creates an instance from D2HML's attribute string.
		/// </summary>
		/// <param name="text">D2HML's attribute string.</param>
		/// <returns>Created instance.</returns>
		public static AttributeData FromD2hml(string text)
		{
			AttributeData attribute = new AttributeData();
			string[] parts = Decoder.SplitProperty(text.Trim(), ':', true);
			attribute._name = parts[0].Trim();
			if (parts.Length > 1)
			{
				attribute._value = parts[1].Trim();
			}
			return attribute;
		}

		#endregion
		//--------------------------------------------------------------------------------
	}

	/// <summary>
	/// Represents TrueHelp's &lt;H tag field of MarkKind = TopicJump.
	/// </summary>
	#if ROOT
	public
	#else
	internal
	#endif
	class TrueHelpLinkField
	{
		//--------------------------------------------------------------------------------
		#region [Fields]

		private int _type = 0;
		private int _data = 0;
		private string _window = string.Empty;
		#endregion
		//--------------------------------------------------------------------------------

		#region [Constructor & Disposer]

		/// <summary>
		/// Creates an instance of the TrueHelpLinkField.
		/// </summary>
		public TrueHelpLinkField()
		{
		}

		/// <summary>
		/// Creates an instance of the TrueHelpLinkField with specified value.
		/// </summary>
		/// <param name="code">Source value.</param>
		public TrueHelpLinkField(string code)
		{
			Parse(code);
		}
		#endregion

		#region [Parsing]

		/// <summary>
		/// Parses specified string value.
		/// </summary>
		/// <param name="code">Value to be parsed.</param>
		/// <returns>Whether the code string has been successfully parsed.</returns>
		public bool Parse(string code)
		{
			// _d2hprivate(MarkKind|Topic, (TopicID), WindowDefID)
			Match m = new Regex(@"_d2hprivate\s*\(\s*(?<type>-?\d+?)\s*,\s*(?<data>-?\d+?)\s*(,\s*(?<window>.*))?\)", RegexOptions.Compiled | RegexOptions.IgnoreCase).Match(code);
			if (!m.Success)
			{
				return false;
			}
			_type = int.Parse(m.Groups["type"].Value);
			_data = int.Parse(m.Groups["data"].Value);
			_window = m.Groups["window"].Value.Trim();
			return true;
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendFormat("_D2HPrivate({0},{1}", _type, _data);
			if (!string.IsNullOrEmpty(_window))
			{
				sb.Append("," + _window);
			}
			sb.Append(")");
			return sb.ToString();
		}
		#endregion

		#region [Properties]

		/// <summary>
		/// Gets or sets MarkKind value.
		/// </summary>
		public int Type
		{
			get { return _type; }
			set { _type = value; }
		}

		/// <summary>
		/// Gets or sets mark point id or flags.
		/// </summary>
		public int Data
		{
			get { return _data; }
			set { _data = value; }
		}

		/// <summary>
		/// Gets or sets window definition id.
		/// </summary>
		public string Window
		{
			get { return _window; }
			set { _window = value; }
		}
		#endregion
	}

	/// <summary>
	/// Represents TrueHelp's &lt;H tag field of MarkKind = Conditional text.
	/// </summary>
	#if ROOT
	public
	#else
	internal
	#endif
	class TrueHelpConditionField
	{
		//--------------------------------------------------------------------------------
		#region [Fields]

		private int _platform = 0;
		private int _target = 0;
		private int _attribute = 0;
		#endregion
		//--------------------------------------------------------------------------------

		#region [Constructor & Disposer]

		/// <summary>
		/// Creates an instance of the TrueHelpConditionField.
		/// </summary>
		public TrueHelpConditionField()
		{
		}

		/// <summary>
		/// Creates an instance of the TrueHelpConditionField with specified value.
		/// </summary>
		/// <param name="code">Source value.</param>
		public TrueHelpConditionField(string code)
		{
			Parse(code);
		}
		#endregion
		
		#region [Parsing]

		/// <summary>
		/// Parses specified string value.
		/// </summary>
		/// <param name="code">Value to be parsed.</param>
		/// <returns>Whether the code string has been successfully parsed.</returns>
		public bool Parse(string code)
		{
			// _d2hcondition(platform, target, attribute)
			Match m = new Regex(@"_d2hcondition\s*\(\s*(?<platform>-?\d+?)\s*,\s*(?<target>-?\d+?)\s*,\s*(?<attribute>-?\d+?)\s*\)",
				RegexOptions.Compiled | RegexOptions.IgnoreCase).Match(code);
			if (!m.Success)
			{
				return false;
			}
			_platform = int.Parse(m.Groups["platform"].Value);
			_target = int.Parse(m.Groups["target"].Value);
			_attribute = int.Parse(m.Groups["attribute"].Value);
			return true;
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendFormat("_D2HCondition({0},{1},{2})", _platform, _target, _attribute);
			return sb.ToString();
		}
		#endregion
		
		#region [Properties]

		/// <summary>
		/// Gets or sets target platform value.
		/// </summary>
		public int Platform
		{
			get { return _platform; }
			set { _platform = value; }
		}

		/// <summary>
		/// Gets or sets target help target value.
		/// </summary>
		public int Target
		{
			get { return _target; }
			set { _target = value; }
		}

		/// <summary>
		/// Gets or sets target help attribute value.
		/// </summary>
		public int Attribute
		{
			get { return _attribute; }
			set { _attribute = value; }
		}
		#endregion
	}
}
