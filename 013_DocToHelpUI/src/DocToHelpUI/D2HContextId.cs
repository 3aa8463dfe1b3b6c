using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;

namespace DocToHelpUI
{
	/// <summary>
	/// Wrapper class for a context ID: a number that maps to a topic (a row of the map table,
	/// whose key is the number itself).
	/// </summary>
	[D2HExportClass("contextId")]
	public class D2HContextId : DataRowWrapper
	{
		public D2HContextId()
		{
		}

		public D2HContextId(SmartDataRow dr)
			: base(dr)
		{
		}

		[D2HExport(SpecialName = ExportSpecialName.Key1)]
		public int Value
		{
			get { return Convert.ToInt32(GetValue("value", 0)); }
			set { SetValue("value", value); }
		}

		[D2HExport(ExportMode.None)]
		public D2HTopic Topic
		{
			get
			{
				int id = Convert.ToInt32(GetValue("topic", 0));
				return IsValidID(id) ? Project.Topics.Find(id) : null;
			}
		}

		/// <summary>
		/// Made by the program (from the topic's number), not typed by the author.
		/// </summary>
		[D2HExport(ExportMode.Internal)]
		public bool Auto
		{
			get { return (bool)GetValue("auto", false); }
			set { SetValue("auto", value); }
		}

		/// <summary>
		/// Set by the author; an automatic ID the author kept is custom too.
		/// </summary>
		[D2HExport(ExportMode.Internal)]
		public bool Custom
		{
			get { return (bool)GetValue("custom", true); }
			set { SetValue("custom", value); }
		}

		public override string ToString()
		{
			return Value.ToString();
		}
	}

	/// <summary>
	/// The context IDs of a topic. As text they are the numbers in ascending order joined by '+'.
	/// </summary>
	[TypeConverter(typeof(ViewAsStringCollectionConverter))]
	public class D2HContextIdCollection : D2HCollection<D2HContextId>, IViewAsStringCollection
	{
		private D2HTopic _topic;

		public D2HContextIdCollection(D2HTopic topic)
			: base(null, null)
		{
			if (topic == null)
				throw new ArgumentNullException("topic");
			_topic = topic;
			_project = topic.Project;
			_dt = (SmartDataTable)_project.Tables["map"];
			Fill("[topic]={0}", topic.ID, true);
		}

		public D2HTopic Topic { get { return _topic; } }

		/// <summary>
		/// Maps the number to the topic (as the author's ID).
		/// </summary>
		public D2HContextId Add(int value)
		{
			return Add(value, false);
		}

		/// <summary>
		/// Maps the topic's automatic number, unless it is mapped already.
		/// </summary>
		public D2HContextId AddAuto()
		{
			int value = GetAutoValue();
			foreach (D2HContextId contextId in this)
				if (contextId.Value == value)
					return contextId;
			return Add(value, true);
		}

		/// <summary>
		/// The automatic number of the topic: the project's starting number plus the topic's.
		/// </summary>
		public int GetAutoValue()
		{
			return _project.Properties.MapNumberOffset + _topic.ID;
		}

		public void Clear()
		{
			for (int i = Count - 1; i >= 0; i--)
				Delete(this[i]);
		}

		public string StringValue
		{
			get
			{
				List<int> values = new List<int>();
				foreach (D2HContextId contextId in this)
					values.Add(contextId.Value);
				values.Sort();
				StringBuilder sb = new StringBuilder();
				foreach (int value in values)
					sb.Append(sb.Length > 0 ? "+" : string.Empty).Append(value);
				return sb.ToString();
			}
			set
			{
				// The text replaces the topic's IDs; the automatic one stays automatic when kept.
				int auto = GetAutoValue();
				List<int> values = new List<int>();
				foreach (string part in (value ?? string.Empty).Split(new char[] { '+', ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries))
					values.Add(int.Parse(part));
				for (int i = Count - 1; i >= 0; i--)
					if (!values.Remove(this[i].Value))
						Delete(this[i]);
				foreach (int v in values)
					Add(v, v == auto);
			}
		}

		public override string ToString()
		{
			return StringValue;
		}

		private D2HContextId Add(int value, bool auto)
		{
			SmartDataRow row = NewRow();
			row["value"] = value;
			row["topic"] = _topic.ID;
			row["auto"] = auto;
			row["custom"] = !auto;
			D2HContextId contextId = new D2HContextId(row);
			base.Add(contextId);
			return contextId;
		}
	}
}
