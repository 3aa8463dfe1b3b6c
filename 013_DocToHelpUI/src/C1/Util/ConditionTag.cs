/*
 * Pairs an attribute name with whether it is required (true) or negated (false) within a condition
 * group.
 */
namespace C1.Util
{
	/// <summary>
	/// encapsulates a ConditionTag object
	/// </summary>
	internal class ConditionTag
	{
		private string _name;
		private bool _enabled;

		internal ConditionTag(string name, bool enabled)
		{
			_name = name;
			_enabled = enabled;
		}

		internal bool Enabled
		{
			get { return _enabled; }
		}

		internal string Name
		{
			get { return _name; }
		}
	}
}
