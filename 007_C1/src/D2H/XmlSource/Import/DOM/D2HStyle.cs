using System;

namespace C1.D2H.XmlSource.Import.DOM
{
	/// <summary>
	/// Desribes style.
	/// </summary>
	public class D2HStyle : D2HObject, System.ICloneable
	{
		private int _id;
		private string _name;
		private int _level;
		private bool _autolink;

		/// <summary>
		/// Values are fixed at construction; no setters exist, so a clone is a full copy.
		/// </summary>
		public D2HStyle(int id, string name, int level, bool autolink) : base()
		{
			_id = id;
			_name = name;
			_level = level;
			_autolink = autolink;
		}

		/// <summary>
		/// Gets the id of the style.
		/// </summary>
		public int ID
		{
			get
			{
				return _id;
			}
		}

		/// <summary>
		/// Gets name of the style.
		/// </summary>
		public string Name
		{
			get
			{
				return _name;
			}
		}

		/// <summary>
		/// Gets level of the style.
		/// </summary>
		public int Level
		{
			get
			{
				return _level;
			}
		}

		/// <summary>
		/// Gets a value indicating whether a style was flagged for  automatic linking.
		/// </summary>
		public bool AutoLink
		{
			get
			{
				return _autolink;
			}
		}

		#region ICloneable Members

		public object Clone()
		{
			return new D2HStyle(_id, _name, _level, _autolink);
		}

		#endregion
	}
}
