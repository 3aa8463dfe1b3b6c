/*
 * Loads report definitions from an embedded XML resource and shows them in a modal dialog. The
 * selected report is previewed in a CoolPreview control, and the toolbar can export, print, page
 * through, zoom, re-render and toggle a two-column layout. Callers must use
 * ShowDialog(D2HMainForm): it checks that a project is loaded, stores the owner and fills the
 * report list. OnShown then picks a report, and the selection handler attaches that report's
 * document to the preview. TOC and index reports get in-memory tables built from the project when
 * the list is filled; topic-detail reports get theirs after the user picks topics. Render and
 * preview events keep the status label, page label and navigation buttons current.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using C1.Win.C1Report;

namespace DocToHelpUI
{
	public partial class ReportsForm : Form
	{
		/// <summary>
		/// Set only in ShowDialog(D2HMainForm). Every data-building method reads _owner.Project and
		/// assumes this is already assigned.
		/// </summary>
		private D2HMainForm _owner;
		/// <summary>
		/// The export filter the user last chose, offered again by the next SaveFileDialog while
		/// this form lives. It is updated only after a successful save.
		/// </summary>
		private int _filterIndex = 0;
		/// <summary>
		/// Restored in OnLoad and saved in OnClosed, under a key made from this form's runtime type
		/// name.
		/// </summary>
		private FormSettingsBase _settings;
		/// <summary>
		/// Created the first time a TopicDetail report is selected and reused afterwards. While it
		/// is null, topics have never been chosen.
		/// </summary>
		private ReportTopicDetailForm _reportTopicDetail;
		/// <summary>
		/// An empty value makes OnShown select the first report.
		/// </summary>
		private string _initialReportName = string.Empty;

		public ReportsForm()
		{
			InitializeComponent();
			this.Font = C1.Util.UIUtils.GetDefaultFont();
			// Rounded edges are turned off, so the toolbar draws with square corners.
			System.Windows.Forms.ToolStripProfessionalRenderer renderer = new System.Windows.Forms.ToolStripProfessionalRenderer();
			renderer.RoundedEdges = false;
			this.toolStrip1.Renderer = renderer;
			_settings = new FormSettingsBase(this);
			_settings.SettingsKey = this.GetType().ToString();
		}

		protected override void OnLoad(EventArgs e)
		{
			D2HMainForm.SetVisualStyle(this);
			// Settings are restored before base.OnLoad raises the Load event.
			_settings.Load();
			base.OnLoad(e);
		}

		protected override void OnClosed(EventArgs e)
		{
			_settings.Save();
			base.OnClosed(e);
		}

		/// <summary>
		/// Returns Cancel without showing anything when the owner, its project or the project file
		/// name is missing. The message box appears only when an owner exists. _owner must be
		/// assigned before PopulateReportList, because that method builds its connection string and
		/// tables from the owner's project.
		/// </summary>
		public DialogResult ShowDialog(D2HMainForm owner)
		{
			if ((owner == null) || (owner.Project == null) || string.IsNullOrEmpty(owner.Project.FileName))
			{
				if (owner != null)
				{
					owner.MsgBox(Properties.Resources.sMustLoadProjectFirst, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				return DialogResult.Cancel;
			}
			this.Text = string.Format("{0} - {1}", this.Text, Path.GetFileName(owner.Project.FileName));
			_owner = owner;
			PopulateReportList();
			return base.ShowDialog(owner);
		}

		/// <summary>
		/// Setting the selection raises SelectedIndexChanged, which loads the preview. A report is
		/// chosen by an exact, case-sensitive match of InitialReportName against each
		/// ReportWrapper's ReportName. If nothing matches, the first report is selected.
		/// </summary>
		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			if (!String.IsNullOrEmpty(_initialReportName))
			{
				foreach (ReportWrapper item in cmbReport.Items)
				{
					if (item.ToString() == _initialReportName)
					{
						cmbReport.SelectedItem = item;
						return;
					}
				}
			}
			cmbReport.SelectedIndex = 0;
		}

		/// <summary>
		/// Must be set before the form is shown, because it is read only in OnShown.
		/// </summary>
		public string InitialReportName
		{
			get { return _initialReportName; }
			set
			{
				_initialReportName = value;
			}
		}

		/// <summary>
		/// Wraps a C1Report so the combo box can list it: ToString supplies the name shown in the
		/// list.
		/// </summary>
		class ReportWrapper
		{
			private C1Report _report;
			private bool _supportsTwoColumns;

			public ReportWrapper(C1Report report)
			{
				_report = report;
				// Recorded once from the column count the report was loaded with. It therefore
				// stays true after the report is toggled back to one column.
				_supportsTwoColumns = report.Layout.Columns > 1;
			}

			public C1Report Report
			{
				get { return _report; }
			}

			public override string ToString()
			{
				return this.Report.ReportName;
			}

			public bool SupportsTwoColumns
			{
				get { return _supportsTwoColumns; }
			}

			/// <summary>
			/// Reading this compares the live column count with 1. Setting it to the current value
			/// does nothing. Otherwise the layout width and the width of each affected field are
			/// halved when switching to two columns and doubled when switching back. For example, a
			/// layout width of 9000 becomes 4500, and a body field 6000 wide becomes 3000.
			/// </summary>
			public bool HasTwoColumns
			{
				get
				{
					return this.Report.Layout.Columns > 1;
				}
				set
				{
					if (value != HasTwoColumns)
					{
						Layout layout = this.Report.Layout;
						if (value)
						{
							layout.Columns = 2;
							layout.Width /= 2;
						}
						else
						{
							layout.Columns = 1;
							layout.Width *= 2;
						}
						foreach (Field field in this.Report.Fields)
						{
							// Fields in page or report headers and footers, and fields with a
							// picture, keep their size and position.
							if ((field.Section != SectionTypeEnum.PageHeader) &&
								(field.Section != SectionTypeEnum.PageFooter) &&
								(field.Section != SectionTypeEnum.Header) &&
								(field.Section != SectionTypeEnum.Footer) &&
								(field.Picture == null))
							{
								// Right-aligned fields also have their Left scaled by the same
								// factor, so they stay at the same relative position inside the
								// narrower column.
								if ((field.Align == FieldAlignEnum.RightTop) ||
									(field.Align == FieldAlignEnum.RightBottom) ||
									(field.Align == FieldAlignEnum.RightMiddle))
								{
									if (value)
									{
										field.Left /= 2;
									}
									else
									{
										field.Left *= 2;
									}
								}
								if (value)
								{
									field.Width /= 2;
								}
								else
								{
									field.Width *= 2;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Every report named in the definitions is loaded, but reports tagged Subreport are left
		/// out of the list. Tags are compared case-insensitively. An untagged report is still
		/// listed and keeps the connection string as its data source.
		/// </summary>
		private void PopulateReportList()
		{
			this.cmbReport.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbReport.Items.Clear();
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(Properties.Resources.ReportDefinitions);
			// The connection string points the Jet OLE DB provider at the project file itself.
			String connstr = String.Format("provider=microsoft.jet.oledb.4.0;data source={0};", _owner.Project.FileName);
			foreach (String name in C1Report.GetReportList(doc))
			{
				C1Report report = new C1Report();
				report.Load(doc, name);
				report.DataSource.ConnectionString = connstr;
				String tag = report.Tag as string;
				if (String.Compare(tag, "Subreport", true) != 0)
				{
					if (String.Compare(tag, "TOC", true) == 0)
					{
						// TOC and Index reports receive their tables now. For TopicDetail only the
						// links subreport is filled here; its main data waits for topic selection
						// in cmbReport_SelectedIndexChanged.
						report.DataSource.Recordset = GetTocTable();
					}
					else if (String.Compare(tag, "Index", true) == 0)
					{
						report.DataSource.Recordset = GetIndexTable();
					}
					else if (String.Compare(tag, "TopicDetail", true) == 0)
					{
						report.Fields["LinksSubreport"].Subreport.DataSource.Recordset = GetLinksTable();
					}

					String prjname = Path.GetFileName(_owner.Project.FileName);
					Field field;
					// These named fields are optional. GetField returns null for any that is
					// missing, and that field is skipped.
					field = GetField(report, "lblProjectName");
					if (field != null)
					{
						field.Text = prjname;
					}
					field = GetField(report, "ftrLeft");
					if (field != null)
					{
						// This builds a report expression that is evaluated at render time. For
						// "Manual.d2h" it reads "Manual.d2h - " & Now().
						field.Text = String.Format("\"{0} - \" & Now()", prjname);
					}
					field = GetField(report, "fldBanner");
					if (field != null)
					{
						field.Text = Properties.Resources.sApplicationName;
					}
					// These handlers update the status label while rendering and refresh the page
					// label afterwards.
					report.StartReport += new EventHandler(report_StartReport);
					report.EndReport += new EventHandler(report_EndReport);
					this.cmbReport.Items.Add(new ReportWrapper(report));
				}
			}
		}

		/// <summary>
		/// Walks depth-first: each keyword is added before its sorted children, so the rows come
		/// out in outline order.
		/// </summary>
		private void AddKeyword(D2HKeyword keyword, List<D2HKeyword> list)
		{
			list.Add(keyword);
			foreach (D2HKeyword child in keyword.Children.GetSortedItems())
			{
				AddKeyword(child, list);
			}
		}

		/// <summary>
		/// Produces one row per keyword in outline order. Top-level keywords get parent 0, and
		/// topiccount is the size of the keyword's Index collection.
		/// </summary>
		private DataTable GetIndexTable()
		{
			List<D2HKeyword> list = new List<D2HKeyword>();
			foreach (D2HKeyword keyword in _owner.Project.Keywords.GetSortedItems())
			{
				AddKeyword(keyword, list);
			}

			DataTable table = new DataTable();
			table.Columns.Add("id", typeof(Int32));
			table.Columns.Add("parent", typeof(Int32));
			table.Columns.Add("name", typeof(String));
			table.Columns.Add("topiccount", typeof(Int32));
			foreach (D2HKeyword keyword in list)
			{
				table.Rows.Add(
					keyword.ID,
					keyword.Parent != null ? keyword.Parent.ID : 0,
					keyword.Name,
					keyword.Index.Count);
			}
			return table;
		}

		/// <summary>
		/// Checks Contains first, so a missing field yields null rather than going through the
		/// indexer.
		/// </summary>
		private Field GetField(C1Report report, string fieldName)
		{
			if (!report.Fields.Contains(fieldName))
			{
				return null;
			}
			return report.Fields[fieldName];
		}

		/// <summary>
		/// The format is chosen from the file extension, ignoring case. For example, "Report.HTM"
		/// gives HTML, while an unknown or missing extension gives TEXT.
		/// </summary>
		private FileFormatEnum GetFileFormat(string fileName)
		{
			switch (Path.GetExtension(fileName).ToLower())
			{
				case ".pdf":
					return FileFormatEnum.PDF;
				case ".xls":
					return FileFormatEnum.XLS;
				case ".rtf":
					return FileFormatEnum.RTF;
				case ".htm":
				case ".html":
					return FileFormatEnum.HTML;
				default:
					return FileFormatEnum.TEXT;
			}
		}

		/// <summary>
		/// Adds an entry, then its whole child subtree through GetChild, then its following
		/// siblings through GetNext. Together these give a pre-order list of the tree.
		/// </summary>
		private void GetSortTocList(D2HToc toc, D2HTocEntry entry, List<D2HTocEntry> list)
		{
			if (entry == null)
			{
				return;
			}
			list.Add(entry);
			this.GetSortTocList(toc, toc.GetChild(entry), list);
			this.GetSortTocList(toc, toc.GetNext(entry), list);
		}

		/// <summary>
		/// Builds one row per entry, starting from the active target's TOC root. Parent is 0 when
		/// an entry has none, and name is empty when an entry has no Target.
		/// </summary>
		private DataTable GetTocTable()
		{
			List<D2HTocEntry> list = new List<D2HTocEntry>();
			D2HToc toc = _owner.Project.ActiveTarget.Toc;
			GetSortTocList(toc, toc.Root, list);
			DataTable table = new DataTable();
			table.Columns.Add("id", typeof(Int32));
			table.Columns.Add("parent", typeof(Int32));
			table.Columns.Add("name", typeof(String));
			table.Columns.Add("book", typeof(Boolean));
			table.Columns.Add("title", typeof(String));
			foreach (D2HTocEntry entry in list)
			{
				table.Rows.Add(entry.ID,
					entry.Parent != null ? entry.Parent.ID : 0,
					entry.Target != null ? entry.Target.Name : string.Empty,
					entry.IsBook,
					entry.DisplayText);
			}
			return table;
		}

		/// <summary>
		/// Builds one row per project link. For links whose style level is -3, the keywords column
		/// lists the names of groups referenced through LinkRefs; for level -4 it lists keyword
		/// names. Any other level leaves it empty.
		/// </summary>
		private DataTable GetLinksTable()
		{
			DataTable table = new DataTable();
			table.Columns.Add("id", typeof(Int32));
			table.Columns.Add("style", typeof(Int32));
			table.Columns.Add("goto", typeof(Int32));
			table.Columns.Add("status", typeof(Int32));
			table.Columns.Add("topic", typeof(Int32));
			table.Columns.Add("title", typeof(String));
			table.Columns.Add("keywords", typeof(String));
			table.Columns.Add("level", typeof(Int32));
			table.Columns.Add("text", typeof(String));
			table.Columns.Add("name", typeof(String));

			D2HLinkCollection links = new D2HLinkCollection(_owner.Project);
			D2HLinkRefsCollection linkreferences = _owner.Project.LinkRefs;
			for (Int32 i = 0; i < links.Count; i++)
			{
				D2HStyle style = links[i].Style;
				D2HTopic goto_topic = _owner.Project.Topics.Find(links[i].GoTo);
				D2HTopic source_topic = links[i].Topic;
				string keywords = string.Empty;
				if (style.Level == -3)
				{
					for (int j = 0; j < linkreferences.Count; j++)
					{
						if (linkreferences[j].Link == links[i].ID)
						{
							D2HGroup group = ((D2HCollection<D2HGroup>)_owner.Project.Groups).Find((object)linkreferences[j].Target);
							if (group != null)
							{
								keywords += group.Name + "; ";
							}
						}
					}
				}
				else if (style.Level == -4)
				{
					for (int j = 0; j < linkreferences.Count; j++)
					{
						if (linkreferences[j].Link == links[i].ID)
						{
							D2HKeyword keyref = ((D2HCollection<D2HKeyword>)_owner.Project.Keywords).Find((object)linkreferences[j].Target);
							if (keyref != null)
							{
								keywords += keyref.Name + "; ";
							}
						}
					}
				}
				// Removes the trailing separator, so "A; B; " becomes "A; B".
				if (keywords != string.Empty)
				{
					keywords = keywords.Substring(0, keywords.Length - 2);
				}

				// The title is null when the GoTo topic cannot be found.
				table.Rows.Add(
					links[i].ID,
					style.ID,
					links[i].GoTo,
					links[i].Status,
					links[i].Topic.ID,
					goto_topic == null ? null : goto_topic.Title,
					keywords,
					style.Level,
					links[i].Text,
					style.Name);
			}
			return table;
		}

		/// <summary>
		/// Returns the table's DefaultView rather than the table, so the sort by title applies to
		/// the report's data. A null array gives an empty, unsorted view, and null entries are
		/// skipped.
		/// </summary>
		private DataView GetTopicDetailTable(D2HTopic[] topics)
		{
			DataTable table = new DataTable();
			table.Columns.Add("id", typeof(Int32));
			table.Columns.Add("title", typeof(String));
			table.Columns.Add("DocName", typeof(String));
			table.Columns.Add("StyleName", typeof(String));
			table.Columns.Add("TopicTypeName", typeof(String));
			if (topics != null)
			{
				for (Int32 i = 0; i < topics.Length; i++)
				{
					if (topics[i] == null)
					{
						continue;
					}
					table.Rows.Add(
						topics[i].ID,
						topics[i].Title,
						topics[i].Document.Name,
						topics[i].DocumentStyle.Name,
						topics[i].Style.Name);
				}
				table.DefaultView.Sort = "title";
			}
			return table.DefaultView;
		}

		/// <summary>
		/// Runs only for topics whose style has AutoNavigate set. Each adds a row of Type -1 for
		/// the nearest qualifying earlier topic in the same document, Type 1 for the nearest
		/// qualifying later one, and Type 2 for qualifying children. For example, from order 5 the
		/// backward search tries 4, 3 and so on until Find returns null or a topic passes the style
		/// test.
		/// </summary>
		private DataTable GetNavigationTable(D2HTopic[] topics)
		{
			DataTable table = new DataTable();
			table.Columns.Add("id", typeof(Int32));
			table.Columns.Add("title", typeof(String));
			table.Columns.Add("Type", typeof(Int32));
			if (topics != null)
			{
				for (Int32 i = 0; i < topics.Length; i++)
				{
					if ((topics[i] == null) || (!topics[i].Style.AutoNavigate))
					{
						continue;
					}
					Int32 order = topics[i].Order;
					D2HTopic backward = _owner.Project.Topics.Find(topics[i].Document, --order);
					while (backward != null)
					{
						// An order of -1 ends the walk even if Find returns a topic for it.
						if (order == -1)
						{
							break;
						}
						D2HStyle style = backward.Style;
						if (style.AutoNavigate && !style.ContentsOnly && !style.MidTopic && !style.ExplicitAccess)
						{
							table.Rows.Add(topics[i].ID, backward.Title, -1);
							break;
						}
						backward = _owner.Project.Topics.Find(topics[i].Document, --order);
					}
					order = topics[i].Order;
					D2HTopic forward = _owner.Project.Topics.Find(topics[i].Document, ++order);
					while (forward != null)
					{
						if (order == -1)
						{
							break;
						}
						D2HStyle style = forward.Style;
						if (style.AutoNavigate && !style.ContentsOnly && !style.MidTopic && !style.ExplicitAccess)
						{
							table.Rows.Add(topics[i].ID, forward.Title, 1);
							break;
						}
						forward = _owner.Project.Topics.Find(topics[i].Document, ++order);
					}

					// Selects children of this topic whose order is not -1. The topic ID fills the
					// {0} placeholder in the filter.
					D2HTopic[] children = _owner.Project.Topics.FindAll("[parent] = {0} and [order] <> -1", new object[] { topics[i].ID }, false);
					if (children != null)
					{
						// Child levels are measured against this topic's document style level.
						// With a level of 2, an auto-button child at level 3 adds a row, one at
						// level 4 is skipped, and one at level 2 stops the scan. A child without
						// auto buttons stops the scan when its style level is at or below 2.
						int currentStyleLevel = topics[i].DocumentStyle.Level;
						for (int k = 0; k < children.Length; k++)
						{
							if (children[k].Style.AutoButtons)
							{
								int styleLevel = children[k].DocumentStyle.Level - currentStyleLevel;
								if (styleLevel == 1)
								{
									table.Rows.Add(topics[i].ID, children[k].Title, 2);
								}
								else if (styleLevel <= 0)
								{
									break;
								}
							}
							else
							{
								if (children[k].Style.Level <= currentStyleLevel)
								{
									break;
								}
							}
						}
					}
				}
			}
			return table;
		}

		/// <summary>
		/// The topic button is hidden unless the selected report is a TopicDetail report. The topic
		/// dialog opens automatically only the first time such a report is selected. OK fills the
		/// main and navigation data; cancel leaves an empty view. Later changes go through
		/// btnTopicDetails.
		/// </summary>
		private void cmbReport_SelectedIndexChanged(object sender, EventArgs e)
		{
			btnTopicDetails.Visible = false;
			ReportWrapper wrapper = cmbReport.SelectedItem as ReportWrapper;
			if (wrapper != null)
			{
				string tag = wrapper.Report.Tag as string;
				if (String.Compare(tag, "TopicDetail", true) == 0)
				{
					if (_reportTopicDetail == null)
					{
						_reportTopicDetail = new ReportTopicDetailForm();
						if (_reportTopicDetail.ShowDialog() == DialogResult.OK)
						{
							wrapper.Report.DataSource.Recordset = GetTopicDetailTable(_reportTopicDetail.SelectedTopics);
							wrapper.Report.Fields["NavigationSubreport"].Subreport.DataSource.Recordset = GetNavigationTable(_reportTopicDetail.SelectedTopics);
						}
						else
						{
							wrapper.Report.DataSource.Recordset = GetTopicDetailTable(null);
						}
					}
					btnTopicDetails.Visible = true;
				}
				toolStrip1.Enabled = false;
				btnTwoColumns.Enabled = wrapper.SupportsTwoColumns;
				btnTwoColumns.Checked = wrapper.HasTwoColumns;
				this.Cursor = Cursors.WaitCursor;
				// Assigning Document raises DocumentChanged, which refreshes the page label. The
				// toolbar stays disabled until the preview has been updated and reset to the first
				// page.
				coolPreview1.Document = wrapper.Report.Document;
				this.Cursor = Cursors.Default;
				coolPreview1.UpdateDocument();
				coolPreview1.PreviewPage = 0;
				toolStrip1.Enabled = true;
				coolPreview1.Focus();
			}
		}

		/// <summary>
		/// A single handler dispatches on the clicked item. Any item not listed here, including
		/// btnZoom and the separators, does nothing.
		/// </summary>
		private void toolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			if (e.ClickedItem == btnExport)
			{
				ReportWrapper wrapper = cmbReport.SelectedItem as ReportWrapper;
				if (wrapper != null)
				{
					using (SaveFileDialog dlg = new SaveFileDialog())
					{
						dlg.Filter = Properties.Resources.sReportExportFilter;
						dlg.FilterIndex = _filterIndex;
						dlg.FileName = wrapper.Report.ReportName;
						if (dlg.ShowDialog() == DialogResult.OK)
						{
							// The format comes from the extension typed in the dialog, not from
							// the chosen filter. Saving "x.pdf" produces PDF under any filter.
							FileFormatEnum fileFormat = GetFileFormat(dlg.FileName);
							wrapper.Report.RenderToFile(dlg.FileName, fileFormat);
							_filterIndex = dlg.FilterIndex;
						}
					}
				}
			}
			else if (e.ClickedItem == btnPrint)
			{
				ReportWrapper wrapper = cmbReport.SelectedItem as ReportWrapper;
				if (wrapper != null)
				{
					using (PrintDialog dlg = new PrintDialog())
					{
						// Prints the same document the preview shows, using the settings chosen in
						// the dialog.
						dlg.Document = wrapper.Report.Document;
						if (dlg.ShowDialog() == DialogResult.OK)
						{
							dlg.Document.Print();
						}
					}
				}
			}
			else if (e.ClickedItem == btnFirst)
			{
				this.coolPreview1.PreviewPage = 0;
			}
			else if (e.ClickedItem == btnPrevious)
			{
				// No range check is made here. Whether Previous and Next are enabled is decided in
				// coolPreview1_PreviewPageChanged.
				this.coolPreview1.PreviewPage--;
			}
			else if (e.ClickedItem == btnNext)
			{
				this.coolPreview1.PreviewPage++;
			}
			else if (e.ClickedItem == btnLast)
			{
				// Int32.MaxValue is passed to reach the last page without reading PageCount.
				this.coolPreview1.PreviewPage = Int32.MaxValue;
			}
			else if (e.ClickedItem == btnFitWidth)
			{
				this.coolPreview1.ZoomMode = ZoomModeEnum.PageWidth;
			}
			else if (e.ClickedItem == btnFitPage)
			{
				this.coolPreview1.ZoomMode = ZoomModeEnum.WholePage;
			}
			else if (e.ClickedItem == btnFitTwo)
			{
				this.coolPreview1.ZoomMode = ZoomModeEnum.TwoPages;
			}
			else if (e.ClickedItem == btnRefresh)
			{
				ReportWrapper wrapper = cmbReport.SelectedItem as ReportWrapper;
				// Skipped while the report is busy, so a second render is not started during one
				// already running.
				if (wrapper != null && !wrapper.Report.IsBusy)
				{
					wrapper.Report.Render();
				}
			}
			else if (e.ClickedItem == btnTwoColumns)
			{
				ReportWrapper wrapper = cmbReport.SelectedItem as ReportWrapper;
				if (wrapper != null && wrapper.SupportsTwoColumns && !wrapper.Report.IsBusy)
				{
					// Changes the layout first and then re-renders, so the preview picks up the
					// new column sizes.
					wrapper.HasTwoColumns = !wrapper.HasTwoColumns;
					btnTwoColumns.Checked = wrapper.HasTwoColumns;
					wrapper.Report.Render();
				}
			}
			else if (e.ClickedItem == btnTopicDetails)
			{
				// Reuses the dialog created on the first selection. OK replaces both data sources
				// and re-renders; cancel leaves the report unchanged.
				if (_reportTopicDetail != null)
				{
					if (_reportTopicDetail.ShowDialog() == DialogResult.OK)
					{
						ReportWrapper wrapper = cmbReport.SelectedItem as ReportWrapper;
						wrapper.Report.DataSource.Recordset = GetTopicDetailTable(_reportTopicDetail.SelectedTopics);
						wrapper.Report.Fields["NavigationSubreport"].Subreport.DataSource.Recordset = GetNavigationTable(_reportTopicDetail.SelectedTopics);
						wrapper.Report.Render();
					}
				}
			}
		}

		/// <summary>
		/// Clicking the main part of the split button resets the zoom to 100%.
		/// </summary>
		private void btnZoom_ButtonClick(object sender, EventArgs e)
		{
			this.coolPreview1.Zoom = 1.0;
		}

		/// <summary>
		/// Menu text such as "150%" becomes "150", which sets a zoom of 1.5. Text that fails to
		/// parse leaves the zoom unchanged.
		/// </summary>
		private void btnZoom_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			double zoom = 1;
			string text = e.ClickedItem.Text.Replace("%", String.Empty);
			if (double.TryParse(text, out zoom))
			{
				this.coolPreview1.Zoom = zoom / 100.0;
			}
		}

		private void report_StartReport(object sender, EventArgs e)
		{
			C1Report report = sender as C1Report;
			if (report != null)
			{
				_lblStatus.Text = string.Format(Properties.Resources.sRenderingReport, report.ReportName);
			}
		}

		/// <summary>
		/// The page count may have changed after rendering, so the page handler is reused to
		/// refresh the label and navigation buttons.
		/// </summary>
		private void report_EndReport(object sender, EventArgs e)
		{
			_lblStatus.Text = Properties.Resources.sReady;
			coolPreview1_PreviewPageChanged(sender, EventArgs.Empty);
		}

		/// <summary>
		/// The page number shown starts at 1: preview page 0 of 3 is formatted with 1 and 3. First
		/// and Previous are enabled only after page 0, and Next and Last only before the last page.
		/// With zero or one page, all four are disabled.
		/// </summary>
		private void coolPreview1_PreviewPageChanged(object sender, EventArgs e)
		{
			this._lblPage.Text = string.Format(Properties.Resources.sPageNofM,
				this.coolPreview1.PreviewPage + 1,
				this.coolPreview1.PageCount);
			btnFirst.Enabled = btnPrevious.Enabled = this.coolPreview1.PreviewPage > 0;
			btnLast.Enabled = btnNext.Enabled = this.coolPreview1.PreviewPage < this.coolPreview1.PageCount - 1;
		}

		/// <summary>
		/// A new document changes the page count, so the same refresh runs as for a page change.
		/// </summary>
		private void coolPreview1_DocumentChanged(object sender, EventArgs e)
		{
			coolPreview1_PreviewPageChanged(sender, EventArgs.Empty);
		}
	}
}
