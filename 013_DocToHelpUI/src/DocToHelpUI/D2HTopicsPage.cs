/*
 * Tab page that hosts the topic grid, filling the page. It takes its project from the main form it
 * sits in. It accepts drag drops of tree nodes tagged with a group. It opens the topic properties
 * dialog for the grid's current selection, asking first whether to edit several topics together.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using DocToHelpUI.Properties;
using C1.Win.C1FlexGrid;
using C1.Util;

namespace DocToHelpUI
{
	[ToolboxItem(false)]
	public class D2HTopicsPage : DragTabPage
	{
		private D2HTopicGrid _topicView;
		public D2HTopicsPage()
		{
			Text = Resources.sTopicsPage;
			Image = Resources.Topic;
			Padding = Padding.Empty;
			TabVisible = false;
			this.Name = "D2HTopicsPage";

			Logger.WriteLog("Create TopicGrid");
			_topicView = new D2HTopicGrid();
			_topicView.Dock = DockStyle.Fill;
			Controls.Add(_topicView);
		}

		internal override bool AcceptDrop(IDataObject data)
		{
			// Only a TreeNode whose Tag is a D2HGroup is accepted.
			TreeNode node = data.GetData(typeof(TreeNode)) as TreeNode;
			return node != null && node.Tag is D2HGroup;
		}
		public string ColumnLayout
		{
			get
			{
				return _topicView.ColumnLayout;
			}
			set
			{
				_topicView.ColumnLayout = value;
			}
		}
		public D2HTopicGrid Grid
		{
			get
			{
				return _topicView;
			}
		}

		/// <summary>
		/// Does nothing when the page is hidden, a build is running or no topic is selected.
		/// </summary>
		public void ShowTopicProperties()
		{
			if (!Visible)
				return;
			// Prevent topic editing during the build
			if (_topicView.MainForm.BuildInProccess)
				return;

			if (this.Grid.CurrentSelection.Count == 0)
				return;

			ShowTopicProperties(this.Grid.CurrentSelection);
		}
		/// <summary>
		/// With more than one topic, a saved answer from ShowMultitopicEditMessage is reused;
		/// otherwise the user is asked, and Cancel returns. For single editing the grid selection
		/// shrinks to the current cell, and the earlier range is restored after the dialog closes.
		/// </summary>
		public void ShowTopicProperties(TopicGridSelection selectedTopics)
		{
			bool enableMulti = false;
			if (selectedTopics.Count > 1)
			{
				enableMulti = true;
				if (Settings.Default.ShowMultitopicEditMessage == DialogResult.None)
				{
					using (InfoBox dlg = new InfoBox())
					{
						dlg.NotShowAgainEnabled = true;
						dlg.Caption = Resources.sApplicationName;
						DialogResult result = dlg.Show(_topicView.MainForm, Resources.sPromptEditAllSelectedTopics,
							MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
						if (result == DialogResult.Cancel)
							return;
						// The answer is saved only when "don't show again" is ticked, so later
						// calls skip the prompt.
						if (dlg.NotShowAgain)
							Settings.Default.ShowMultitopicEditMessage = result;
						enableMulti = (result == DialogResult.Yes);
					}
				}
				else
					enableMulti = (Settings.Default.ShowMultitopicEditMessage == DialogResult.Yes);
			}
			using (new WaitCursor(_topicView.MainForm, string.Empty))
			{
				CellRange range = Grid.Selection;
				if (!enableMulti)
					selectedTopics.Grid.Select(Grid.Row, Grid.Col);
				using (D2HTopicForm dlg = new D2HTopicForm(selectedTopics, enableMulti))
				{
					if (dlg.ShowDialog(_topicView.MainForm) == DialogResult.OK)
					{
						_topicView.Refresh();
					}
				}
				this.Grid.Select(range);
			}
		}

		/// <summary>
		/// Sends focus to the grid so keyboard input reaches it rather than the page.
		/// </summary>
		protected override void OnGotFocus(EventArgs e)
		{
			_topicView.Focus();
		}
		protected override void OnParentChanged(EventArgs e)
		{
			// The project becomes null when the page is not inside a D2HMainForm.
			_topicView.Project = (TopLevelControl as D2HMainForm)?.Project;
			base.OnParentChanged(e);
		}
	}
}
