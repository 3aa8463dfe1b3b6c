using System;
using System.Collections;
using System.IO;
using Word = Microsoft.Office.Interop.Word;
using C1.DocToHelp.CHMConverter;

namespace C1.DocToHelp.RTFConverter
{
	/// <summary>
	/// Finds the WinHelp statements of one type ({bmc ...}, {button ...}, {ew* ...}, {mci ...}) in a
	/// range, one after the other.
	/// </summary>
	internal class RTFStatementEnumerator : IEnumerator
	{
		private Word.Range _range;
		private Word.Range _found;
		private RTFStatementType _type;
		private IFeedback _feedback;
		private RTFStatement _statement;

		internal RTFStatementEnumerator(Word.Range range, RTFStatementType type, IFeedback feedback)
		{
			_range = range;
			_type = type;
			_feedback = feedback;
			((IEnumerator)this).Reset();
		}

		object IEnumerator.Current
		{
			get { return _statement; }
		}

		bool IEnumerator.MoveNext()
		{
			if (_statement != null)
			{
				_found.Collapse(ref RTFConst.CollapseEnd);
			}

			Word.Find finder = _found.Find;
			finder.ClearFormatting();
			finder.Text = Pattern;
			finder.MatchWildcards = true;
			finder.Forward = true;
			finder.Wrap = Word.WdFindWrap.wdFindStop;
			if (!finder.Execute(ref RTFConst.Optional, ref RTFConst.Optional, ref RTFConst.Optional, ref RTFConst.Optional, ref RTFConst.Optional, ref RTFConst.Optional, ref RTFConst.Optional, ref RTFConst.Optional, ref RTFConst.Optional, ref RTFConst.Optional, ref RTFConst.Optional, ref RTFConst.Optional, ref RTFConst.Optional, ref RTFConst.Optional, ref RTFConst.Optional))
			{
				return false;
			}

			_statement = new RTFStatement(_found, _type, _feedback);
			return true;
		}

		void IEnumerator.Reset()
		{
			_statement = null;
			_found = _range.Duplicate;
			_found.Collapse(ref RTFConst.CollapseStart);
			_found.SetRange(_range.Start, _range.End);
		}

		private string Pattern
		{
			get
			{
				switch (_type)
				{
					case RTFStatementType.Bitmap: return RTFConst.StatementWildcards.Bitmap;
					case RTFStatementType.Button: return RTFConst.StatementWildcards.Button;
					case RTFStatementType.Window: return RTFConst.StatementWildcards.Window;
					default: return RTFConst.StatementWildcards.Multimedia;
				}
			}
		}
	}

	/// <summary>
	/// One WinHelp statement: a picture is put in its place, a button keeps its caption, and the
	/// statements that can't be converted are reported.
	/// </summary>
	internal class RTFStatement
	{
		private Word.Range _range;
		private RTFStatementType _type;
		private IFeedback _feedback;
		private string _originalText;

		internal RTFStatement(Word.Range range, RTFStatementType type, IFeedback feedback)
		{
			_range = range;
			_type = type;
			_feedback = feedback;
			_originalText = Utils.WordUtils.GetRangeText(range);
		}

		internal string OriginalText
		{
			get { return _originalText; }
		}

		/// <summary>
		/// The text between the statement's name and its closing bracket, e.g. "a.bmp" for
		/// "{bmc a.bmp}".
		/// </summary>
		private string Argument
		{
			get
			{
				string text = _originalText.Trim().TrimStart(RTFConst.RTFAttribute.StartStatement).TrimEnd(RTFConst.RTFAttribute.EndStatement);
				int space = text.IndexOfAny(new char[] { ' ', '\t' });
				return space == -1 ? string.Empty : text.Substring(space + 1).Trim();
			}
		}

		internal void Convert(ArrayList directories)
		{
			switch (_type)
			{
				case RTFStatementType.Bitmap:
					string path = FindPicture(Argument, directories);
					_range.Text = string.Empty;
					object saveWithDocument = true;
					_range.InlineShapes.AddPicture(path, ref RTFConst.False, ref saveWithDocument, ref RTFConst.Optional);
					break;
				case RTFStatementType.Button:
					_range.Text = Argument.Split(',')[0].Trim();
					break;
				case RTFStatementType.Window:
					throw new Exception(RTFConst.Warning.UnsupportedEmbededWindow);
				default:
					throw new Exception(RTFConst.Warning.UnsupportedMultimedia);
			}
		}

		/// <summary>
		/// A picture named with a path is taken as it is; a bare name is looked for in the
		/// directories in their order.
		/// </summary>
		private static string FindPicture(string name, ArrayList directories)
		{
			if (Path.IsPathRooted(name) && File.Exists(name))
			{
				return name;
			}
			foreach (string directory in directories)
			{
				string path = Path.Combine(directory, name);
				if (directory.Length != 0 && File.Exists(path))
				{
					return path;
				}
			}
			throw new Exception(string.Format(RTFConst.Warning.MissingPictureFile, name));
		}
	}
}
