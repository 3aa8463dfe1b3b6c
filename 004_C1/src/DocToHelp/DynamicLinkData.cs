/*
 * Carries a dynamic link's window, display-in number and items string, either defaulted to empty
 * strings and zero or unpacked by position from an object array.
 */
using System;

namespace DocToHelp
{
	[System.Runtime.InteropServices.ComVisible(false)]  
	public class DynamicLinkData
	{
		private string _items;
		private string _window;
		private int _displayIn;
		
		public DynamicLinkData()
		{
			_displayIn = 0;
			_items = string.Empty;
			_window = string.Empty;
		}
		
		public DynamicLinkData(object data)
		{
			// Element 1 passes through Convert.ToInt32, so a boxed number or a numeric string both
			// work; an array with fewer than three elements throws.
			Array arr = data as Array;
			_window = (string)arr.GetValue(0);
			_displayIn = Convert.ToInt32(arr.GetValue(1));
			_items = (string)arr.GetValue(2);
		}

		#region Properties
		public string Items
		{
			get {return _items;}
			set {_items = value;}
		}

		public string Window
		{
			get {return _window;}
			set {_window = value;}
		}

		public int DisplayIn
		{
			get {return _displayIn;}
			set {_displayIn = value;}
		}
		#endregion
	} //end class DynamicLinkData
}
