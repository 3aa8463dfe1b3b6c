/*
 * Holds a condition over attribute names as a list of OR-ed groups, each an AND-ed list of
 * ConditionTag entries that are either required or negated. Parse and TryParse build the groups
 * from space-separated text using AND, OR and NOT. ToString writes the groups back in that form,
 * and IsMatch tests a set of names against them. NormalizeWinHelp turns the symbol form into that
 * text form, so its result can be passed to Parse.
 */
using System;
using System.Collections;

namespace C1.Util
{
	internal class AdvancedCondition
	{
		internal const string OrOperator = "OR";
		internal const string AndOperator = "AND";
		internal const string NotOperator = "NOT";

		private const string Space = " ";
		private const string OrWinHelp = "|";
		private const string AndWinHelp = "&";
		private const string NotWinHelp = "~";
		private const string OperatorFormat = " {0} ";
		private const string StartGroup = "(";
		private const string EndGroup = ")";
		private const string Build = "Build:";

		internal const string ProjectPropertyName = "AttributeExpression";

		/// <summary>
		/// Parser state: First before any name, And or Or right after that operator, and Operator
		/// right after a name, when only AND or OR may follow.
		/// </summary>
		private enum ParseFlag
		{
			First,
			And,
			Or,
			Operator
		}

		/// <summary>
		/// Each element is an ArrayList of ConditionTag.
		/// </summary>
		private ArrayList _groups = new ArrayList();

		internal AdvancedCondition()
		{ }

		internal AdvancedCondition(string expression)
		{
			Parse(expression);
		}

		internal ArrayList Groups
		{
			get { return _groups; }
		}

		internal bool IsEmpty
		{
			get { return _groups.Count == 0; }
		}

		internal void Parse(string expression)
		{
			Exception exc;
			if (!TryParse(expression, out exc))
				throw exc;
		}

		/// <summary>
		/// A name at the start or after OR opens a new group, a name after AND joins the last
		/// group, and a pending NOT negates the tag. Example: "a AND NOT b OR c" gives [a, not b]
		/// and [c]. On any error the groups are cleared.
		/// </summary>
		internal bool TryParse(string expression, out Exception exception)
		{
			Clear();

			exception = null;
			// each item in a group must have a space on the left side
			bool space = true;
			ParseFlag flag = ParseFlag.First;

			// Splitting on whitespace yields empty items for repeated spaces, which are skipped.
			// Only the uppercased copy is compared with operators, so names keep their case.
			string[] items = expression.Split();
			string word;
			foreach (string item in items)
			{
				word = item.ToUpper();
				if (word == string.Empty)
					continue;

				if (word.Equals(NotOperator))
				{
					if (!space)
					{
						exception = new Exception(C1.D2H.D2HConst.DuplicateNOTOperator);
						break;
					}
					// space doubles as the enabled flag of the next tag.
					space = false;
				}
				else if (word.Equals(OrOperator))
				{
					if (flag == ParseFlag.First)
					{
						exception = new Exception(string.Format(C1.D2H.D2HConst.MissingStartAttribute, word));
						break;
					}
					// An operator must follow a name directly; a pending NOT or an earlier
					// operator rejects it.
					if (!space || flag != ParseFlag.Operator)
					{
						exception = new Exception(string.Format(C1.D2H.D2HConst.DuplicateOperator, word));
						break;
					}
					flag = ParseFlag.Or;
				}
				else if (word.Equals(AndOperator))
				{
					if (flag == ParseFlag.First)
					{
						exception = new Exception(string.Format(C1.D2H.D2HConst.MissingStartAttribute, word));
						break;
					}
					if (!space || flag != ParseFlag.Operator)
					{
						exception = new Exception(string.Format(C1.D2H.D2HConst.DuplicateOperator, word));
						break;
					}
					flag = ParseFlag.And;
				}
				else
				{
					if (flag == ParseFlag.Operator)
					{
						exception = new Exception(string.Format(C1.D2H.D2HConst.MissingOperator, item));
						break;
					}
					if (flag == ParseFlag.And)
					{
						if (!TryAddAnd(item, space, false, out exception))
							break;
						flag = ParseFlag.Operator;//use And after the first tag
						space = true;//reset space for next item
					}
					else
					{
						AddOr(item, space);
						flag = ParseFlag.Operator;//use And after the first tag
						space = true;//reset space for next item
					}
				}
			}
			// Blank input succeeds with an empty condition.
			if (exception == null && space == true && flag == ParseFlag.First)
				return true;
			// case: ... |,  ... |& ,  ... || ...
			if (exception == null && (space == false || flag != ParseFlag.Operator))
				exception = new Exception(C1.D2H.D2HConst.MissingEndAttribute);

			if (exception != null)
			{
				Clear();
				return false;
			}
			return true;
		}

