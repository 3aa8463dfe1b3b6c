// Stand-in for the spell checker component library (namespace C1.Win.C1SpellChecker): checks words
// against a plain word list (the main dictionary's file when it is one, else Debian's /usr/share/dict
// list), a user word list and an ignore list, suggests near words, and runs a spelling dialog over an
// editor that implements ISpellCheckableEditor.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace C1.Win.C1SpellChecker
{
	[Flags]
	public enum IgnoreOptions { None = 0, HtmlTags = 1, UpperCase = 2, MixedCase = 4, WordsWithNumbers = 8, Urls = 16 }
	public enum DictionaryState { Empty, Loaded, FileNotFound, InvalidFormat }

	/// <summary>An editor the spelling dialog can walk through.</summary>
	public interface ISpellCheckableEditor
	{
		Control Control { get; }
		string Text { get; set; }
		string SelectedText { get; set; }
		int SelectionStart { get; set; }
		int SelectionLength { get; set; }
		bool HideSelection { get; set; }
		void Select(int start, int length);
		void BeginSpell();
		void EndSpell();
		bool HasMoreText();
	}

	public class SpellOptions
	{
		public IgnoreOptions Ignore { get; set; }
	}

	/// <summary>A word list read from a file of one word a line.</summary>
	public class SpellDictionary
	{
		private static readonly string[] SystemLists = { "/usr/share/dict/american-english", "/usr/share/dict/words" };
		private HashSet<string> _words;
		private string _fileName;

		public string FileName { get { return _fileName; } set { _fileName = value; _words = null; } }

		public DictionaryState State { get { return Words.Count > 0 ? DictionaryState.Loaded : File.Exists(_fileName ?? string.Empty) ? DictionaryState.InvalidFormat : DictionaryState.FileNotFound; } }

		internal HashSet<string> Words
		{
			get
			{
				if (_words == null)
				{
					_words = new HashSet<string>(StringComparer.Ordinal);
					Read(_fileName);
					if (_words.Count == 0 && IsMain)
						foreach (string f in SystemLists) if (_words.Count == 0) Read(f);
				}
				return _words;
			}
		}

		internal bool IsMain { get; set; }

		private void Read(string file)
		{
			if (string.IsNullOrEmpty(file) || !File.Exists(file)) return;
			try
			{
				foreach (string line in File.ReadAllLines(file))
				{
					string w = line.Trim();
					if (w.Length == 0) continue;
					if (w.IndexOf('\0') >= 0) { _words.Clear(); return; }
					_words.Add(w);
				}
			}
			catch (IOException) { }
			catch (UnauthorizedAccessException) { }
		}

		internal bool Contains(string word)
		{
			HashSet<string> w = Words;
			return w.Contains(word) || w.Contains(word.ToLowerInvariant()) ||
				(word.Length > 1 && w.Contains(char.ToUpperInvariant(word[0]) + word.Substring(1).ToLowerInvariant()));
		}
	}

	public class UserDictionary : SpellDictionary
	{
		internal event EventHandler Changed;

		/// <summary>Adds the word to the list and its file.</summary>
		public bool AddWord(string word)
		{
			if (string.IsNullOrEmpty(word) || Words.Contains(word)) return false;
			Words.Add(word);
			if (!string.IsNullOrEmpty(FileName))
			{
				string dir = Path.GetDirectoryName(FileName);
				if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
				File.AppendAllText(FileName, word + Environment.NewLine);
			}
			if (Changed != null) Changed(this, EventArgs.Empty);
			return true;
		}
	}

	[ToolboxItem(true)]
	public class C1SpellChecker : Component, ISupportInitialize
	{
		private static readonly Regex WordRule = new Regex(@"[\w'’.@:/\\-]*\w", RegexOptions.Compiled);

		public event EventHandler DictionaryChanged;

		public C1SpellChecker() : this(null) { }
		public C1SpellChecker(IContainer container)
		{
			if (container != null) container.Add(this);
			MainDictionary = new SpellDictionary { IsMain = true };
			UserDictionary = new UserDictionary();
			UserDictionary.Changed += (s, e) => OnDictionaryChanged();
			Options = new SpellOptions { Ignore = IgnoreOptions.HtmlTags | IgnoreOptions.Urls };
			IgnoreList = new List<string>();
		}

		public SpellDictionary MainDictionary { get; private set; }
		public UserDictionary UserDictionary { get; private set; }
		public SpellOptions Options { get; private set; }
		public List<string> IgnoreList { get; private set; }
		/// <summary>True once the main word list is loaded.</summary>
		public bool Enabled { get { return MainDictionary.State == DictionaryState.Loaded; } }

		public void BeginInit() { }
		public void EndInit() { }

		private void OnDictionaryChanged() { if (DictionaryChanged != null) DictionaryChanged(this, EventArgs.Empty); }

		/// <summary>True when the word is spelt right or is of a kind the options ignore.</summary>
		public bool CheckWord(string word)
		{
			if (string.IsNullOrEmpty(word)) return true;
			word = word.Trim().Trim('\'', '’', '.', '-');
			if (word.Length == 0 || !Enabled) return true;
			IgnoreOptions o = Options.Ignore;
			if ((o & IgnoreOptions.Urls) != 0 && (word.IndexOfAny(new[] { '@', '/', '\\', ':' }) >= 0 || word.IndexOf('.') > 0)) return true;
			bool digits = false, upper = true, innerUpper = false;
			for (int i = 0; i < word.Length; i++)
			{
				if (char.IsDigit(word[i])) digits = true;
				if (char.IsLower(word[i])) upper = false;
				if (i > 0 && char.IsUpper(word[i])) innerUpper = true;
			}
			if (digits) return (o & IgnoreOptions.WordsWithNumbers) != 0 || Regex.IsMatch(word, @"^[\d.,]+$");
			if (upper && word.Length > 1 && (o & IgnoreOptions.UpperCase) != 0) return true;
			if (innerUpper && !upper && (o & IgnoreOptions.MixedCase) != 0) return true;
			if (IgnoreList.Contains(word) || UserDictionary.Contains(word) || MainDictionary.Contains(word)) return true;
			if (word.EndsWith("'s", StringComparison.OrdinalIgnoreCase) || word.EndsWith("’s", StringComparison.OrdinalIgnoreCase))
				return CheckWord(word.Substring(0, word.Length - 2));
			if (word.IndexOf('-') > 0)
			{
				foreach (string part in word.Split('-')) if (!CheckWord(part)) return false;
				return true;
			}
			return false;
		}

		/// <summary>Words of the lists nearest to the given one (by edit distance, at most two).</summary>
		public string[] GetSuggestions(string word, int maxCount)
		{
			List<KeyValuePair<int, string>> found = new List<KeyValuePair<int, string>>();
			if (string.IsNullOrEmpty(word)) return new string[0];
			string lower = word.ToLowerInvariant();
			foreach (HashSet<string> list in new[] { UserDictionary.Words, MainDictionary.Words })
				foreach (string w in list)
				{
					if (Math.Abs(w.Length - word.Length) > 2) continue;
					int d = Distance(lower, w.ToLowerInvariant(), 2);
					if (d <= 2 && !found.Exists(p => p.Value == w)) found.Add(new KeyValuePair<int, string>(d, w));
				}
			// Nearest first; among equals, words the typed one is a part of (a left-out letter) and
			// words of the same case come first.
			Func<string, int> rank = w => (IsSubsequence(lower, w.ToLowerInvariant()) ? 0 : 2) + (char.IsUpper(w[0]) == char.IsUpper(word[0]) ? 0 : 1);
			found.Sort((a, b) => a.Key != b.Key ? a.Key.CompareTo(b.Key) : rank(a.Value) != rank(b.Value) ? rank(a.Value).CompareTo(rank(b.Value)) : string.CompareOrdinal(a.Value, b.Value));
			List<string> result = new List<string>();
			foreach (KeyValuePair<int, string> p in found)
			{
				if (result.Count >= maxCount) break;
				string s = char.IsUpper(word[0]) ? char.ToUpperInvariant(p.Value[0]) + p.Value.Substring(1) : p.Value;
				if (!result.Contains(s)) result.Add(s);
			}
			return result.ToArray();
		}

		private static bool IsSubsequence(string part, string whole)
		{
			int i = 0;
			foreach (char c in whole) if (i < part.Length && part[i] == c) i++;
			return i == part.Length;
		}

		private static int Distance(string a, string b, int limit)
		{
			int[] prev = new int[b.Length + 1], cur = new int[b.Length + 1];
			for (int j = 0; j <= b.Length; j++) prev[j] = j;
			for (int i = 1; i <= a.Length; i++)
			{
				cur[0] = i;
				int best = cur[0];
				for (int j = 1; j <= b.Length; j++)
				{
					cur[j] = Math.Min(Math.Min(cur[j - 1] + 1, prev[j] + 1), prev[j - 1] + (a[i - 1] == b[j - 1] ? 0 : 1));
					best = Math.Min(best, cur[j]);
				}
				if (best > limit) return limit + 1;
				int[] t = prev; prev = cur; cur = t;
			}
			return prev[b.Length];
		}

		/// <summary>The misspelt words of a text from a position: (start, length) pairs.</summary>
		internal List<KeyValuePair<int, int>> CheckText(string text, int start)
		{
			List<KeyValuePair<int, int>> errors = new List<KeyValuePair<int, int>>();
			if (string.IsNullOrEmpty(text)) return errors;
			for (Match m = WordRule.Match(text, Math.Max(0, Math.Min(start, text.Length))); m.Success; m = m.NextMatch())
				if (!CheckWord(m.Value)) errors.Add(new KeyValuePair<int, int>(m.Index, m.Length));
			return errors;
		}

		/// <summary>
		/// Walks the editor's misspelt words with the dialog. Returns -1 when cancelled, else the count of
		/// words left as they were.
		/// </summary>
		public int CheckControl(ISpellCheckableEditor editor, bool fromCursor, C1SpellDialog dialog)
		{
			// Reading the caret lets the editor take in its text first.
			int caret = editor.SelectionStart;
			int start = fromCursor ? caret : 0;
			int left = 0;
			editor.BeginSpell();
			try
			{
				do
				{
					string text = editor.Text;
					for (int pos = start; ;)
					{
						List<KeyValuePair<int, int>> errors = CheckText(text, pos);
						if (errors.Count == 0) break;
						int at = errors[0].Key, len = errors[0].Value;
						string word = text.Substring(at, len);
						editor.Select(at, len);
						dialog.SetWord(word, GetSuggestions(word, 8));
						if (dialog.ShowDialog(editor.Control) != DialogResult.OK) return -1;
						switch (dialog.Action)
						{
							case SpellAction.Change:
								editor.SelectedText = dialog.ChangeTo;
								text = editor.Text;
								pos = at + dialog.ChangeTo.Length;
								break;
							case SpellAction.IgnoreAll:
								IgnoreList.Add(word);
								pos = at + len;
								break;
							case SpellAction.Add:
								UserDictionary.AddWord(word);
								pos = at + len;
								break;
							default:
								left++;
								pos = at + len;
								break;
						}
					}
					start = 0;
				}
				while (editor.HasMoreText());
			}
			finally
			{
				editor.EndSpell();
			}
			return left;
		}
	}

	public enum SpellAction { Ignore, IgnoreAll, Change, Add }

	/// <summary>The spelling dialog: the word, suggestions, and the ignore, change and add buttons.</summary>
	public class C1SpellDialog : Form
	{
		private readonly TextBox _word = new TextBox { ReadOnly = true, Location = new Point(8, 8), Width = 220 };
		private readonly TextBox _changeTo = new TextBox { Location = new Point(8, 36), Width = 220 };
		private readonly ListBox _suggestions = new ListBox { Location = new Point(8, 64), Size = new Size(220, 120) };

		public C1SpellDialog()
		{
			Text = "Spelling";
			ClientSize = new Size(340, 196);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			Controls.AddRange(new Control[] { _word, _changeTo, _suggestions });
			AddButton("_btnIgnore", "Ignore", 8, SpellAction.Ignore);
			AddButton("_btnIgnoreAll", "Ignore All", 36, SpellAction.IgnoreAll);
			AddButton("_btnChange", "Change", 64, SpellAction.Change);
			AddButton("_btnAdd", "Add", 92, SpellAction.Add);
			Button cancel = new Button { Name = "_btnCancel", Text = "Close", Location = new Point(240, 160), Width = 90, DialogResult = DialogResult.Cancel };
			Controls.Add(cancel);
			CancelButton = cancel;
			_suggestions.SelectedIndexChanged += (s, e) => { if (_suggestions.SelectedItem != null) _changeTo.Text = (string)_suggestions.SelectedItem; };
		}

		private void AddButton(string name, string text, int top, SpellAction action)
		{
			Button b = new Button { Name = name, Text = text, Location = new Point(240, top), Width = 90 };
			b.Click += (s, e) => { Action = action; DialogResult = DialogResult.OK; };
			Controls.Add(b);
		}

		public SpellAction Action { get; private set; }
		public string ChangeTo { get { return _changeTo.Text; } }

		internal void SetWord(string word, string[] suggestions)
		{
			_word.Text = word;
			_suggestions.Items.Clear();
			_suggestions.Items.AddRange(suggestions);
			_changeTo.Text = suggestions.Length > 0 ? suggestions[0] : word;
			Action = SpellAction.Ignore;
		}
	}
}
