using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using CSSEditor.CSSModel;
using DocToHelpUI;

namespace CSSEditor
{
	/// <summary>
	/// The style list in a window of its own: floating beside the main window while a document is
	/// edited (StyleList), or as a dialog that edits the styles of style sheet files (EditCSS).
	/// The list itself is a <see cref="StyleRulesCollectionDockControl"/>.
	/// </summary>
	internal class StyleRulesCollectionEditorForm : Form, IStyleSheetEditor
	{
		private static StyleRulesCollectionEditorForm _runningInstance;

		private StyleRulesCollectionDockControl _control;
		private StyleGridMode _mode;

		public event EventHandler<StyleSavedEventArgs> ApplyStyle
		{
			add { _control.ApplyStyle += value; }
			remove { _control.ApplyStyle -= value; }
		}

		public event EventHandler StyleEditorLaunched
		{
			add { _control.StyleEditorLaunched += value; }
			remove { _control.StyleEditorLaunched -= value; }
		}

		public event EventHandler EditorClosed;

		/// <param name="mode">StyleList for the editor's style list, EditCSS to edit files.</param>
		/// <param name="styleSheetFiles">The style sheet files edited (EditCSS).</param>
		public StyleRulesCollectionEditorForm(StyleGridMode mode, string[] styleSheetFiles)
		{
			_mode = mode;
			_control = new StyleRulesCollectionDockControl(true);
			_control.Dock = DockStyle.Fill;
			_control.EditorClosed += new EventHandler(_control_EditorClosed);
			Controls.Add(_control);
			Text = DocToHelpUI.Properties.Resources.sApplicationName;
			Font = C1.Util.UIUtils.GetDefaultFont();
			ShowInTaskbar = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			Size = new Size(320, 480);

			if (mode == StyleGridMode.EditCSS)
			{
				List<StyleSheet> sheets = new List<StyleSheet>();
				foreach (string file in styleSheetFiles)
				{
					StyleSheet sheet = StyleSheetManager.Load(file, true);
					if (sheet != null)
						sheets.Add(sheet);
				}
				_control.CanApply = false;
				_control.StyleSheetsProvider = new StyleSheetsProvider(false, sheets.ToArray());
				if (sheets.Count > 0)
					Text = string.Join(", ", Array.ConvertAll(styleSheetFiles, System.IO.Path.GetFileName));
			}
			else
			{
				FormBorderStyle = FormBorderStyle.SizableToolWindow;
				_runningInstance = this;
			}
			_control.SubscribeForStyleSheetEditorControlEvents();
		}

		/// <summary>
		/// The floating style list, while one is open.
		/// </summary>
		public static StyleRulesCollectionEditorForm RunningInstance
		{
			get { return _runningInstance; }
		}

		#region IStyleSheetEditor

		public bool IsEditorVisible
		{
			get { return Visible; }
			set { Visible = value; }
		}

		public IStyleSheetsProvider StyleSheetsProvider
		{
			get { return _control.StyleSheetsProvider; }
			set { _control.StyleSheetsProvider = value; }
		}

		public bool ShowActiveStyle
		{
			get { return _control.ShowActiveStyle; }
			set { _control.ShowActiveStyle = value; }
		}

		public void SetActiveStyle(string[] styleNames)
		{
			_control.SetActiveStyle(styleNames);
		}

		public void SubscribeForStyleSheetEditorControlEvents()
		{
			_control.SubscribeForStyleSheetEditorControlEvents();
		}

		/// <summary>
		/// Shows the list owned by the main window, or brings it to the front.
		/// </summary>
		public void ShowOrActivate()
		{
			if (!Visible)
			{
				D2HMainForm mainForm = D2HMainForm.FindMainForm();
				if (Owner == null && mainForm != null)
					Owner = mainForm;
				Show();
			}
			_control.ShowOrActivate();
			Activate();
		}

		public void ClearEditorClosedEvent()
		{
			EditorClosed = null;
			_control.ClearEditorClosedEvent();
			_control.EditorClosed += new EventHandler(_control_EditorClosed);
		}

		public void CopyEditingContextTo(IStyleSheetEditor styleSheetEditor)
		{
			_control.CopyEditingContextTo(styleSheetEditor);
		}

		public void CreateNewStyle()
		{
			_control.CreateNewStyle();
		}

		public bool CloseStyleEditor()
		{
			return _control.CloseStyleEditor();
		}

		public bool CloseEditor()
		{
			return _control.CloseEditor();
		}

		public void LoadStyles()
		{
			_control.LoadStyles();
		}

		public void RefreshStyleSheetRows(StyleSheet styleSheet)
		{
			_control.RefreshStyleSheetRows(styleSheet);
		}

		#endregion

		#region overrides

		/// <summary>
		/// Closing the window by its close box hides the list as the Close button does.
		/// </summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			if (e.CloseReason == CloseReason.UserClosing && _mode == StyleGridMode.StyleList && Visible)
			{
				e.Cancel = true;
				_control.SaveSettings();
				_control.CloseEditor();
				return;
			}
			base.OnFormClosing(e);
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			_control.SaveSettings();
			if (_runningInstance == this)
				_runningInstance = null;
			base.OnFormClosed(e);
		}

		#endregion

		private void _control_EditorClosed(object sender, EventArgs e)
		{
			Visible = false;
			if (EditorClosed != null)
				EditorClosed(this, EventArgs.Empty);
			if (Modal)
				DialogResult = DialogResult.OK;
		}
	}
}
