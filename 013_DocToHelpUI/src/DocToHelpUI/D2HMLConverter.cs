using System;
using System.Collections.Generic;
using C1.Util;
using C1.Util.Collections;

namespace DocToHelpUI
{
	/// <summary>
	/// Converts a hotspot of the word-processor's field form (text, field code and value) into the
	/// D2HML form (style, text and properties), with the project's topics, targets and attributes
	/// as the data the field codes refer to by ID (HotSpotConverter does the conversion).
	/// </summary>
	public class D2HMLConverter
	{
		private D2HProject _project;
		private HotSpotConverter _converter = new HotSpotConverter();

		/// <summary>
		/// The project the field codes' IDs are resolved in; read once, when it is set.
		/// </summary>
		public D2HProject Project
		{
			get { return _project; }
			set
			{
				_project = value;
				_converter.Project = value == null ? null : CreateProjectData(value);
			}
		}

		/// <summary>
		/// The input's Code is the field code and its Properties the field value. A hotspot that is
		/// neither a link nor a condition comes back with its text only.
		/// </summary>
		public D2HMLHotspot Convert(D2HMLHotspot hotspot)
		{
			TrueHelpHotSpot source = new TrueHelpHotSpot();
			source.Text = hotspot.Text ?? string.Empty;
			source.Code = hotspot.Code ?? string.Empty;
			source.Value = hotspot.Properties ?? string.Empty;
			D2hmlHotSpot d2hml = _converter.TrueHelpToD2hml(source);

			D2HMLHotspot result = new D2HMLHotspot();
			if (d2hml == null)
			{
				result.Text = source.Text;
				return result;
			}
			result.Text = d2hml.Text;
			result.Properties = d2hml.Properties.Length > 0 ? "|" + d2hml.Properties : string.Empty;
			result.Style = GetStyle(d2hml.Behavior, d2hml.LinkType);
			return result;
		}

		private static string GetStyle(DocToHelp.BehaviorConstants behavior, DocToHelp.LinkTypeConstants linkType)
		{
			switch (behavior)
			{
				case DocToHelp.BehaviorConstants.d2hBehaviorTopicLink:
					return linkType == DocToHelp.LinkTypeConstants.d2hLinkPopup ? D2HMLStylesHTML.C1HPopup : D2HMLStylesHTML.C1HJump;
				case DocToHelp.BehaviorConstants.d2hBehaviorGroupLink:
					return D2HMLStylesHTML.C1HGroupLink;
				case DocToHelp.BehaviorConstants.d2hBehaviorKeywordLink:
					return D2HMLStylesHTML.C1HKeywordLink;
				case DocToHelp.BehaviorConstants.d2hBehaviorConditionalText:
					return D2HMLStylesHTML.C1HConditional;
			}
			return string.Empty;
		}

		private static ProjectData CreateProjectData(D2HProject project)
		{
			ProjectData data = new ProjectData();
			data.Targets = new Dictionary<int, string>();
			foreach (D2HTarget target in project.Targets)
				data.Targets[target.ID] = target.Name;
			data.Attributes = new Dictionary<int, AttributeData>();
			foreach (D2HAttribute attribute in project.Attributes)
				data.Attributes[attribute.ID] = new AttributeData(attribute.Name, attribute.Value);
			data.Topics = new Dictionary<int, TopicData>();
			foreach (D2HTopic topic in project.Topics)
			{
				TopicData t = new TopicData();
				t.ID = topic.ID;
				t.Title = topic.Title;
				t.Document = topic.Document == null ? string.Empty : topic.Document.Name;
				t.Tags = new StringList();
				foreach (D2HLinkTag tag in topic.LinkTags)
					t.Tags.Add(tag.Name);
				data.Topics[topic.ID] = t;
			}
			return data;
		}
	}
}
