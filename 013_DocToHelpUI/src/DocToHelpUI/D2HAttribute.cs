using System;
using System.Collections.Generic;

namespace DocToHelpUI
{
	/// <summary>
	/// Wrapper class for an attribute value (a name and one of its values) that conditional text
	/// and targets refer to.
	/// </summary>
	[D2HExportClass("attribute")]
	public class D2HAttribute : DataRowWrapper
	{
		private D2HAttributeMap _targets;

		public D2HAttribute()
		{
		}

		public D2HAttribute(SmartDataRow dr)
			: base(dr)
		{
		}

		[D2HExport(SpecialName = ExportSpecialName.Key1)]
		public string Name
		{
			get { return (string)GetValue("name", string.Empty); }
			set
			{
				if (value == null || value.Trim().Length == 0)
					throw new ArgumentException(Properties.Resources.sInvalidAttributeName);
				SetValue("name", value.Trim());
			}
		}

		[D2HExport(SpecialName = ExportSpecialName.Key2)]
		public string Value
		{
			get { return (string)GetValue("value", string.Empty); }
			set
			{
				if (value == null || value.Trim().Length == 0)
					throw new ArgumentException(Properties.Resources.sInvalidAttributeValue);
				SetValue("value", value.Trim());
			}
		}

		/// <summary>
		/// An attribute the build keeps for a style or script of its own (as a file attribute) is
		/// private: it is not offered to the author.
		/// </summary>
		[D2HExport(ExportMode.None)]
		public bool IsPrivate
		{
			get { return Convert.ToInt32(GetValue("style", 0)) != 0 || Convert.ToInt32(GetValue("script", 0)) != 0; }
		}

		/// <summary>
		/// The targets built with this attribute.
		/// </summary>
		[D2HExport(ExportMode.None)]
		public D2HAttributeMap Targets
		{
			get
			{
				if (_targets == null)
					_targets = new D2HAttributeMap(this);
				return _targets;
			}
		}

		public override void Delete(bool withExtender)
		{
			Targets.Clear();
			base.Delete(withExtender);
		}

		public override string ToString()
		{
			return ToString(Name, Value);
		}

		/// <summary>
		/// An attribute value as text: "name:value".
		/// </summary>
		public static string ToString(string name, string value)
		{
			return string.Format("{0}:{1}", name, value);
		}
	}

	/// <summary>
	/// The project's attributes (table attributes).
	/// </summary>
	[D2HExportClass("attributes", CollectionFlag = ExportImportCollections.Attributes)]
	public class D2HAttributeCollection : D2HCollection<D2HAttribute>
	{
		public D2HAttributeCollection(D2HProject project)
			: base(project, "attributes")
		{
		}

		public D2HAttribute Add(string name, string value)
		{
			if (Contains(name, value))
				throw new ArgumentException(string.Format("{0}:{1}", name, value));
			D2HAttribute attribute = new D2HAttribute(NewRow());
			attribute.Name = name;
			attribute.Value = value;
			Add(attribute);
			return attribute;
		}

		public D2HAttribute Find(string name, string value)
		{
			return Find("[name]='{0}' and [value]='{1}'", name, value);
		}

		/// <summary>
		/// Finds the attribute by its "name:value" text.
		/// </summary>
		public override D2HAttribute FindByName(string name)
		{
			int colon = name.IndexOf(':');
			return colon < 0 ? null : Find(name.Substring(0, colon), name.Substring(colon + 1));
		}

		public bool Contains(string name, string value)
		{
			return Find(name, value) != null;
		}

		public bool ContainsName(string name)
		{
			return FindAll("[name]='{0}'", name).Length > 0;
		}

		/// <summary>
		/// Deletes every value of the name.
		/// </summary>
		public void Delete(string name)
		{
			foreach (D2HAttribute attribute in FindAll("[name]='{0}'", name))
				Delete(attribute);
		}

		/// <summary>
		/// True when every value of the name belongs to this author (a shared project's other
		/// authors' values may not be deleted).
		/// </summary>
		public bool IsAuthorItems(string name)
		{
			foreach (D2HAttribute attribute in FindAll("[name]='{0}'", name))
				if (!attribute.IsAuthorItem)
					return false;
			return true;
		}

		/// <summary>
		/// The name, or the name with 1, 2... added, that no attribute has yet.
		/// </summary>
		public string MakeUniqueName(string name)
		{
			string result = name;
			for (int i = 1; ContainsName(result); i++)
				result = name + i.ToString();
			return result;
		}

		public string MakeUniqueValue(string name, string value)
		{
			string result = value;
			for (int i = 1; Contains(name, result); i++)
				result = value + i.ToString();
			return result;
		}
	}
}
