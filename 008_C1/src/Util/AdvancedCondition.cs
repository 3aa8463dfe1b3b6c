/*
 * Parses attribute expressions such as A AND NOT B OR C into OR-ed groups of AND-ed condition tags
 * and tests a set of names against them. TryParse runs a small state machine over
 * whitespace-separated words: a name after OR starts a new group through AddOr, a name after AND
 * joins the last group through TryAddAnd, and NOT negates the next name. NormalizeWinHelp turns
 * the symbolic |, & and ~ form into words and strips parentheses before parsing. IsMatch succeeds
 * when every tag of at least one group is satisfied, and ToString writes the groups back out.
 */
using System;
using System.Collections;

namespace C1.Util
{
	internal class AdvancedCondition
	{
		internal const string OrOperator	= "OR";
		internal const string AndOperator	= "AND";
		internal const string NotOperator	= "NOT";
		internal const string ProjectPropertyName = "AttributeExpression";

		private const string Space			 = " ";
		private const string OrWinHelp		 = "|";
		private const string AndWinHelp		 = "&";
		private const string NotWinHelp		 = "~";
		private const string OperatorFormat  = " {0} ";
		private const string StartGroup		 = "(";
		private const string EndGroup		 = ")";
		private const string Build			 = "Build:";


		/// <summary>
		/// Each element is an ArrayList of ConditionTag; the whole is the OR of its groups, and
		/// each group is the AND of its tags.
		/// </summary>
		private ArrayList _groups = new ArrayList();

		/// <summary>
		/// What TryParse expects next: First before any name, Operator after a name, and And or Or
		/// after an operator, when a name is required.
		/// </summary>
		private enum ParseFlag
		{
			First,
			And,
			Or,
			Operator
		}

		internal AdvancedCondition()
		{}

		internal AdvancedCondition(string expression)
		{
			Parse(expression);
		}

		#region Properties
		internal ArrayList Groups
		{
			get
			{
				return _groups;
			}
		}

		internal bool IsEmpty
		{
			get
			{
				return _groups.Count == 0;
			}
		}
		#endregion

		#region Parsing
		internal void Parse(string expression)
		{
			Exception exception;
			if (!TryParse(expression, out exception))
				throw exception;
		}

		/// <summary>
		/// Groups are cleared first, and on any error they are cleared again and false is returned,
		/// so a failed parse leaves the condition empty. Split() breaks on whitespace, so runs of
		/// spaces give empty words, which are skipped. Operators are matched case-insensitively,
		/// while names keep their original case.
		/// </summary>
		internal bool TryParse(string expression, out System.Exception exception)
		{
			Clear();
			exception = null;
			string[] parts = expression.Split();
			bool enabled = true;
			ParseFlag flag = ParseFlag.First;
			foreach (string name in parts)
			{
				string conditionName = name.ToUpper();
				if (conditionName == string.Empty)
					continue;

				if (conditionName.Equals(NotOperator))
				{
					if (enabled == false)
					{
						exception = new Exception(C1.D2H.D2HConst.DuplicateNOTOperator);
						break;
					}
					enabled = false;
				}

				else if (conditionName.Equals(OrOperator))
				{
					if (flag == ParseFlag.First)
					{
						exception = new Exception(string.Format(C1.D2H.D2HConst.MissingStartAttribute, conditionName));
						break;
					}
					// An operator is valid only right after a name, so A AND OR B and A NOT AND B
					// both fail here.
					if (enabled == false || flag != ParseFlag.Operator)
					{
						exception = new Exception(string.Format(C1.D2H.D2HConst.DuplicateOperator, conditionName));
						break;
					}
					flag = ParseFlag.Or;
				}
				else if (conditionName.Equals(AndOperator))
				{
					if (flag == ParseFlag.First)
					{
						exception = new Exception(string.Format(C1.D2H.D2HConst.MissingStartAttribute, conditionName));
						break;
					}
					if (enabled == false || flag != ParseFlag.Operator)
					{
						exception = new Exception(string.Format(C1.D2H.D2HConst.DuplicateOperator, conditionName));
						break;
					}
					flag = ParseFlag.And;
				}

				else
				{
					// A name right after another name, as in A B, lacks an operator.
					if (flag == ParseFlag.Operator)
					{
						exception = new Exception(string.Format(C1.D2H.D2HConst.MissingOperator, name));
						break;
					}
					if (flag == ParseFlag.And)
					{
						// A name after AND joins the current group and fails on a name already in
						// it, as in A AND A.
						if (!TryAddAnd(name, enabled, false, out exception))
							break;
						flag = ParseFlag.Operator;
						enabled = true;
					}
					else
					{
						// Both the first name and a name after OR open a new group; NOT applies
						// only to this one name, so enabled is reset.
						AddOr(name, enabled);
						flag = ParseFlag.Operator;
						enabled = true;
					}
				}
			}

			// An empty or all-whitespace expression is valid and yields no groups, which IsMatch
			// treats as matching everything.
			if (exception == null && enabled == true && flag == ParseFlag.First)
				return true;
			// Ending on an operator or on NOT, as in A AND, leaves the expression incomplete.
			if (exception == null && (enabled == false || flag != ParseFlag.Operator))
				exception = new Exception(C1.D2H.D2HConst.MissingEndAttribute);

			if (exception != null)
			{
				Clear();
				return false;
			}
			return true;
		}
		#endregion

