/*
 * Reports fixed style values and stores nothing: AutoIndex always returns false and Behavior
 * always returns d2hBehaviorNone.
 */
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace DocToHelp
{
	[ComVisible(false)]  
	public class Style
	{
		#region Properties

		public bool AutoIndex
		{
			get {return false;}
		}

		public BehaviorConstants Behavior
		{
			get {return BehaviorConstants.d2hBehaviorNone;}
		}

		#endregion
	} //end class Style
	
} //end namespace DocToHelp
