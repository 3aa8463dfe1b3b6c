using System;
using System.Collections;
using Word = Microsoft.Office.Interop.Word;

namespace C1.DocToHelp.Utils 
{
	/// <summary>
	/// Helper methods for working with Word ranges and formatting.
	/// </summary>
	internal class WordUtils
	{
		#region IF
		private static object Optional = System.Type.Missing;
		private static object CollapseStart = Word.WdCollapseDirection.wdCollapseStart;
		private static object DefaultParagraphStyle = Word.WdBuiltinStyle.wdStyleDefaultParagraphFont;
		#endregion

		#region IF
		const string	Cr	= "\r";
		const string	Space = " ";
		#endregion

		internal static string GetRangeText(Word.Range range)
		{
			// A Word range's Text can be null, so this returns an empty string instead.
			string	text = range.Text;

			if(text == null)
				return string.Empty;

			return text;
		}

		/// <summary>
		/// Copies paragraph format from one object to another.
		/// </summary>
		/// <param name="source"></param>
		/// <param name="destination"></param>
		internal static void CopyParagraphFormat(Word.ParagraphFormat source, Word.ParagraphFormat destination)
		{
			// Each property is written only when it differs, so no needless property writes go
			// through COM.
			if(destination.Alignment != source.Alignment)
				destination.Alignment = source.Alignment;

			if(destination.LineSpacingRule != source.LineSpacingRule)
				destination.LineSpacingRule = source.LineSpacingRule;

			if(destination.LineSpacing != source.LineSpacing)
				destination.LineSpacing = source.LineSpacing;
			
			if(destination.FirstLineIndent != source.FirstLineIndent)
				destination.FirstLineIndent = source.FirstLineIndent;

			if(destination.LeftIndent != source.LeftIndent)
				destination.LeftIndent = source.LeftIndent;

			if(destination.RightIndent != source.RightIndent)
				destination.RightIndent = source.RightIndent;

			if(destination.SpaceBefore != source.SpaceBefore)
				destination.SpaceBefore = source.SpaceBefore;

			if(destination.SpaceAfter != source.SpaceAfter)
				destination.SpaceAfter = source.SpaceAfter;

			if(destination.PageBreakBefore != source.PageBreakBefore)
				destination.PageBreakBefore = source.PageBreakBefore;

			if(destination.KeepTogether != source.KeepTogether)
				destination.KeepTogether = source.KeepTogether;

			if(destination.KeepWithNext != source.KeepWithNext)
				destination.KeepWithNext = source.KeepWithNext;

			if(destination.WidowControl != source.WidowControl)
				destination.WidowControl = source.WidowControl;

			// Update tab stops
			CopyTabStops(source.TabStops, destination.TabStops);
		}

		/// <summary>
		/// Copys the tab stops from one object to another.
		/// </summary>
		/// <param name="source"></param>
		/// <param name="destination"></param>
		internal static void CopyTabStops(Word.TabStops source, Word.TabStops destination)
		{
			// Collect the custom tabs of the source
			Hashtable stops1 = new Hashtable();
	
			// Only custom tabs are compared; keys are positions, so two source tabs at the same
			// position would make Add throw.
			foreach(Word.TabStop tab in source)
			{
				if(tab.CustomTab)
					stops1.Add(tab.Position, tab);
			}

			// Collect the custom tabs of the destination
			Hashtable stops2 = new Hashtable();
	
			foreach(Word.TabStop tab in destination)
			{
				if(tab.CustomTab)
					stops2.Add(tab.Position, tab);
			}

			// Now update the tab stops
			foreach(DictionaryEntry entry in stops1)
			{
				Word.TabStop tab1 = (Word.TabStop) entry.Value;

				// Add tab where it is needed
				if(stops2.Contains(entry.Key))
				{
					Word.TabStop	tab2 = (Word.TabStop) stops2[entry.Key];

					// A tab that already matches in alignment and leader is left alone; any other
					// is added, which replaces a tab at that position.
					if(tab2.Alignment == tab1.Alignment &&
						tab2.Leader == tab1.Leader)
						continue;
				}

				object leader = tab1.Leader;
				object type = tab1.Alignment;
				destination.Add(tab1.Position, ref type, ref leader);
			}

			// Remove tab where it is no longer needed
			foreach(DictionaryEntry entry in stops2)
			{
				// Destination custom tabs whose position is missing in the source are cleared.
				if(!stops1.Contains(entry.Key))
					((Word.TabStop) entry.Value).Clear();
			}
		}

              
		/// <summary>
		/// Deletes the text inside a range.
		/// </summary>
		/// <param name="range"></param>
		internal static void DeleteRange(Word.Range range)
		{
			try
			{ 
				range.Delete(ref Optional, ref Optional);
			}
			catch
			{
				// If Range.Delete throws, the text is deleted through the selection instead, which
				// moves the user's selection.
				range.Select();
				range.Application.Selection.Delete(ref Optional, ref Optional);
			}
		}

		/// <summary>
		/// Adds an empty paragraph after the given one.
		/// </summary>
		internal static void AddParagraph(Word.Paragraph paragraph)
		{
			paragraph.Range.InsertParagraphAfter();
		}

		/// <summary>
		/// Gives the paragraphs of a range another paragraph style.
		/// </summary>
		internal static void ChangeParagraphStyle(Word.Range range, object style)
		{
			foreach (Word.Paragraph paragraph in range.Paragraphs)
			{
				paragraph.Style = style;
			}
		}
	}
}