		#region ToString
		public override string ToString()
		{
			return ToString(false);
		}

		/// <summary>
		/// Example: groups [[A, not B], [C]] give A AND NOT B OR C, or with d2hFormat Build:A AND
		/// NOT Build:B OR Build:C.
		/// </summary>
		internal string ToString(bool d2hFormat)
		{
			string text = string.Empty;
			foreach (ArrayList tags in _groups)
			{
				if (text != string.Empty)
					text += " " + OrOperator;

				string sectionText = string.Empty;
				foreach (ConditionTag tag in tags)
				{
					if (sectionText != string.Empty)
						sectionText += " " + AndOperator;
					if (!tag.Enabled)
						sectionText += " " + NotOperator;
					sectionText += " ";
					if (d2hFormat)
						sectionText += Build;
					sectionText += tag.Name;
				}

				text += sectionText;
			}

			return text.Trim();
		}
		#endregion

		#region AddRemove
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

		/// <summary>
		/// With common set, the tag is added to every group and the method stops at the first group
		/// that already has the name. With no groups, a new group is created in either case.
		/// </summary>
		internal void AddAnd(string name, bool enabled, bool common)
		{
			Exception exception;
			if (!TryAddAnd(name, enabled, common, out exception))
				throw exception;
		}


		private bool TryAddAnd(string name, bool enabled, bool common, out Exception exception)
		{
			exception = null;
			bool result = true;
			if (_groups.Count == 0)
				AddOr(name, enabled);
			else if (!common)
				result = TryAddAnd(name, enabled, (ArrayList)_groups[_groups.Count - 1], out exception);
			else
			{
				foreach (ArrayList tags in _groups)
				{
					if (!TryAddAnd(name, enabled, tags, out exception))
					{
						result = false;
						break;
					}
				}
			}
			return result;
		}

		private void AddAnd(string name, bool enabled, ArrayList tags)
		{
			Exception exception;
			if (!TryAddAnd(name, enabled, tags, out exception))
				throw exception;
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
		/// Uses string.Compare, so names are matched case-sensitively.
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
		#endregion

		#region IsMatch
		internal bool IsMatch(params string[] names)
		{
			return IsMatch(new ArrayList(names));
		}

		/// <summary>
		/// An empty name list or an empty condition matches. Example: with A AND NOT B OR C, {A}
		/// matches through the first group and {B, C} through the second, while {A, B} matches
		/// neither.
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

		/// <summary>
		/// A tag written with NOT is satisfied when its name is absent.
		/// </summary>
		private bool IsMatch(ConditionTag tag, ArrayList names)
		{
			if (tag.Enabled)
				return names.Contains(tag.Name);
			else
				return !names.Contains(tag.Name);
		}
		#endregion

		internal static bool HasParentheses(string expression)
		{
			return expression.IndexOfAny(new char[]{StartGroup.ToCharArray()[0], EndGroup.ToCharArray()[0]}) != -1;
		}

		/// <summary>
		/// Example: A|B&amp;~C becomes A OR B AND  NOT C; the doubled space does no harm because
		/// TryParse skips empty words. Parentheses are removed, not interpreted.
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
