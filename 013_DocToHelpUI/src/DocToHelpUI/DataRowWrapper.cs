/*
 * Wraps a SmartDataRow from a project dataset so typed item classes can read and write its
 * columns, sort, serialize and attach per-record extender values. Construction links the row back
 * to its wrapper, and equality is defined by which row is wrapped. Column writes go through
 * SetValue, which changes the row and dirties generated targets only when the value differs.
 * Extender values are keyed by the row's table name, its ID and a target number, with booleans
 * stored as -1 or 0.
 */
using System;
using System.Data;
using System.Xml;
using System.ComponentModel;

namespace DocToHelpUI
{
	#region exceptions

	#region PropertyReadonlyException
	/// <summary>
	/// Carries only a message; nothing in this file throws it.
	/// </summary>
	public class PropertyReadOnlyException : Exception
	{
		public PropertyReadOnlyException(string msg) : base(msg) { }
	}
	#endregion

	#endregion

	/// <summary>
	/// Sorting through IComparable follows ToString text, so a subclass's ToString decides how
	/// lists of its items sort.
	/// </summary>
	public abstract class DataRowWrapper : IComparable
	{
		/*******************************************************************/
		#region fields...
		protected SmartDataRow _dr;
		#endregion fields...
		/*******************************************************************/
		#region ctors/dtors...
		public DataRowWrapper() {}
		/// <summary>
		/// The back-reference lets code holding only the row reach its wrapper; the parameterless
		/// constructor leaves _dr null, so DataRow must be set before other members are used.
		/// </summary>
		public DataRowWrapper(SmartDataRow dr) : this()
		{
			_dr = dr;
			_dr.Wrapper = this;
		}
		#endregion ctors/dtors...
		/*******************************************************************/
		#region properties...

		[Browsable(false)]
		public D2HProject Project { get { return _dr.Table.DataSet as D2HProject; } }

		/// <summary>
		/// The setter relinks the new row to this wrapper, just as the constructor does.
		/// </summary>
		[D2HExport(ExportMode.None), Browsable(false)]
		public virtual SmartDataRow DataRow { get { return _dr; } set { _dr = value; _dr.Wrapper = this; } }

		/// <summary>
		/// Direct cast, so a DBNull or non-int "id" throws instead of yielding a default.
		/// </summary>
		[Browsable(false)]
		public int ID { get { return (int)_dr["id"]; } }
		/// <summary>
		/// Treats 0 and -1 as no record: IsValidID(5) is true, IsValidID(-1) is false.
		/// </summary>
		public bool IsValidID(int id) { return id != 0 && id != -1; }

		// timestamp is a tstamp column: the value must not be displayed nor modified!!!
		[Browsable(false)]
		protected int TimeStamp { get { try { object o = _dr["timestamp"]; return o == DBNull.Value ? 0 : (int)o; } catch {}; return 0; } }

		// if the project is shared we need to know which items are 
		// part of the local copy and which ones come from the author version.
		// this porperty simplifies the check
		[Browsable(false)]
		public bool IsAuthorItem { get { return Project == null || !Project.IsShared || this.TimeStamp != 0; } }

		/// <summary>
		/// Detached also counts, covering rows that are no longer in a table.
		/// </summary>
		[Browsable(false)]
		public bool IsDeleted { get { return _dr.RowState == DataRowState.Deleted || _dr.RowState == DataRowState.Detached; } }
		#endregion properties...
		/*******************************************************************/	
		#region public...
		public virtual void Delete()
		{
			// delete the entry and invalidate all extender values as well...
			this.Delete(true);
		}
		/// <summary>
		/// Table name and ID are captured before DeleteRow because a deleted row's fields can no
		/// longer be read.
		/// </summary>
		public virtual void Delete(bool withExtender)
		{
			// save vars cause the row is gone after deletion...
			string tableName = withExtender ? _dr.Table.TableName : string.Empty;
			// When extenders are skipped these stay empty and 0 and are never used.
			int recordID = withExtender ? ID : 0;
			
			// now delete...
			Project.DeleteRow(_dr, true);
			
			// remove extender values if requested...
			if (withExtender) Project.Extenders.RemoveValues(tableName, recordID);
		}

		/// <summary>
		/// A null item throws here, since its ToString is called.
		/// </summary>
		int IComparable.CompareTo(object item)
		{
			return ToString().CompareTo(item.ToString());
		}
	
		public virtual void ToXml(XmlWriter writer)
		{
			// The element name comes from the runtime type, so each subclass writes its own
			// element.
			writer.WriteStartElement(D2HExporter.CreateElementName(this.GetType()));
			D2HExporter.ToXml(this, writer, null);
			writer.WriteEndElement();
		}
		public virtual void FromXml(D2HImporter importer, XmlNode node)
		{
			importer.FromXml(this, node);
		}
		#endregion public...
		/*******************************************************************/	
		#region protected...

