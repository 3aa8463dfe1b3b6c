/*
 * Links attributes to targets through rows of the project's "attrmap" table. A map is built from
 * one side, a target or an attribute, and loads only the rows carrying that side's ID; the public
 * Add, Delete and Find overloads take the other side and throw InvalidOperationException on a map
 * built from the wrong side. Adding or deleting an entry also updates the list held by the
 * opposite side, so the target's view and the attribute's view of a row stay in step. Export
 * writes every target's entries in sorted order, and import keeps only entries naming the
 * importer's current target.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using DocToHelpUI.Properties;
using C1.Win.C1FlexGrid;

namespace DocToHelpUI
{
	[D2HExportClass("attributeMapEntry")]
	public class D2HAttributeMapEntry : DataRowWrapper
	{
		public D2HAttributeMapEntry()
		{
		}
		public D2HAttributeMapEntry(SmartDataRow dr)
			: base(dr)
		{
		}
		/// <summary>
		/// Stored as an attribute ID in the "attribute" column, with null written as 0; import
		/// reads this Key2 value as the attribute name.
		/// </summary>
		[D2HExport(SpecialName = ExportSpecialName.Key2)]
		public D2HAttribute Attribute
		{
			get
			{
				int id = (int)this.GetValue("attribute", 0);
				return this.Project.Attributes.Find(id);
			}
			set
			{
				this.SetValue("attribute", value == null ? 0 : value.ID);
			}
		}

		/// <summary>
		/// Stored as a target ID in the "target" column, with null written as 0; import compares
		/// this Key1 value with the current target's name.
		/// </summary>
		[D2HExport(SpecialName = ExportSpecialName.Key1)]
		public D2HTarget Target
		{
			get
			{
				int id = (int)this.GetValue("target", 0);
				return this.Project.Targets.Find(id);
			}
			set
			{
				this.SetValue("target", value == null ? 0 : value.ID);
			}
		}

		public override string ToString()
		{
			return this.Attribute.ToString() + " - " + this.Target.ToString();
		}
	}

	[D2HExportClass("attributeMap")]
	public class D2HAttributeMap : D2HCollection<D2HAttributeMapEntry>
	{
		/// <summary>
		/// The constructors set only one of these two fields, and the public overloads use it to
		/// tell which side the map was built from.
		/// </summary>
		private D2HAttribute _attribute;
		private D2HTarget _target;
		/// <summary>
		/// Passes no table name to the base, then points it at the "attrmap" table before Fill
		/// loads the rows for this target's ID.
		/// </summary>
		public D2HAttributeMap(D2HTarget target)
			: base(target.Project, null)
		{
			_target = target;
			_dt = (SmartDataTable)_project.Tables["attrmap"];
			Fill("[target]={0}", target.ID, true);
		}
		/// <summary>
		/// Passes nulls to the base so the null check runs before attribute.Project is read;
		/// project and table are then set by hand.
		/// </summary>
		public D2HAttributeMap(D2HAttribute attribute)
			: base(null, null)
		{
			if (attribute == null)
				throw new ArgumentNullException("attribute");
			_attribute = attribute;
			_project = attribute.Project;
			_dt = (SmartDataTable)_project.Tables["attrmap"];
			Fill("[attribute]={0}", attribute.ID, true);
		}

		/// <summary>
		/// Valid only on a target-built map, where the missing side comes from _target.
		/// </summary>
		public D2HAttributeMapEntry Add(D2HAttribute att)
		{
			if (_attribute != null)
				throw new InvalidOperationException();
			return Add(_target, att);
		}
		public D2HAttributeMapEntry Add(D2HTarget target)
		{
			if (_target != null)
				throw new InvalidOperationException();
			return Add(target, _attribute);
		}
		/// <summary>
		/// Returns an existing entry for the pair instead of adding a second row; a new entry is
		/// listed on the opposite side before it joins this collection.
		/// </summary>
		private D2HAttributeMapEntry Add(D2HTarget target, D2HAttribute att)
		{
			D2HAttributeMapEntry item = Find(target, att);
			if (item == null)
			{
				SmartDataRow dr = NewRow();
				item = new D2HAttributeMapEntry(dr);
				item.Attribute = att;
				item.Target = target;
				if (_target != null)
					att.Targets.AddToList(item);
				else
					target.Attributes.AddToList(item);
				base.Add(item);
			}
			return item;
		}

		public void Delete(D2HAttribute att)
		{
			if (_attribute != null)
				throw new InvalidOperationException();
			Delete(_target, att);
		}
		public void Delete(D2HTarget target)
		{
			if (_target != null)
				throw new InvalidOperationException();
			Delete(target, _attribute);
		}
		private void Delete(D2HTarget target, D2HAttribute att)
		{
			D2HAttributeMapEntry list = Find(target, att);
			if (list != null)
			{
				if (_target != null)
					att.Targets.RemoveFromList(list);
				else
					target.Attributes.RemoveFromList(list);
				Delete(list);
			}
		}

		/// <summary>
		/// Removes the entry from the opposite side's list first, so that side no longer holds an
		/// entry whose row is gone.
		/// </summary>
		public override bool Delete(D2HAttributeMapEntry item, bool withExtender)
		{
			if (_target != null)
				item.Attribute.Targets.RemoveFromList(item);
			else
				item.Target.Attributes.RemoveFromList(item);
			return base.Delete(item, withExtender);
		}

		public void Clear()
		{
			// Walks backwards because each Delete removes an item and shifts the indices after it.
			for (int i = this.Count - 1; i >= 0; i--)
				Delete(this[i]);
		}

		public bool Contains(D2HAttribute att)
		{
			return Find(att) != null;
		}
		public bool Contains(D2HTarget target)
		{
			return Find(target) != null;
		}
		public D2HAttributeMapEntry Find(D2HAttribute att)
		{
			if (_attribute != null)
				throw new InvalidOperationException();
			return Find(_target, att);
		}
		public D2HAttributeMapEntry Find(D2HTarget target)
		{
			if (_target != null)
				throw new InvalidOperationException();
			return Find(target, _attribute);
		}
		/// <summary>
		/// Matches on both IDs, so a pair has at most the single row that Add creates.
		/// </summary>
		private D2HAttributeMapEntry Find(D2HTarget target, D2HAttribute att)
		{
			return Find("[attribute]={0} and [target]={1}", att.ID, target.ID);
		}

		/// <summary>
		/// Writes all mappings from the target side only, inside one element named after this
		/// class.
		/// </summary>
		public static void ToXml(D2HProject project, XmlWriter writer)
		{
			writer.WriteStartElement(D2HExporter.CreateElementName(typeof(D2HAttributeMap)));
			foreach (D2HTarget target in project.Targets.GetSortedItems())
			{
				foreach (D2HAttributeMapEntry map in target.Attributes.GetSortedItems())
				{
					map.ToXml(writer);
				}
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// Returns null to skip entries for other targets and, after logging an error, entries
		/// naming an unknown attribute. An existing pair is reused, so importing the same entry
		/// twice adds one row. Find(att) and Add(att) require a map built from a target.
		/// </summary>
		public override D2HAttributeMapEntry FromXmlProcessCollectionItem(D2HImporter importer, XmlNode subNode)
		{
			string name = subNode.Attributes[D2HExporter.CreatePropertyName(typeof(D2HAttributeMapEntry), ExportSpecialName.Key1)].Value;
			if (name != importer.CurrentTarget.Name)
				return null;

			string attributeName = subNode.Attributes[D2HExporter.CreatePropertyName(typeof(D2HAttributeMapEntry), ExportSpecialName.Key2)].Value;
			D2HAttribute att = this.Project.Attributes.FindByName(attributeName);
			if (att == null)
			{
				importer.AddError(string.Format(Resources.sImportErrorAttributeNotFound, attributeName, name));
				return null;
			}
			D2HAttributeMapEntry map = Find(att);
			if (map == null)
				map = Add(att);
			return map;
		}
	}
}