		public override string ToString()
		{
			return ToString(false);
		}

		/// <summary>
		/// With d2hFormat each name gets the Build: prefix, e.g. "Build:a AND NOT Build:b OR
		/// Build:c". Leading spaces added before each part are trimmed at the end.
		/// </summary>
		internal string ToString(bool d2hFormat)
		{
			string WinHelpCondition = string.Empty;
			foreach (ArrayList tags in _groups)
			{
				if (WinHelpCondition != string.Empty)
					WinHelpCondition += " " + OrOperator;

				string grp = string.Empty;
				foreach (ConditionTag tag in tags)
				{
					if (grp != string.Empty)
						grp += " " + AndOperator;
					if (!tag.Enabled)
						grp += " " + NotOperator;
					grp += " ";
					if (d2hFormat)
						grp += Build;
					grp += tag.Name;
				}
				WinHelpCondition += grp;
			}

			return WinHelpCondition.Trim();
		}

		internal void Clear()
		{
			_groups.Clear();
		}

		internal void AddOr(string name, bool enabled)
		{
			ArrayList tags = new ArrayList();
			tags.Add(new ConditionTag(name, enabled));
			_groups.Add(tags);
		}

		internal void AddAnd(string name, bool enabled, bool common)
		{
			Exception exc;
			if (!TryAddAnd(name, enabled, common, out exc))
				throw exc;
		}

		/// <summary>
		/// With no groups the tag starts the first one. When common is true it is added to every
		/// group, stopping at the first that already holds the name; otherwise only the last group
		/// gets it.
		/// </summary>
		private bool TryAddAnd(string name, bool enabled, bool common, out Exception exception)
		{
			exception = null;
			bool ret = true;
			if (_groups.Count == 0)
			{
				AddOr(name, enabled);
			}
			else
			{
				if (common)
				{
					foreach (ArrayList tags in _groups)
					{
						if (!TryAddAnd(name, enabled, tags, out exception))
						{
							ret = false;
							break;
						}
					}
				}
				else
				{
					ret = TryAddAnd(name, enabled, (ArrayList)_groups[_groups.Count - 1], out exception);
				}
			}

			return ret;
		}

		private void AddAnd(string name, bool enabled, ArrayList tags)
		{
			Exception exc;
			if (!TryAddAnd(name, enabled, tags, out exc))
				throw exc;
		}

		private bool TryAddAnd(string name, bool enabled, ArrayList tags, out Exception exception)
		{
			exception = null;
			if (Contains(name, tags))
			{
				exception = new Exception(string.Format(C1.D2H.D2HConst.DuplicateAttribute, name));
				return false;
			}

			tags.Add(new ConditionTag(name, enabled));
			return true;
		}

		/// <summary>
		/// The comparison is case-sensitive.
		/// </summary>
		private bool Contains(string name, ArrayList tags)
		{
			foreach (ConditionTag tag in tags)
			{
				if (string.Compare(tag.Name, name) == 0)
					return true;
			}
			return false;
		}

		internal bool IsMatch(params string[] names)
		{
			return IsMatch(new ArrayList(names));
		}

		/// <summary>
		/// An empty name list or empty condition matches anything; otherwise one fully matching
		/// group is enough. For example, names {a} match [a, not b].
		/// </summary>
		internal bool IsMatch(ArrayList names)
		{
			if (names.Count == 0)
				return true;

			if (_groups.Count == 0)
				return true;

			foreach (ArrayList tags in _groups)
			{
				if (IsMatch(tags, names))
					return true;
			}
			return false;
		}

		private bool IsMatch(ArrayList tags, ArrayList names)
		{
			foreach (ConditionTag tag in tags)
			{
				if (!IsMatch(tag, names))
					return false;
			}
			return true;
		}

		private bool IsMatch(ConditionTag tag, ArrayList names)
		{
			if (tag.Enabled)
				return names.Contains(tag.Name);
			return !names.Contains(tag.Name);
		}

		internal static bool HasParentheses(string expression)
		{
			return expression.IndexOfAny(new char[] { '(', ')' }) != -1;
		}

		/// <summary>
		/// Parentheses are dropped, so grouping is lost. Example: "a|b&amp;~c" becomes "a OR b AND
		/// NOT c", which Parse reads as [a] or [b, not c].
		/// </summary>
		internal static string NormalizeWinHelp(string expression)
		{
			expression = expression.Replace(OrWinHelp, string.Format(OperatorFormat, OrOperator));
			expression = expression.Replace(AndWinHelp, string.Format(OperatorFormat, AndOperator));
			expression = expression.Replace(NotWinHelp, string.Format(OperatorFormat, NotOperator));
			expression = expression.Replace(StartGroup, string.Empty);
			expression = expression.Replace(EndGroup, string.Empty);
			return expression;
		}
	}
}
