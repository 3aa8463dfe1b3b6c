using System;

namespace CSSEditor
{
	/// <summary>
	/// Raised before a check box's property change is made: a handler can stop the change.
	/// </summary>
	public class CheckedChangedEventArgs : EventArgs
	{
		private bool _performPropertyValueChange = true;

		public bool PerformPropertyValueChange
		{
			get { return _performPropertyValueChange; }
			set { _performPropertyValueChange = value; }
		}
	}
}
