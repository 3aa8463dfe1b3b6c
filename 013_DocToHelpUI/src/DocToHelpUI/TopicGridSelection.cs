/*
 * Keeps a copy of a topic grid's selected topics, keyed by topic ID, and answers what may be
 * edited or opened for that selection. Each grid AfterSelChange rebuilds the set from the visible,
 * non-fixed selected rows and raises SelectionChanged only when the set of IDs differs. Every
 * RowColChange raises CurrentTopicChanged, and the current topic is read from the grid's cursor
 * row, apart from the selection. Enumeration yields the stored topics. CanEditProperty gates
 * CheckTeamProperty, which also refuses shared items for some properties and warns with a message
 * box.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using System.Collections.Generic;

namespace DocToHelpUI
{
	public class TopicGridSelection : IEnumerable
	{
		public event EventHandler SelectionChanged;
		public event EventHandler CurrentTopicChanged;
 
		private D2HTopicGrid _grid;
		/// <summary>
		/// Filled only by UpdateSelectedTopics, which swaps in a whole new dictionary when the
		/// selection changes.
		/// </summary>
		private Dictionary<int, D2HTopic> _selectedTopics;

		public TopicGridSelection(D2HTopicGrid grid)
		{
			_grid = grid;
			_selectedTopics = new Dictionary<int,D2HTopic>();

			_grid.AfterSelChange += new RangeEventHandler(_grid_AfterSelChange);
			_grid.RowColChange += new EventHandler(_grid_RowColChange);
		}

		public D2HProject Project
		{
			get { return _grid.Project; }
		}

		public D2HTopicGrid Grid
		{
			get { return _grid; }
		}

		public int Count
		{
			get { return _selectedTopics.Values.Count; }
		}

		public D2HTopic CurrentTopic
		{
			get
			{
				Row row = CurrentRow;
				if (row != null)
					return row.DataSource as D2HTopic;

				return null;
			}
		}

		public void OpenTopics()
		{
			int count = Count;
			if (count == 0)
				return;

			// With several topics selected the user is asked; any answer other than Yes opens only
			// the current topic.
			if (count > 1 && _grid.MainForm.MsgBox(DocToHelpUI.Properties.Resources.sPromptOpenAllSelectedOrOnlyCurrentDocument, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
			{
				_grid.MainForm.OpenTopic(CurrentTopic);
				return;
			}

			foreach(D2HTopic topic in this)
				_grid.MainForm.OpenTopic(topic);
		}

		public bool Contains(D2HTopic topic)
		{
			return _selectedTopics.ContainsKey(topic.ID);
		}

		public bool CanEditProperty(string propName, bool all)
		{
            try
            {
				// The name match ignores case; an unknown name makes Enum.Parse throw, which is
				// caught so the result is false.
				TopicProperty prop = (TopicProperty)Enum.Parse(typeof(TopicProperty), propName, true);
				return CanEditProperty(prop, all);
			}
			catch
			{
            }

			return false;
		}

		public bool CanEditProperty(TopicProperty prop, bool all)
		{
			int count = Count;
			if (count == 0)
				return false;

			// Example: with three topics selected, asking for Comments with all true gives count 3
			// and false; with all false it gives true.
			if (!all)
				count = 1;	// if not all, then only need to check if one is selected

			switch(prop)
			{
				case TopicProperty.TopicType:		// topic properties that can be control if all selected
				case TopicProperty.StyleUI:
				case TopicProperty.StyleID:
				case TopicProperty.Condition:
				case TopicProperty.Keywords:
				case TopicProperty.Groups:
					return true;	

				case TopicProperty.WinHelpMacro:	// topic properties that can be edited when one is selected
				case TopicProperty.Comments:
				case TopicProperty.ButtonLabel:
				case TopicProperty.SearchEnabled:
				case TopicProperty.ContextIds:
				case TopicProperty.AsciiName:
				case TopicProperty.LinkTags:
				case TopicProperty.URL:
				case TopicProperty.DefaultTopic:
				case TopicProperty.ContentsTitle:
				case TopicProperty.DisplayTitle:
				case TopicProperty.MergeContents:
				case TopicProperty.MergeFile:
				case TopicProperty.MergeTitle:
				case TopicProperty.ContextString:
				case TopicProperty.DisableAutoRelations:
					return count == 1;
			}

			return false;
		}

		public bool CheckTeamProperty(string propName, bool all)
		{
			// Unlike the string overload of CanEditProperty, an unknown name here throws from
			// Enum.Parse to the caller.
			TopicProperty prop = (TopicProperty)Enum.Parse(typeof(TopicProperty), propName, true);
			return CheckTeamProperty(prop, all); 
		}

		public bool CheckTeamProperty(TopicProperty prop, bool all)
		{
			D2HTopic current = CurrentTopic;

			// Properties that CanEditProperty allows but the switch below does not list, such as
			// TopicType or Comments, still return false.
			if (!CanEditProperty(prop, all)) 
				return false;

			switch(prop)
			{
				case TopicProperty.Keywords:		// properties that can be edited regardless if it is own item or shared item
				case TopicProperty.Groups:			
				case TopicProperty.LinkTags:
					return true;

				case TopicProperty.ContextIds:		// properties that cannot be edited for shared items
				case TopicProperty.AsciiName:
				case TopicProperty.ContextString:
					if (current.IsAuthorItem)
						return true;

					MessageBox.Show(DocToHelpUI.Properties.Resources.sEditSharedItem, DocToHelpUI.Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;

				case TopicProperty.StyleID:			// style id requires special processing
					// A single selection, or a request that does not cover all, checks only the
					// current topic; otherwise every selected topic must be an author item.
					if (!(all && Count > 1))
					{
						if (current.IsAuthorItem)
							return true;

						MessageBox.Show(DocToHelpUI.Properties.Resources.sEditSharedItem, DocToHelpUI.Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
					}
			
					//check to see if all selected items are shared items
					foreach(D2HTopic topic in this)
					{
						if (!topic.IsAuthorItem)
						{
							MessageBox.Show(DocToHelpUI.Properties.Resources.sEditSharedItems, DocToHelpUI.Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
							return false;
						}
					}

					return true;
			}

			return false;
		}

		public IEnumerator GetEnumerator()
		{
			foreach(D2HTopic topic in _selectedTopics.Values)
				yield return topic;
		}

		protected IEnumerable GetGridSelection()
		{			
			foreach(Row row in _grid.Rows.Selected)
			{
				// This tests the row being enumerated, so hidden or fixed rows are skipped one by
				// one.
				if (row.Index >= _grid.Rows.Fixed && row.Visible)
					yield return row;
			}
		}

		private Row CurrentRow
		{
			get
			{
				// Null when the cursor is on a fixed header row or a hidden row, so CurrentTopic
				// is null then too.
				if (_grid.Row < _grid.Rows.Fixed || !_grid.Rows[_grid.Row].Visible)
					return null;

				return _grid.Rows[_grid.Row];
			}
		}

		private void _grid_AfterSelChange(object sender, RangeEventArgs e)
		{
			if(UpdateSelectedTopics())
				FireSelectionChanged();
		}
		
		private void _grid_RowColChange(object sender, EventArgs e)
		{
			FireCurrentTopicChanged();
		}

		// update the selected topics and return true if a change has occurred
		private bool UpdateSelectedTopics()
		{
			Dictionary <int, D2HTopic >selectedTopics = new Dictionary<int,D2HTopic>();
			D2HTopic topic;

			// build a dictionary from grid selection
			foreach(Row row in GetGridSelection())
			{
				topic = row.DataSource as D2HTopic;
				// Dictionary.Add throws if two selected rows carry the same topic ID.
				if (topic != null)
					selectedTopics.Add(topic.ID, topic);
			}

			bool changed = false;
			// Equal counts with every old ID still present mean the same set: {1,2} to {2,3} is a
			// change because 1 is gone, while {1,2} to {2,1} is not, and the old dictionary is
			// kept.
			if (_selectedTopics.Values.Count != selectedTopics.Values.Count)
			{
				changed = true;
			}
			else
			{
				foreach(int id in _selectedTopics.Keys)
				{
					if (!selectedTopics.ContainsKey(id))
					{
						changed = true;
						break;
					}
				}
			}

			if (changed)
				_selectedTopics = selectedTopics;

			return changed;
		}

		private void FireSelectionChanged()
		{
			if (SelectionChanged != null)
				SelectionChanged(this, EventArgs.Empty);
		}

		private void FireCurrentTopicChanged()
		{
			if (CurrentTopicChanged != null)
				CurrentTopicChanged(this, EventArgs.Empty);
		}
	}
}
