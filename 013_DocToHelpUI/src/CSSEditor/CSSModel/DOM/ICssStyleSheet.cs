/*
 * A style sheet: its rule list, rule insertion and deletion by index, file name, protection and
 * visibility flags, and Source or Target kind.
 */
using System.Collections.Generic;
using System;

namespace CSSEditor.CSSModel.DOM
{
	public interface ICssStyleSheet
	{
		IList<ICssRule> CssRules
		{
			get;
		}

		int InsertRule(string rule, int index);
		void DeleteRule(int index);

		string FileName
		{
			get;
		}

		bool IsProtected
		{
			get;
			set;
		}

		bool IsHidden
		{
			get;
			set;
		}

		StyleSheetTypes Type
		{ get; set; }
	}
}
