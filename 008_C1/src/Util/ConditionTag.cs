/*
 * Holds one condition name and whether it must be present for a match, or absent when it was
 * negated with NOT.
 */
namespace C1.Util
{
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
			get
			{
				return _enabled;
			}
		}

		internal string Name
		{
			get
			{
				return _name;
			}
		}
	}
}
