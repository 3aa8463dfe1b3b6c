/*
 * Dialog that hosts a TopicProperties page for editing either the current topic or every selected
 * topic, as chosen by editAllTopics. Its LoadData and SaveData overrides hand loading and saving
 * to the page. The class adds blocking of shared items and a change notification to the project
 * after saving.
 */
using System.Windows.Forms;

namespace DocToHelpUI
{
	public partial class D2HTopicForm : D2HBaseForm
	{
		public D2HTopicForm(TopicGridSelection selection, bool editAllTopics)
		{
			InitializeComponent();

			_page.SelectedTopics = selection;
			_page.EditAllSelectedTopics = editAllTopics;
			_page.Enabled = false;

			_settings = new D2HTopicFormSettings(this);
		}

		public TopicProperties	PropertiesPage
		{
			get
			{
				return _page;
			}
		}

		/// <summary>
		/// If any selected topic is not an author item, the team warning is shown and OK is
		/// disabled, so the data cannot be saved.
		/// </summary>
		protected override void	LoadData()
		{
			_page.LoadTopicData();

			bool isse = IsSharedData();
			ShowTeamExclamation(isse);
			_btnOK.Enabled = !isse;
		}

		protected override string GetTeamExclamationTip()
		{
			if (_page.SelectedTopics.Count > 1)
				return Properties.Resources.sEditSharedItems;
			return base.GetTeamExclamationTip();
		}

		protected override Control GetTeamExclamationRelatedPanel()
		{
			return _page;
		}

		protected override bool	SaveData()
		{
			return _page.SaveTopicData();
		}

		/// <summary>
		/// Nothing is raised for an empty selection. In edit-all mode every selected topic goes
		/// into one event; otherwise only the current topic does.
		/// </summary>
		protected override	void	UpdateProject()
		{
			if (_page.SelectedTopics.Count == 0)
				return;

			if (_page.EditAllSelectedTopics)
			{
				int c = 0;
				D2HTopic[] topics = new D2HTopic[_page.SelectedTopics.Count];
				foreach (D2HTopic t in _page.SelectedTopics)
					topics[c++] = t;
				Project.RaiseTopicPropertiesChanged(topics);
			}
			else
				Project.RaiseTopicPropertiesChanged(new D2HTopic[] { (D2HTopic)_page.SelectedTopics.CurrentTopic });

			base.UpdateProject();
		}

		/// <summary>
		/// True at the first topic whose IsAuthorItem is false; false for an empty selection.
		/// </summary>
		private	bool	IsSharedData()
		{
			foreach (D2HTopic t in _page.SelectedTopics)
			{
				if (!t.IsAuthorItem)
					return true;
			}
			return false;
		}
	}
}
