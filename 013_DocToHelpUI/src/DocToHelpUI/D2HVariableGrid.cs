/*
 * Lists a project's variables as name, text and condition rows and lets the user add, edit, delete
 * and drag them. In normal mode the grid is bound to the project's variable collection. In
 * ForD2HML mode editing is turned off and rows are filled by hand, first from variables found in
 * rich-content documents (through a Word instance) and then from the project's own variables.
 * Changing Project, or the project's file name, reloads the grid. The public commands cancel an
 * active edit instead of acting. Edits are checked in OnValidateEdit and saved in OnAfterEdit.
 * Dragging a pressed row past the system drag size starts a copy drag of that variable as a link.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

using C1.Win.C1FlexGrid;

namespace DocToHelpUI
{
	[ToolboxItem(false)]
	public class D2HVariableGrid : D2HBaseGrid
	{
		/// <summary>
		/// Holds the hit-test result of the last left-button press; it is reset on mouse up and
		/// when a drag starts.
		/// </summary>
		private HitTestInfo _hitTestDown;

		private D2HProject _project;
		private Column _colName;
		private Column _colText;
		private Column _colCondition;
		D2HConditionDropDown _conditionEditor;

		private bool _forD2HML;

		/// <summary>
		/// Set in OnStartEdit and cleared in OnAfterEdit or CancelEdit; the public commands check
		/// it so that a click during an edit cancels the edit.
		/// </summary>
		private bool _edited;

		public D2HVariableGrid()
		{
			_project = null;
			_forD2HML = false;

			// General properties
			DragMode = DragModeEnum.Manual;
			DropMode = DropModeEnum.Manual;
			AllowMerging = AllowMergingEnum.Free;
			AllowResizing = AllowResizingEnum.Both;
			AutoGenerateColumns = false;
			ShowCellLabels = true;
			SelectionMode = SelectionModeEnum.Row;
			ExtendLastCol = true;
			KeyActionEnter = KeyActionEnum.None;
			UseCompatibleTextRendering = false;

			// Border
			BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.None;

			// Selection mode
			SelectionMode = SelectionModeEnum.ListBox;

			// Styles of different areas of the grid
			CellStyle style = Styles.Normal;
			style.Trimming = StringTrimming.EllipsisCharacter;
			style.Border.Direction = BorderDirEnum.Both;
			style.Margins.Bottom += 1;
			style.Margins.Top += 1;

			Styles.EmptyArea.BackColor = Styles.Normal.BackColor;
			Styles.EmptyArea.Border.Style = BorderStyleEnum.None;

			Styles.Fixed.Font = new Font(this.Font, FontStyle.Bold);

			// Rows
			Rows[0].Height = Rows.DefaultSize + 2;

			// Draw mode
			DrawMode = DrawModeEnum.OwnerDraw;

			// Init grid columns
			SetupColumns();
		}

		public bool ForD2HML
		{
			get { return _forD2HML; }
			set 
			{ 
				_forD2HML = value;

				// Rows filled by FillVariables are not bound to a collection, so editing, adding
				// and deleting are turned off in that mode.
				AllowEditing = !_forD2HML;
				AllowAddNew = !_forD2HML;
				AllowDelete = !_forD2HML;
			}
		}

		public string Variable
		{
			get
			{
				if (Row < this.Rows.Fixed)
					return null;
				return (string)this[Row, _colName.Index];
			}
			set
			{
				if (value == null)
					return;
				// Compares names without regard to case and selects the first data row that
				// matches; if nothing matches, the selection stays as it is.
				foreach (Row row in this.Rows)
				{
					if (row.Index < this.Rows.Fixed)
						continue;
					if (String.Compare((string)row[_colName.Index], value, true) == 0)
					{
						this.Select(row.Index, _colName.Index, true);
						return;
					}
				}
			}
		}

		public D2HProject Project
		{
			set 
			{ 
				// Detaches from the old project so its file name changes stop reloading this grid.
				if (_project != null)
				{
					_project.FileNameChanged -= new EventHandler(OnRefreshData);
				}
				_project = value;
				if (_project != null)
				{
					_project.FileNameChanged += new EventHandler(OnRefreshData);
				}
				// Runs even when value is null, which empties the grid.
				RefreshData(); 
			}
			get { return _project; }
		}

		public void Add()
		{
			if (_edited)
			{
				CancelEdit();
				return;
			}
			Add(null, null);
		}

		public void AddCondition()
		{
			if (!Selection.IsValid)
				return;
			if (_edited)
			{
				CancelEdit();
				return;
			}
			D2HVariable ft = CurrentVariable;
			if (ft != null)
			{
				// Adds another entry with the same name and text; Add then gives it a unique
				// default condition.
				Add(ft.Name, ft.Text);
			}
		}

		public void Modify()
		{
			if (!Selection.IsValid)
				return;
			if (_edited)
			{
				CancelEdit();
				return;
			}
			StartEditing();
		}

		public void Delete()
		{
			if (!Selection.IsValid)
				return;
			if (_edited)
			{
				CancelEdit();
				return;
			}
			if (_project != null && _project.IsShared)	
			{
				MessageBox.Show(Properties.Resources.sExclusiveAction, Properties.Resources.sApplicationName,
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;	
			}
			// While the grid is sorted by name, equal names merge into one cell, so deleting from
			// that cell removes every row in the merged range, one per condition. The loop runs
			// from the bottom up so that removing a row does not shift the rows still to be
			// removed.
			if (Col == _colName.Index && _colName.AllowMerging)
			{
				// remove entire variable
				if (MessageBox.Show(Properties.Resources.sPromptRemoveVariable, Properties.Resources.sApplicationName,
					MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
					return;
				CellRange mr = GetMergedRange(Row, Col);
				for (int i = mr.BottomRow; i >= mr.TopRow; i--)
				{
					RemoveItem(i);
				}
			}
			else
			{
				// remove variable text
				string message = Properties.Resources.sPromptRemoveVariableText;
				// If this is the only entry with this name, removing its text removes the
				// variable, so the stronger prompt is shown.
				if (_project.Variables.FindAll(CurrentVariable.Name).Length == 1)
				{
					message = Properties.Resources.sPromptRemoveVariable;
				}

				if (MessageBox.Show(message, Properties.Resources.sApplicationName,
					MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
					return;
				RemoveItem(Row);
			}
			_project.SaveChanges();
		}

		public IDataObject GetVariableAsLink()
		{
			if (Row == -1)
				return null;
			// Row is -1 when there is no current row.
			return D2HmlDragAndDrop.AddLinksToDataObject(this.Rows[this.Row].DataSource as D2HVariable, new DataObject());
		}

		private void SetupColumns()
		{
			// D2HProject grid columns
			Cols.Count = 1;
			Cols.Fixed = 1;

			// The fixed row-header column is as wide as a default row is tall.
			Cols[0].Width = Rows.DefaultSize;

			// Name column
			Column col = Cols.Add();
			col.Width = 200;
			col.Name = "Name";
			col.Caption = Properties.Resources.sNameColumnCaption;
			col.TextAlign = TextAlignEnum.LeftCenter;
			// Merging lets all condition rows of one variable show a single name cell.
			col.AllowMerging = true;
			col.AllowSorting = true;
			_colName = col;

			// Text column
			col = Cols.Add();
			col.Width = 300;
			col.Name = "Text";
			col.Caption = Properties.Resources.sTextColumnCaption;
			col.TextAlign = TextAlignEnum.LeftCenter;
			col.AllowMerging = false;
			col.AllowSorting = true;
			col.StyleDisplay.WordWrap = true;
			_colText = col;

			// Condition column
			col = Cols.Add();
			col.Width = 200;
			col.Name = "Condition";
			col.Caption = Properties.Resources.sConditionColumnCaption;
			col.TextAlign = TextAlignEnum.LeftCenter;
			col.AllowMerging = false;
			col.AllowSorting = true;
			_conditionEditor = new D2HConditionDropDown();
			// Conditions are picked from a dropdown editor instead of being typed.
			col.Editor = new UITypeEditorControl(_conditionEditor, false);
			_colCondition = col;
		}

		private void RefreshData()
		{
			// Redrawing is suspended while the rows are refilled, sorted and resized.
			Redraw = false;

			if (_forD2HML)
				FillVariables();
			else
			{
				DataSource = _project == null ? null : _project.Variables;
				_conditionEditor.Project = _project;
			}

			// sort by name and condition
			Sort(SortFlags.Ascending, _colName.Index, _colCondition.Index);

			// Row 0 is the header. With data rows present, row heights are fitted to content;
			// otherwise the name and text columns get default widths, the text column three times
			// as wide.
			if (Rows.Count > 1)
			{
				AutoSizeRows(0, 1, Rows.Count - 1, Cols.Count - 1, 0, AutoSizeFlags.None);
			}
			else
			{
				_colName.Width = Cols.DefaultSize;
				_colText.Width = Cols.DefaultSize * 3;
			}

			Redraw = true;
		}

		private void Add(string name, string text)
		{
			if (_project != null && _project.IsShared)	
			{
				MessageBox.Show(Properties.Resources.sExclusiveAction, Properties.Resources.sApplicationName,
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;	
			}

			D2HVariableCollection vars = DataSource as D2HVariableCollection;
			int index = 1;

			string condition = String.Empty;
			bool nameFocus = name == null;
			if (name == null)
			{
				name = String.Format(Properties.Resources.sDefaultVariableName, "");
				// Tries the default name filled with an empty suffix, then "_1", "_2" and so on.
				// For example, if the first two candidates are taken, the third try uses "_2".
				while (vars.Find(name, null) != null)
				{
					name = String.Format(Properties.Resources.sDefaultVariableName, "_" + index++);
				}

				text = Properties.Resources.sDefaultVariableText;
			}
			else
			{
				condition = Properties.Resources.sDefaultVaraibleCondition;
				// For an extra condition on an existing name, appends "_1", "_2" and so on to the
				// default condition until the name and condition pair is unused.
				while (vars.Contains(name, condition))
				{
					condition = Properties.Resources.sDefaultVaraibleCondition + "_" + index++;
				}
			}

			// add variable
			D2HVariable ft = vars.Add(name, text, condition);
			_project.SaveChanges();

			// refresh
			// if grid is sorted by variable name then apply sorting
			if (SortColumn != _colName)
			{
				Sort(SortFlags.UseColSort, SortColumn.Index);
			}
			else
			{
				Sort(SortFlags.UseColSort, _colName.Index, _colCondition.Index);				
			}
			AutoSizeRows(1, 1, Rows.Count - 1, Cols.Count - 1, 0, AutoSizeFlags.None);

			// start editing name of variable
			int rowIndex = FindRow(ft);
			if (rowIndex != -1)
			{
				StartEditing(rowIndex, nameFocus ? _colName.Index : _colCondition.Index);
			}
		}

		private D2HVariable CurrentVariable
		{
			get 
			{
				// Hidden rows count as having no current variable.
				if (Row < Rows.Fixed || !Rows[Row].Visible)
					return null;
				return Rows[Row].DataSource as D2HVariable; 
			}
		}

		private void CancelEdit()
		{
			_edited = false;
			FinishEditing(true);
		}

		/// <summary>
		/// Matches the bound object by reference and returns -1 if no row holds it.
		/// </summary>
		private int FindRow(D2HVariable variable)
		{
			foreach (Row row in Rows)
			{
				if ((row.DataSource as D2HVariable) == variable)
					return row.Index;
			}
			return -1;
		}

		private void FillVariables()
		{			
			// Removes all data rows and keeps the fixed header rows.
			while (Rows.Count > Rows.Fixed)
				Rows.Remove(Rows.Fixed);
			if (_project == null || ! _project.IsLoaded)
				return;

			// get variables from rich content docs
			MSWordUtils word = MainForm.WordEditor;
			// True when no Word instance was running before the loop; in that case any instance
			// obtained through the helper is closed afterwards.
			bool wordWasRunning = (word == null || !word.IsRunning());
			foreach (D2HDocument doc in _project.Documents.GetVariables(true))
			{					
				// Passes word by reference so the helper can hand back the Word instance it used.
				System.Collections.ArrayList variables = D2HRichContentsVariables.GetVariableNames(doc, ref word);

				foreach (string variable in variables)
				{
					Row row = Rows.Add();
					row[_colName.Index] = variable;
					// Rich-content rows show text formatted with the document name instead of the
					// variable's text.
					row[_colText.Index] = String.Format(Properties.Resources.sRichContent, doc.Name);
					row[_colCondition.Index] = doc.Condition;
				}
			}

			// close word if it was started here
			if (wordWasRunning && word != null)
			{
				word.Close();
			}

			// get variables from project
			foreach (D2HVariable variable in _project.Variables)
			{
				Row row = Rows.Add();
				row[_colName.Index] = variable.Name;
				row[_colText.Index] = variable.Text;
				row[_colCondition.Index] = variable.Condition;
			}
		}

		protected override void OnValidateEdit(ValidateEditEventArgs e)
		{
			string message = null;
			if (e.Col == _colName.Index)
			{
				// Names are trimmed before they are checked and stored.
				Editor.Text = Editor.Text.Trim();
			}
			string text = Editor.Text;

			D2HVariable curVar = CurrentVariable;
			D2HVariableCollection vars = DataSource as D2HVariableCollection;
			if (e.Col == _colText.Index && String.IsNullOrEmpty(text))
			{
				message = Properties.Resources.sVariableTextEmpty;
			}
			else if (e.Col == _colName.Index && String.Compare(curVar.Name, text, true) != 0)
			{
				// The name checks run only when the new name differs from the old one ignoring
				// case, so a change of case alone always passes. While names are merged, the new
				// name must be unused by any entry; otherwise only the name and condition pair
				// must be unused.
				if (String.IsNullOrEmpty(text))
				{
					message = Properties.Resources.sVariableNameEmpty;
				}
				else if (_colName.AllowMerging && vars.Contains(text))
				{
					// name must be unique
					message = String.Format(Properties.Resources.sVariableNameExists, text);
				}
				else if (vars.Contains(text, curVar.Condition))
				{
					message = String.Format(Properties.Resources.sVariableExists, text, curVar.Condition);
				}
			}
			else if (e.Col == _colCondition.Index)
			{
				// The condition comes from the dropdown editor's value, not from the editor text.
				text = (string)(Editor as UITypeEditorControl).C1EditorGetValue();
				if (String.Compare(curVar.Condition, text, true) != 0 && vars.Contains(curVar.Name, text))
				{
					CancelEdit();
					message = String.Format(Properties.Resources.sVariableExists, curVar.Name, text);
				}
			}
			if (message != null)
			{
				MessageBox.Show(message, Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				CancelEdit();
			}

			// The base handler runs in every case, including after a cancellation.
			base.OnValidateEdit(e);
		}

		protected override void OnStartEdit(RowColEventArgs e)
		{
			if (_project != null && _project.IsShared)
			{
				MessageBox.Show(Properties.Resources.sExclusiveAction, Properties.Resources.sApplicationName,
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				e.Cancel = true;
			}
			else
			{
				if (e.Col == _colCondition.Index && e.Row >= Rows.Fixed)
				{
					// The dropdown matches the cell width less one pixel, with a minimum of 150;
					// for example, a 120-pixel cell gives 150.
					_conditionEditor.ClientWidth = GetCellRect(e.Row, e.Col, true).Width - 1;
					if (_conditionEditor.ClientWidth < 150)
						_conditionEditor.ClientWidth = 150;
				}

				_edited = true;
			}

			base.OnStartEdit(e);
		}

		protected override void OnAfterEdit(RowColEventArgs e)
		{
			// Cleared before the cancel check so a cancelled edit also resets the flag.
			_edited = false;
			if (e.Cancel)
				return;

			base.OnAfterEdit(e);

			// Only the wrapping text column can change the row height.
			if (e.Col == _colText.Index)
			{
				// recalculate row's height
				AutoSizeRows(e.Row, e.Col, e.Row, e.Col, 0, AutoSizeFlags.None);
			}

			_project.SaveChanges(false);
		}

		protected override void OnBeforeSort(SortColEventArgs e)
		{
			// Equal names are adjacent only when sorted by name, so merging is allowed only then.
			_colName.AllowMerging = (e.Col == _colName.Index);
			base.OnBeforeSort(e);
		}

		/// <summary>
		/// Row heights are fitted again after sorting because rows have moved.
		/// </summary>
		protected override void OnAfterSort(SortColEventArgs e)
		{
			// recalculate rows
			AutoSizeRows(1, 1, Rows.Count - 1, Cols.Count - 1, 0, AutoSizeFlags.None);

			base.OnAfterSort(e);
		}

		protected override void OnAfterResizeColumn(RowColEventArgs e)
		{
			// Only the text column wraps, so only its width changes row heights.
			if (e.Col == _colText.Index)
			{
				// recalculate rows
				AutoSizeRows(1, e.Col, Rows.Count - 1, e.Col, 0, AutoSizeFlags.None);
			}
			
			base.OnAfterResizeColumn (e);
		}
		
		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Restores list-box selection on each press; a drag switches to row selection.
			SelectionMode = SelectionModeEnum.ListBox;
			if (e.Button == MouseButtons.Left)
			{
				_hitTestDown = HitTest(e.X, e.Y);
			}
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			_hitTestDown = new HitTestInfo();
			base.OnMouseUp(e);
			SelectionMode = SelectionModeEnum.ListBox;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			// A drag starts only while the current row is still the pressed row, the press was not
			// on an edit button, and the pointer has moved beyond the system drag size.
			if (this.Row != -1 && _hitTestDown.Row != -1)
			{
				if (this.Row != _hitTestDown.Row)
				{
					_hitTestDown = new HitTestInfo();
				}
				else
				{
					if (_hitTestDown.Type != HitTestTypeEnum.EditButton)
					{
						if (Math.Abs(e.X - _hitTestDown.X) > SystemInformation.DragSize.Width
							|| Math.Abs(e.Y - _hitTestDown.Y) > SystemInformation.DragSize.Height)
						{
							_hitTestDown = new HitTestInfo();
							this.SelectionMode = SelectionModeEnum.Row;
							// DoDragDrop does not return until the drop finishes or is cancelled.
							this.DoDragDrop(GetVariableAsLink(), DragDropEffects.Copy);
						}
					}
				}
			}
			base.OnMouseMove(e);
		}
		private void OnRefreshData(object sender, System.EventArgs e)
		{
			RefreshData();
		}
	}
}
