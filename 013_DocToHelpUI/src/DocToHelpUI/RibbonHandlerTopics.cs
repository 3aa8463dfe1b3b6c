/*
 * Connects the ribbon's "Topics" tab to the main form's topic grid, its filter row and the TOC,
 * index and relations panels. The constructor looks up ribbon items by ID, tags the filter toggles
 * and attaches click handlers, subscribes to project and form events, and then calls Update once.
 * Update is the central refresh: while the tab is selected it enables the groups from the current
 * grid selection and the _building flag, copies the current topic's condition and relations values
 * into the controls, and passes the topic to each navigation panel whose view toggle is pressed.
 * Edits made in the condition and relations controls are written to the current topic and saved at
 * once. For topics that are not author items, a warning is shown and the control is reset to the
 * topic's stored value instead.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using C1.Win.C1Ribbon;
using C1.Win.C1FlexGrid;
using DocToHelpUI.Properties;

namespace DocToHelpUI
{
	//==============================================================================
	//
	public class RibbonHandlerTopics
	{
		/// <summary>
		/// Set by TargetBuild and cleared only by Refresh, when the project file name changes.
		/// While it is true, HasProject is false and the condition, relations, properties and
		/// editor groups stay disabled.
		/// </summary>
		private bool					_building;
		/// <summary>
		/// True only while view_Click runs. Setting SelectedPanel there can raise
		/// NavigationItemChanged, and this flag stops that handler from calling ResetViews and
		/// unpressing the toggle that was just clicked.
		/// </summary>
		private bool					_viewClicked;
		private D2HMainForm				_mainForm;
		private C1Ribbon				_ribbon;
		private RibbonTab				_tab;
		private RibbonGroup				_groupView;
		private	RibbonMenu				_menuPrint;
		private	RibbonMenu				_menuFilter;
		private	RibbonButton			_btnFilterClear;
		/// <summary>
		/// Holds the three toggles that decide which navigation panel (TOC, index or relations)
		/// follows the grid's current topic in UpdateNavigationPanels.
		/// </summary>
		private	RibbonToggleGroup		_toogleViews;
		private	RibbonToggleButton		_btnContents;
		private	RibbonToggleButton		_btnIndex;
		private	RibbonToggleButton		_btnRelations;
		private	RibbonToggleButton		_btnShowDeletedTopics;
		private	RibbonToggleButton		_btnShowOnlyDeletedTopics;

		private RibbonGroup				_groupCondition;
		/// <summary>
		/// Wraps the three condition combo boxes; its single Value string is copied to and from
		/// D2HTopic.Condition.
		/// </summary>
		private D2HConditionHandler		_condition;
		
		private RibbonGroup				_groupRelations;
		private	RibbonEditBox			_editRelationsLabel;
		private	RibbonCheckBox			_chkAutoRelations;

		private RibbonGroup				_groupProperties;
		private RibbonButton			_btnProperties;

		private RibbonGroup				_groupEditor;
		private RibbonButton			_btnOpen;

		/// <summary>
		/// One printer instance is reused for every print and preview; PrintTopicsGrid assigns its
		/// Grid before each print.
		/// </summary>
		private D2HGridPrinter			_gridPrinter;

		//------------------------------------------------------------------------
		//
		public RibbonHandlerTopics(D2HMainForm mainForm, C1Ribbon ribbon)
		{
			_gridPrinter = new D2HGridPrinter();
			_mainForm = mainForm;
			_ribbon = ribbon;

			// ConnectEventHandlers needs every ribbon item to exist under the IDs it looks up.
			// Each explicit cast throws if an item has a different type.
			ConnectEventHandlers();
		}
	
		//------------------------------------------------------------------------
		//
		private void ConnectEventHandlers()
		{
			// Switching to any ribbon tab clears the three view toggles through ResetViews.
			_ribbon.SelectedTabChanged += new System.EventHandler(_ribbon_SelectedTabChanged);
			
			_tab = _ribbon.Tabs["Topics"];
			_tab.Select += new EventHandler(_tab_Select);

			_groupView = _tab.Groups["TopicsView"];
			_menuPrint = (RibbonMenu)_groupView.Items["PrintTopics"];
			// Runs after _menuPrint is assigned; it attaches print_Click to every button in the
			// print menu.
			FixupPrintItems();
			
			_menuFilter = (RibbonMenu)_groupView.Items["FilterTopics"];
			_btnFilterClear = (RibbonButton)_menuFilter.Items["ClearFilter"];
			
			_toogleViews = (RibbonToggleGroup)_groupView.Items["TopicViews"];
			_btnContents = (RibbonToggleButton)_toogleViews.Items["SyncTOC"];
			_btnIndex = (RibbonToggleButton)_toogleViews.Items["FilterIndex"];
			_btnRelations = (RibbonToggleButton)_toogleViews.Items["TopicRelations"];

			// These two fields must be set before FixupFilterItems runs, because
			// IsCustomFilterButton compares items against them. If they were still null, both
			// buttons would be handled as ordinary filter toggles.
			_btnShowDeletedTopics = (RibbonToggleButton)_menuFilter.Items["ShowDeletedTopics"];
			_btnShowOnlyDeletedTopics = (RibbonToggleButton)_menuFilter.Items["ShowOnlyDeletedTopics"];

			_menuFilter.DropDown += new EventHandler(_menuFilter_DropDown);
			_btnFilterClear.Click += new EventHandler(filter_Click);

			FixupFilterItems();

			_btnContents.Click += new EventHandler(view_Click);
			_btnIndex.Click += new EventHandler(view_Click);
			_btnRelations.Click += new EventHandler(view_Click);

			_groupCondition = _tab.Groups["TopicCondition"];
			_condition = new D2HConditionHandler(
				(RibbonConditionComboBox)_groupCondition.Items["TopicPlatforms"],
				(RibbonConditionComboBox)_groupCondition.Items["TopicTargets"],
				(RibbonConditionComboBox)_groupCondition.Items["TopicAttributes"]);
			_condition.ValueChanged +=new EventHandler(_condition_ValueChanged);
				
			_groupRelations = _tab.Groups["RelatedTopics"];
			_editRelationsLabel = (RibbonEditBox)_groupRelations.Items["RelationsLabel"];
			_chkAutoRelations = (RibbonCheckBox)_groupRelations.Items["AutoRelations"];
		
			_editRelationsLabel.ChangeCommitted += new EventHandler(relations_Changed);
			// Both controls share one handler, which tells them apart by comparing the sender with
			// these fields.
			_chkAutoRelations.Click += new EventHandler(relations_Changed);

			_groupProperties = _tab.Groups["TopicProperties"];
			_btnProperties = (RibbonButton)_groupProperties.Items["TopicProperties"];
			_btnProperties.Click += new EventHandler(_properties_Click);

			_groupEditor = _tab.Groups["TopicEditor"];
			_btnOpen = (RibbonButton)_groupEditor.Items["OpenTopic"];
			_btnOpen.Click += new EventHandler(_btnOpen_Click);

			// These subscribe to the project that _mainForm holds when the handler is built. A
			// file name change runs Refresh, which clears _building and rebinds _condition.
			Project.FileNameChanged += new EventHandler(Refresh);
			Project.TargetBuild += new TargetEventHandler(TargetBuild);
			Project.AttributesChanged += new EventHandler(AttributesChanged);
			Project.TargetsChanged += new EventHandler(TargetsChanged);
			Project.TopicPropertiesChanged += new TopicEventHandler(TopicsChanged);

			_mainForm.NavigationPane.SelectedItemChanged += new EventHandler(NavigationItemChanged);
			_mainForm.TabControl.SelectedTabChanged += new EventHandler(SelectedPageChanged);
			// Both a selection change and a filter edit in the grid re-run Update.
			_mainForm.TopicsPage.Grid.CurrentSelection.SelectionChanged += new EventHandler(Update);
			_mainForm.TopicsPage.Grid.FilterRow.FilterUpdated += new EventHandler(Update);
			_mainForm.RelationsPanel.SourceViewModeChanged += new EventHandler(RelationsSourceChanged);

			// Brings the control states in line with the form before any event has fired.
			Update();
		}
	
		//------------------------------------------------------------------------
		//
		#region Public Interface

		//--------------------------------------------------------------------
		//
		public bool Visible
		{
			// The setter also enables or disables every group on the tab and shows or hides the
			// topics page tab. The getter reports only the ribbon tab's visibility.
			set
			{
				_tab.Visible = value;
				foreach (RibbonGroup group in _tab.Groups)
					group.Enabled = value;
				_mainForm.TopicsPage.TabVisible = value;
			}
			get
			{
				return _tab.Visible;
			}
		}

		/// <summary>
		/// True from the start of a target build until the next project file name change.
		/// </summary>
		public bool IsBuilding
		{
			get
			{
				return _building;
			}
		}

		#endregion

		#region Ribbon Event Handlers
		//------------------------------------------------------------------------
		//
		private void _ribbon_SelectedTabChanged(object sender, System.EventArgs e)
		{
			ResetViews();
		}

		//------------------------------------------------------------------------
		//
		private void _tab_Select(object sender, EventArgs e)
		{
			// Selecting the tab shows the topics page, which raises SelectedPageChanged on the
			// main form.
			_mainForm.SelectedPage = _mainForm.TopicsPage;
		}

		//------------------------------------------------------------------------
		//
		private void _properties_Click(object sender, EventArgs e)
		{
			// HasProject is false during a build or when no project is loaded, so the properties
			// dialog is not opened in those cases.
			if(!HasProject)
				return;

			TopicGridSelection selection = CurrentTopics;
			if(selection == null)
				return;

			// wait for binding events to finish
			Application.DoEvents();

			_mainForm.TopicsPage.ShowTopicProperties(selection);
		}

		//------------------------------------------------------------------------
		//
		private void _menuFilter_DropDown(object sender, EventArgs e)
		{
			D2HTopicGrid grid = _mainForm.TopicsPage.Grid;
			// Index of the grid's filter row. Each toggle's current filter value is read from this
			// row, in the column named by the toggle's ID.
			int row = grid.FilterRow.Index;
	
			_btnFilterClear.Enabled = !grid.FilterRow.IsEmpty;

			foreach (RibbonItem item in _menuFilter.Items)
			{
				try
				{
					RibbonToggleButton button = item as RibbonToggleButton;
					if(button != null)
					{
						if(IsCustomFilterButton(button))
						{
							SetCustomFilterButtonState(button);
						}
						else
						{
							// An ordinary toggle shows pressed when the displayed filter value in
							// its column equals its Tag. The Tag was set in FixupFilterItems to
							// the ID of the label above it. An exception for one item is ignored
							// and the loop goes on with the next one.
							string value = grid.GetDataDisplay(row, button.ID);
                            button.Pressed = (string)button.Tag == value;
						}
					}
				}
				catch {}
			}
		}

		//------------------------------------------------------------------------
		//
		private void SetCustomFilterButtonState(RibbonToggleButton item)
		{
			D2HTopicGrid grid = _mainForm.TopicsPage.Grid;
			int row = grid.FilterRow.Index;
			string v = grid.GetDataDisplay(row, item.ID);

			if(item == _btnShowDeletedTopics)
			{
                // Shows pressed when the Order filter is empty (this button's Tag) or equals the
                // only-deleted Tag "-1". When ShowDeletedTopics_Click has set "^-1", it shows
                // unpressed.
                item.Pressed = (string)item.Tag == v || (string)_btnShowOnlyDeletedTopics.Tag == v;
				return;
			}
			
			if(item == _btnShowOnlyDeletedTopics)
			{
				// Only-deleted depends on show-deleted and is unpressed and disabled unless
				// show-deleted is pressed. Show-deleted's state has already been refreshed by the
				// dropdown loop only if it comes earlier in the menu.
				if(!_btnShowDeletedTopics.Pressed)
				{
					item.Pressed = item.Enabled = false;
					return;
				}

                item.Pressed = (string)item.Tag == v;
				item.Enabled = true;
				return;
			}

            item.Pressed = (string)item.Tag == v;
		}

		//------------------------------------------------------------------------
		//
		private void print_Click(object sender, System.EventArgs e)
		{
			// Every print menu button shares this handler and the action is chosen by the button's
			// ID. An unmatched ID does nothing.
			RibbonButton button = sender as RibbonButton;
			if(button != null)
			{
				D2HTopicGrid grid = _mainForm.TopicsPage.Grid;

				if(button.ID == "PrintTopics")
				{
					PrintTopicsGrid(grid, PrintGridFlags.ShowPageSetupDialog);
					return;
				}

				if(button.ID == "PrintPreviewTopics")
				{
					PrintTopicsGrid(grid, PrintGridFlags.ShowPreviewDialog);
					return;
				}

				if(button.ID == "PrintSetupTopics")
				{
					WaitCursor wc = new WaitCursor(_mainForm, _mainForm.GetStatus());
					using(PageSetupDialog dlg = new PageSetupDialog())
					{
						// The dialog receives the grid print document's own page and printer
						// settings objects.
						dlg.PageSettings = grid.PrintParameters.PrintDocument.DefaultPageSettings;
						dlg.PrinterSettings = grid.PrintParameters.PrintDocument.PrinterSettings; 
						dlg.ShowNetwork = true;
						dlg.EnableMetric = true;
						dlg.ShowDialog();
					}
					wc.Dispose();
					return;
				}

				if(button.ID == "PrintOptionsTopics")
				{
					using(D2HPrintOptionsForm dlg = new D2HPrintOptionsForm())
					{
						dlg.ShowDialog(_mainForm);
					}					
				}
				else if(button.ID == "ExportToExcel")
				{
					SaveFileDialog dlg = new SaveFileDialog();
					dlg.Filter = Resources.sExcelFilesFilter;
					if(dlg.ShowDialog() == DialogResult.OK)
					{
						WaitCursor wc = null;
						try
						{
							// A failed export is reported as a warning box. The finally block
							// disposes the wait cursor whether or not SaveExcel throws.
							wc = new WaitCursor(_mainForm, Resources.sExporting);
							grid.SaveExcel(dlg.FileName, 
								FileFlags.IncludeFixedCells | 
								FileFlags.AsDisplayed);
						}
						catch(Exception ex)
						{
							MessageBox.Show(_mainForm, ex.Message, Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
						finally
						{
							if(wc != null)
								wc.Dispose();
						}
					}
				}
				else if(button.ID == "ExportToText")
				{
					SaveFileDialog dlg = new SaveFileDialog();
					dlg.Filter = Resources.sTextFilesFilter;
					if(dlg.ShowDialog() == DialogResult.OK)
					{
						WaitCursor wc = null;
						try
						{
							// Text export writes a tab-delimited file containing only the visible
							// cells.
							wc = new WaitCursor(_mainForm, Resources.sExporting);
							grid.SaveGrid(dlg.FileName,
								FileFormatEnum.TextTab,
								FileFlags.VisibleOnly);
						}
						catch(Exception ex)
						{
							MessageBox.Show(_mainForm, ex.Message, Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
						finally
						{
							if(wc != null)
								wc.Dispose();
						}
					}
				}
			}
		}

		//--------------------------------------------------------------------
		//
		private	void PrintTopicsGrid(D2HBaseTopicGrid grid, PrintGridFlags flags)
		{
			_gridPrinter.Grid = grid;
			// The "\t\t" pairs split the header and footer into separate parts. The footer begins
			// with only the file-name part of Project.FileName, followed by today's short date.
			string header = Resources.sTopicsGridPreviewHeader + "\t\t" + Resources.sApplicationName;
			string footer = 
				Path.GetFileName(Project.FileName) + " - " +
				DateTime.Now.ToShortDateString() + "\t\t" +
				Resources.sTopicsGridPreviewFooter;
			// The caller's flag (page setup or preview dialog) is ORed with the printer's default
			// flags.
			_gridPrinter.Print(Resources.sTopicsGridPreviewHeader, flags | _gridPrinter.DefaultFlags, header, footer);
		}

		//--------------------------------------------------------------------
		//
		private void filter_Click(object sender, System.EventArgs e)
		{
			FilterRow row = _mainForm.TopicsPage.Grid.FilterRow;
			
			RibbonButton button = sender as RibbonButton;
			// The clear button empties the whole filter row. Any other sender is cast to a toggle
			// and used without a null check.
			if(button == _btnFilterClear)
			{
				row.Clear();
			}
			else
			{
				RibbonToggleButton toggle = sender as RibbonToggleButton;
                // A pressed toggle filters its ID column by its Tag; an unpressed toggle passes
                // null for that column.
                string text = toggle.Pressed ? (string)toggle.Tag : null;
				row.Filter(toggle.ID, text);
			}

			Update();
		}
		
		//--------------------------------------------------------------------
		//
		private void ShowDeletedTopics_Click(object sender, System.EventArgs e)
		{
			FilterRow row = _mainForm.TopicsPage.Grid.FilterRow;
			// Pressed sets the Order filter to an empty string and unpressed sets it to "^-1".
			// These are the values SetCustomFilterButtonState compares against.
			row.Filter(_btnShowDeletedTopics.ID, _btnShowDeletedTopics.Pressed ? string.Empty : "^-1");
			Update();
		}

		// --------------------------------------------------------------------
		//
		private	void view_Click(object sender, EventArgs e)
		{
			_viewClicked = true;

			RibbonToggleButton button = sender as RibbonToggleButton;
			if(button == _btnContents)
			{
				_mainForm.SelectedPanel = _mainForm.TocPanel;
			}	
			else if(button == _btnIndex)
			{
				_mainForm.SelectedPanel = _mainForm.IndexPanel;
			}
			else if(button == _btnRelations)
			{
				_mainForm.SelectedPanel = _mainForm.RelationsPanel;
				// Only when the toggle ends up pressed is the relations panel switched to
				// topic-sourced mode. If that mode later changes, RelationsSourceChanged unpresses
				// the toggle.
				if(((RibbonToggleButton)sender).Pressed)
					_mainForm.RelationsPanel.SourceViewMode = D2HRelationsPanel.ViewMode.Topics;
			}

			_viewClicked = false;
			Update();

		}

		//------------------------------------------------------------------------
		//
		private void _condition_ValueChanged(object sender, System.EventArgs e)
		{
			TopicGridSelection selection = CurrentTopics;
			if(selection == null)
				return;

			D2HTopic topic = selection.CurrentTopic;
			if(topic == null)
				return;

			// A shared topic (not an author item) is not edited here. The combo boxes are reset to
			// the condition the topic already has.
			if(!topic.IsAuthorItem)	
			{
				MessageBox.Show(Resources.sEditSharedTopicProps, Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				_condition.Value = topic.Condition;
				return;
			}
	
			// The edit is written straight to the topic and the project is saved immediately.
			topic.Condition = _condition.Value;
			topic.Project.SaveChanges();
		}

		//------------------------------------------------------------------------
		//
		private void relations_Changed(object sender, System.EventArgs e)
		{
			TopicGridSelection selection = CurrentTopics;
			if(selection == null)
				return;

			D2HTopic topic = selection.CurrentTopic;
			if(topic == null)
				return;

			bool isShared = !topic.IsAuthorItem;

			RibbonEditBox edit = sender as RibbonEditBox;
			RibbonCheckBox check = sender as RibbonCheckBox;
			
			if(edit == _editRelationsLabel)
			{
				if(isShared)	
				{
					MessageBox.Show(Resources.sEditSharedTopicProps, Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					// The edit box is restored to the topic's stored label text.
					_editRelationsLabel.Text = topic.RealtionsLabel;
					return;
				}

				topic.RealtionsLabel = _editRelationsLabel.Text;
				topic.Project.SaveChanges();
			}
			else if(check == _chkAutoRelations)
			{	
				if(isShared)	
				{
					MessageBox.Show(Resources.sEditSharedTopicProps, Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					// The checkbox shows the inverse of AutoRelatedEnabled, so checked means
					// auto-related is off. Update uses the same inversion.
					_chkAutoRelations.Checked = !topic.AutoRelatedEnabled;
					return;
				}

				topic.AutoRelatedEnabled = !_chkAutoRelations.Checked;
				// Raised before saving so that other listeners can refresh; see
				// RaiseTopicPropertiesChanged for how this class skips its own notification.
				RaiseTopicPropertiesChanged(topic);
				topic.Project.SaveChanges();
			}
		}

		//------------------------------------------------------------------------
		//
		private void _btnOpen_Click(object sender, System.EventArgs e)
		{
			TopicGridSelection selection = CurrentTopics;
			if(selection == null)
				return;

			selection.OpenTopics();
		}
		#endregion Ribbon Event Handlers

		#region ApplicationEvents Handlers
		//------------------------------------------------------------------------
		//
		private void NavigationItemChanged(object sender, System.EventArgs e)
		{
			// Skips the reset while view_Click is changing the panel itself.
			if(_viewClicked)
				return;

			ResetViews();
		}

		//------------------------------------------------------------------------
		//
		private void SelectedPageChanged(object sender, System.EventArgs e)
		{
			// Keeps the ribbon tab in step with the page shown in the main form.
			if(_mainForm.SelectedPage == _mainForm.TopicsPage)
				_tab.Selected = true;

			ResetViews();
		}
		
		//--------------------------------------------------------------------
		//
		private void RelationsSourceChanged(object sender, System.EventArgs e)
		{
			// Any relations source other than Topics unpresses the relations toggle, so
			// UpdateNavigationPanels stops passing topics to that panel.
			if(_mainForm.RelationsPanel.SourceViewMode != D2HRelationsPanel.ViewMode.Topics)
				_btnRelations.Pressed = false;
			Update();
		}
		
		//------------------------------------------------------------------------
		//
		private void AttributesChanged(object sender, System.EventArgs e)
		{
			_condition.UpdateAttribiteList();
		}
		
		//------------------------------------------------------------------------
		//
		private void TargetsChanged(object sender, System.EventArgs e)
		{
			_condition.UpdateTargetList();
		}
		
		//------------------------------------------------------------------------
		//
		private void TopicsChanged(object sender, TopicEventArgs e)
		{
			TopicGridSelection selection = CurrentTopics;
			if(selection == null)
				return;

			// Update runs once, and only if at least one changed topic is in the current
			// selection.
			foreach(D2HTopic topic in e.Topics)
				if(selection.Contains(topic))
				{
					Update();
					break;
				}
		}

		//------------------------------------------------------------------------
		//
		private void TargetBuild(object sender, TargetEventArgs e)
		{
			// _building stays true until Refresh runs.
			_building = true;
			Update();
		}

		//------------------------------------------------------------------------
		//
		private void Refresh(object sender, System.EventArgs e)
		{
			_building = false;
			// Points the condition handler at the form's current project before the controls are
			// refreshed.
			_condition.Project = Project;
			Update();
		}

		//------------------------------------------------------------------------
		//
		private void Update(object sender, System.EventArgs e)
		{
			Update();
		}
		#endregion ApplicationEvents Handlers

		#region Helpers
		//------------------------------------------------------------------------
		//
		private	void RaiseTopicPropertiesChanged(D2HTopic topic)
		{
			D2HProject project = topic.Project;
			// The handler is detached for the raise so this class's TopicsChanged, and with it
			// Update, does not run for its own edit. It is attached again right after.
			project.TopicPropertiesChanged -= new TopicEventHandler(TopicsChanged);
			project.RaiseTopicPropertiesChanged(new D2HTopic[]{topic});
			project.TopicPropertiesChanged += new TopicEventHandler(TopicsChanged);
		}
		
		//--------------------------------------------------------------------
		//
		private void FixupPrintItems()
		{
			foreach (RibbonItem item in _menuPrint.Items)
			{
				RibbonButton button = item as RibbonButton;
				if(button != null)
				{
					button.Click += new EventHandler(print_Click);
				}
			}
		}

		//--------------------------------------------------------------------
		//
		private void FixupFilterItems()
		{
			// Holds the ID of the most recent label. Each ordinary toggle after that label gets it
			// as its Tag, so a label's ID is the filter value for every toggle under it, and each
			// toggle's ID names the column to filter. Toggles that come before any label get
			// string.Empty.
			string tag = string.Empty;
			foreach (RibbonItem item in this._menuFilter.Items)
			{
				if(item is RibbonLabel)
				{
					tag = ((RibbonLabel)item).ID;
					continue;
				}

				RibbonToggleButton button = item as RibbonToggleButton;
				if(button != null)
				{
					if(IsCustomFilterButton(button))
					{
						FixupCustomFilterItem(button);
					}
					else
					{
						button.Tag = tag;
						button.Click += new EventHandler(filter_Click);
					}
				}
			}
		}

		//------------------------------------------------------------------------
		//
		private bool IsCustomFilterButton(RibbonButton item)
		{
			return item == _btnShowDeletedTopics || item == _btnShowOnlyDeletedTopics;
		}
		
		//------------------------------------------------------------------------
		//
		private void FixupCustomFilterItem(RibbonButton item)
		{
			if(item == _btnShowDeletedTopics)
			{
				// Both custom toggles filter the "Order" column. Show-deleted has its own handler
				// with an empty Tag; only-deleted uses filter_Click with the Tag "-1".
				item.ID = "Order";
				item.Tag = string.Empty;
				item.Click += new EventHandler(ShowDeletedTopics_Click);
				return;
			}

			if(item == _btnShowOnlyDeletedTopics)
			{
				item.ID = "Order";
				item.Tag = "-1";
				item.Click += new EventHandler(filter_Click);
			}
		}

		//------------------------------------------------------------------------
		//
		private void ResetViews()
		{
			// With every view toggle unpressed, the following Update only clears the index panel's
			// topic.
			_btnContents.Pressed = false;
			_btnIndex.Pressed = false;
			_btnRelations.Pressed = false;
			Update();
		}

		//------------------------------------------------------------------------
		//
		private	void Update()
		{
			// Ribbon state is refreshed only while the Topics tab is selected. Otherwise
			// UpdateNavigationPanels(null) runs, which clears the index panel; the other panels
			// change only while their toggle is pressed.
			if(_tab.Selected)
			{
				TopicGridSelection selection = CurrentTopics;
				D2HTopic topic = selection != null ? selection.CurrentTopic : null;

				bool projectLoaded = HasProject;
				bool selected = topic != null;
				// Condition and relations editing need exactly one selected topic. The properties
				// and editor groups also accept a selection of several topics.
				bool single = selection != null && selection.Count == 1;

				// View
				_menuPrint.Enabled = HasTopics;
				_menuFilter.Enabled = HasTopics;
				_toogleViews.Enabled = selected;

				// Condition
				_groupCondition.Enabled = 
					selected && projectLoaded && single && !_building;
				// With no current topic, the condition is set to an empty string, the label is
				// emptied and the checkbox is unchecked.
				_condition.Value = selected ? topic.Condition : string.Empty;

				// Relations
				_groupRelations.Enabled = 
					selected && projectLoaded && single && !_building;
				_editRelationsLabel.Text = selected ? topic.RealtionsLabel : string.Empty;
				_chkAutoRelations.Checked = selected ? !topic.AutoRelatedEnabled : false;

				// Properties
				_groupProperties.Enabled = selected && !_building;

				// Editor
				_groupEditor.Enabled = selected && !_building;

				UpdateNavigationPanels(topic);
			}
			else
			{
				UpdateNavigationPanels(null);
			}	
		}

		//--------------------------------------------------------------------
		//
		private void UpdateNavigationPanels(D2HTopic topic)
		{
			// The TOC and relations panels receive the topic only while their toggle is pressed
			// and are left unchanged otherwise. The index panel is set to null whenever its toggle
			// is up.
			if(_btnContents.Pressed)
				_mainForm.TocPanel.SelectedTopic = topic;
			if(_btnIndex.Pressed)
				_mainForm.IndexPanel.Topic = topic;
			else
				_mainForm.IndexPanel.Topic = null;
			if(_btnRelations.Pressed)
				_mainForm.RelationsPanel.SelectedTopic = topic;
		}

		//------------------------------------------------------------------------
		//
		private D2HProject Project
		{
			get
			{
				return _mainForm.Project;
			}
		}

		//--------------------------------------------------------------------
		//
		private bool	ProjectLoaded
		{
			get
			{
				// Loaded means a project object exists and reports IsLoaded.
				return Project != null && Project.IsLoaded;
			}
		}

		//------------------------------------------------------------------------
		//
		private bool HasProject
		{
			get
			{
				// False during a build even when a project is loaded.
				return (!_building && ProjectLoaded);
			}
		}
		
		//------------------------------------------------------------------------
		//
		private bool HasTopics
		{
			get
			{
				// True when the topics page is the page shown; it does not check whether the grid
				// has any rows.
				return _mainForm.SelectedPage != null && _mainForm.SelectedPage == _mainForm.TopicsPage;
			}
		}
		
		//------------------------------------------------------------------------
		//
		private TopicGridSelection CurrentTopics
		{
			get
			{
				// Returns null when the topics page is not shown; every caller returns early on
				// null.
				if(!HasTopics)
					return null;
				return _mainForm.TopicsPage.Grid.CurrentSelection;
			}
		}

		//------------------------------------------------------------------------
		//
		private Control SelectedPanel
		{
			get
			{
				// Reads and writes the main form's selected navigation panel.
				return _mainForm.SelectedPanel;
			}
			set
			{
				_mainForm.SelectedPanel = value;
			}
		}
		#endregion Helpers
	}
}