		protected object GetValue(string column)
		{
			return GetValue(column, DBNull.Value);
		}
		/// <summary>
		/// A DBNull column yields defaultValue; other values come back as stored.
		/// </summary>
		protected object GetValue(string column, object defaultValue)
		{
			object o = _dr[column];
			return o == DBNull.Value ? defaultValue : o;
		}
		/// <summary>
		/// Writing the value already present neither touches the row nor dirties the project;
		/// Object.Equals compares boxed values, so int 1 against long 1 counts as a change.
		/// </summary>
		protected void SetValue(string column, object value, bool setDirty)
		{
			if (!(Object.Equals(GetValue(column), value)))
			{
				_dr[column] = value;
				if (setDirty) Project.SetDirtyTargets(true);
			}
		}
		protected void SetValue(string column, object value)
		{
			// per default, each modification will set the project dity to
			// enforce re-creation of any generated target
			SetValue(column, value, true);
		}
		#endregion protected...
		/*******************************************************************/
		#region extender stuff...

		// these are used to access dynamically attached per-source-file properties...
		public virtual int GetExtenderValue(string propertyName, int defaultValue) { return GetExtenderValue(propertyName, 0, defaultValue); }
		/// <summary>
		/// Overloads without a target pass target 0.
		/// </summary>
		public virtual int GetExtenderValue(string propertyName, int target, int defaultValue) { return Project.Extenders.GetValue(_dr.Table.TableName, propertyName, ID, target, defaultValue); }

		public virtual bool GetExtenderValue(string propertyName, bool defaultValue) { return GetExtenderValue(propertyName, 0, defaultValue); }
		public virtual bool GetExtenderValue(string propertyName, int target, bool defaultValue)
		{
			// The bool default is passed as -1 or 0, and any nonzero result reads as true, so a
			// stored 1 also gives true.
			int i = Project.Extenders.GetValue(_dr.Table.TableName, propertyName, ID, target, defaultValue ? -1 : 0);
			return i == 0 ? false : true;
		}

		public virtual string GetExtenderValue(string propertyName, string defaultValue) { return GetExtenderValue(propertyName, 0, defaultValue); }
		public virtual string GetExtenderValue(string propertyName, int target, string defaultValue) { return Project.Extenders.GetValue(_dr.Table.TableName, propertyName, ID, target, defaultValue); }

		public virtual bool SetExtenderValue(string propertyName, int value, int defaultValue) { return SetExtenderValue(propertyName, 0, value, defaultValue); }
		public virtual bool SetExtenderValue(string propertyName, int target, int value, int defaultValue) { return Project.Extenders.SetValue(_dr.Table.TableName, propertyName, ID, target, value, defaultValue); }

		public virtual bool SetExtenderValue(string propertyName, bool value, bool defaultValue) { return SetExtenderValue(propertyName, value, defaultValue, false); }
		public virtual bool SetExtenderValue(string propertyName, bool value, bool defaultValue, bool force) { return SetExtenderValue(propertyName, 0, value, defaultValue, force); }
		public virtual bool SetExtenderValue(string propertyName, int target, bool value, bool defaultValue) { return SetExtenderValue(propertyName, target, value, defaultValue, false); }
		/// <summary>
		/// True is stored as -1 and false as 0, matching the reader; force is handed straight to
		/// the extender store.
		/// </summary>
		public virtual bool SetExtenderValue(string propertyName, int target, bool value, bool defaultValue, bool force) { return Project.Extenders.SetValue(_dr.Table.TableName, propertyName, ID, target, value ? -1 : 0, defaultValue ? -1 : 0, force); }

		public virtual bool SetExtenderValue(string propertyName, string value, string defaultValue) { return SetExtenderValue(propertyName, 0, value, defaultValue); }
		public virtual bool SetExtenderValue(string propertyName, int target, string value, string defaultValue) { return Project.Extenders.SetValue(_dr.Table.TableName, propertyName, ID, target, value, defaultValue); }

		#endregion extender stuff...
		/*******************************************************************/

		public override bool Equals(object obj)
		{
			// Different wrapper objects are equal when they wrap the same row instance.
			var dr = obj as DataRowWrapper;
			return dr != null && dr._dr == _dr;
		}

		public override int GetHashCode()
		{
			// Hashing the row keeps equal wrappers hashing alike.
			return _dr.GetHashCode();
		}

		public static bool operator ==(DataRowWrapper x, DataRowWrapper y)
		{
			// object.Equals handles null on either side before calling the override, so comparing
			// with null does not recurse into this operator.
			return object.Equals(x, y);
		}

		public static bool operator !=(DataRowWrapper x, DataRowWrapper y)
		{
			return !object.Equals(x, y);
		}
	}
}
