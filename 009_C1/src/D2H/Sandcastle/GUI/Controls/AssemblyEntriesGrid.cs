/*
 * Keeps the working list of assembly entries in _assemblies and mirrors it into a list box of
 * location strings. The entry at the selected index is shown in an AssemblyEntryBox, and edits
 * made there are written back into the list. Add, remove and edit all go through OnChanged, which
 * rebuilds the list box and raises AssembliesChanged; setting Assemblies rebuilds without raising
 * it. Both the Assemblies getter and setter copy, so callers must assign a new array to change the
 * list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using C1.D2H.Sandcastle.Generation;

namespace C1.D2H.Sandcastle.GUI.Controls
{
	/// <summary>
	/// A list of assembly entries with Add and Remove buttons; the selected entry is edited in an
	/// AssemblyEntryBox. Every change raises AssembliesChanged.
	/// </summary>
	public class AssemblyEntriesGrid : UserControl
	{
		private ListBox _list = new ListBox();
		private AssemblyEntryBox _entryBox = new AssemblyEntryBox();
		private List<AssemblyEntry> _assemblies = new List<AssemblyEntry>();
		private string _initialFolder = string.Empty;

		public event EventHandler AssembliesChanged;

		public AssemblyEntriesGrid()
		{
			Button add = new Button();
			add.Text = "Add...";
			add.Click += new EventHandler(OnAddClick);
			Button remove = new Button();
			remove.Text = "Remove";
			remove.Click += new EventHandler(OnRemoveClick);
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.Dock = DockStyle.Top;
			buttons.Height = add.Height + 8;
			buttons.Controls.Add(add);
			buttons.Controls.Add(remove);
			_list.Dock = DockStyle.Top;
			_list.Height = 120;
			_list.SelectedIndexChanged += new EventHandler(OnSelectedIndexChanged);
			_entryBox.Dock = DockStyle.Fill;
			_entryBox.Enabled = false;
			_entryBox.ValueChanged += new EventHandler(OnEntryChanged);
			// Added in this order so the button row docks at the very top, the list below it, and
			// the entry box fills the rest.
			Controls.Add(_entryBox);
			Controls.Add(_list);
			Controls.Add(buttons);
			Dock = DockStyle.Fill;
		}

		public string InitialFolder
		{
			get { return _initialFolder; }
			set
			{
				_initialFolder = value;
				_entryBox.InitialFolder = value;
			}
		}

		public bool CommentFilesUse
		{
			get { return _entryBox.CommentFilesUse; }
			set { _entryBox.CommentFilesUse = value; }
		}

		public AssemblyEntry[] Assemblies
		{
			get { return _assemblies.ToArray(); }
			set
			{
				// A null array becomes an empty list.
				_assemblies = new List<AssemblyEntry>(value ?? new AssemblyEntry[0]);
				UpdateList();
			}
		}

		private void UpdateList()
		{
			// The selected index is kept across the rebuild only while it is still in range, e.g.
			// index 2 with two items left selects nothing.
			int selected = _list.SelectedIndex;
			_list.Items.Clear();
			foreach (AssemblyEntry entry in _assemblies)
				_list.Items.Add(entry.GetAssemblyLocationString());
			if (selected >= 0 && selected < _list.Items.Count)
				_list.SelectedIndex = selected;
		}

		private void OnChanged()
		{
			UpdateList();
			if (AssembliesChanged != null)
				AssembliesChanged(this, EventArgs.Empty);
		}

		private void OnAddClick(object sender, EventArgs e)
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Filter = "Assemblies (*.dll;*.exe)|*.dll;*.exe|All files (*.*)|*.*";
				dialog.InitialDirectory = _initialFolder;
				if (dialog.ShowDialog(this) != DialogResult.OK)
					return;
				AssemblyEntry entry = AssemblyEntry.GetFromFile(dialog.FileName);
				// With CommentFilesUse on, a same-named .xml file next to the assembly becomes its
				// comment file, e.g. Lib.dll gets Lib.xml.
				if (CommentFilesUse && System.IO.File.Exists(System.IO.Path.ChangeExtension(dialog.FileName, ".xml")))
					entry.CommentFile = System.IO.Path.ChangeExtension(dialog.FileName, ".xml");
				_assemblies.Add(entry);
				OnChanged();
				// Selecting the new last item after the rebuild brings it into the entry box.
				_list.SelectedIndex = _list.Items.Count - 1;
			}
		}

		private void OnRemoveClick(object sender, EventArgs e)
		{
			if (_list.SelectedIndex < 0)
				return;
			// The list box index matches _assemblies because UpdateList adds one item per entry,
			// in order.
			_assemblies.RemoveAt(_list.SelectedIndex);
			OnChanged();
			// Refreshes the entry box for whatever is selected after the rebuild, or disables it
			// when nothing is.
			OnSelectedIndexChanged(this, EventArgs.Empty);
		}

		private void OnSelectedIndexChanged(object sender, EventArgs e)
		{
			_entryBox.Enabled = _list.SelectedIndex >= 0;
			// With no selection the box is disabled and shows AssemblyEntry.Empty.
			_entryBox.Value = _list.SelectedIndex >= 0 ? _assemblies[_list.SelectedIndex] : AssemblyEntry.Empty;
		}

		private void OnEntryChanged(object sender, EventArgs e)
		{
			if (_list.SelectedIndex < 0)
				return;
			// An edit replaces the entry at the selected index, then the list is rebuilt and the
			// event raised.
			_assemblies[_list.SelectedIndex] = _entryBox.Value;
			OnChanged();
		}
	}
}
