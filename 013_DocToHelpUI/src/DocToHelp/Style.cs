/*
 * Exposes fixed style settings: automatic indexing always reports false and the behavior always
 * reports none.
 */
namespace DocToHelp
{
	public class Style
	{
		//-------------------------------------------------------------------
		public bool AutoIndex
		{
		    get { return false; }
		}
		//-------------------------------------------------------------------
		public BehaviorConstants Behavior
		{
		    get { return BehaviorConstants.d2hBehaviorNone; }
		}
	}
}
