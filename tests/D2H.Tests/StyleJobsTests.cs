extern alias main;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Xunit;
using Resources = main::DocToHelpUI.Properties.Resources;
using XHTMLEditor = main::DocToHelpUI.XHTMLEditor;
using XHTMLEditorViewModes = main::DocToHelpUI.XHTMLEditorViewModes;

namespace D2H.Tests
{
	/// <summary>
	/// The main window's variable, condition and style jobs in the editor and on the variables page, each a test class
	/// of its own (one window per process), on a project made through the wizard (MainWindowTests.NewProject).
	/// </summary>
	public abstract class DesignJob : IDisposable
	{
		protected readonly MainWindow W;
		protected readonly string File;

		protected DesignJob()
		{
			W = MainWindow.Start();
			File = MainWindowTests.NewProject(W, "D" + Guid.NewGuid().ToString("N").Substring(0, 4));
		}

		public void Dispose()
		{
			W.Dispose();
		}

		protected string[] Query(string sql)
		{
			List<string> values = new List<string>();
			using (var connection = new Mono.Data.Sqlite.SqliteConnection("Data Source=" + File))
			{
				connection.Open();
				using (var command = connection.CreateCommand())
				{
					command.CommandText = sql;
					using (var reader = command.ExecuteReader())
						while (reader.Read())
							values.Add(Convert.ToString(reader[0]));
				}
			}
			return values.ToArray();
		}

		// The project's first topic open in the editor with a line typed at its end, its text selected.
		protected void Type(string line, string selected)
		{
			W.Run(m =>
			{
				m.OpenTopic(m.Project.Topics[0]);
				XHTMLEditor editor = m.GetActiveEditor();
				editor.Editor.Design.SelectionStart = editor.Editor.Design.TextLength;
				editor.Editor.Design.SelectedText = "\r\n" + line;
				MainWindowEditorTests.Select(editor, selected);
			});
		}

		// The topic saved (Save All) and read back.
		protected XmlDocument Saved(out XmlNamespaceManager ns)
		{
			string file = W.Run(m =>
			{
				MainWindow.PerformClick(MainWindow.Ribbon(m).Qat.Items["SaveAll"]);
				return m.GetActiveEditor().DocumentFileName;
			});
			XmlDocument saved = new XmlDocument();
			saved.Load(file);
			ns = new XmlNamespaceManager(saved.NameTable);
			ns.AddNamespace("x", "http://www.w3.org/1999/xhtml");
			return saved;
		}

		// The open topic's text in the editor's preview (the design view again after).
		protected string Preview()
		{
			return W.Run(m =>
			{
				XHTMLEditor editor = m.GetActiveEditor();
				editor.ViewMode = XHTMLEditorViewModes.Preview;
				string text = MainWindow.Descendants(editor.Editor).OfType<TextBox>().First(t => t.Visible).Text;
				editor.ViewMode = XHTMLEditorViewModes.Design;
				return text;
			});
		}

		protected void WaitClosed(Form f)
		{
			for (int i = 0; i < 50 && W.Run(m => f.Visible); i++)
				Thread.Sleep(100);
		}
	}

	/// <summary>A rich-content variable: a variable document added on the variables page.</summary>
	public class RichContentVariableJobTests : DesignJob
	{
		[Fact]
		public void VariableDocumentIsAddedOnTheVariablesPage()
		{
			W.Click("Variables");
			W.Post(m =>
			{
				var panel = m.VariablesPage.D2hVariableView.ProjectPanel;
				ProjectDesignJobs.Call(panel, "ToolStrip_ItemClicked", panel, new ToolStripItemClickedEventArgs((ToolStripItem)ProjectDesignJobs.Get(panel, "_btnAddNewXHtml")));
			});
			Form dialog = W.WaitForm("DialogForm");
			W.Run(m => MainWindow.Descendants(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = Path.Combine(Path.GetDirectoryName(File), "Documents", "Terms"));
			W.Accept("DialogForm");
			// a variable document is made without the new document dialog
			for (int i = 0; i < 50 && Query("SELECT name FROM files WHERE variable").Length == 0; i++)
				Thread.Sleep(200);
			Assert.Equal(new[] { "Documents/Terms.xml" }, Query("SELECT name FROM files WHERE variable"));
			Assert.Equal(new[] { "Terms.xml" }, W.Run(m => m.VariablesPage.D2hVariableView.ProjectPanel.TreeView.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray()));
		}
	}

	/// <summary>A variable used in a topic shows its text in the editor's preview.</summary>
	public class VariableInTopicJobTests : DesignJob
	{
		[Fact]
		public void VariableShowsItsTextInThePreview()
		{
			W.Run(m => { m.Project.Variables.Add("Product", "Widget Pro", ""); m.Project.SaveChanges(); });
			Type("Made by Product.", "Product");
			W.Click("rbD2HMLVariable");
			Form dialog = W.WaitForm("D2HmlVariableForm");
			W.Accept("D2HmlVariableForm");
			WaitClosed(dialog);
			XmlNamespaceManager ns;
			Assert.Equal("Product|variable=Product", Saved(out ns).SelectSingleNode("//x:c1hvariable", ns).InnerText);
			Assert.Contains("Made by Widget Pro.", Preview());
		}
	}

	/// <summary>
	/// A rich-content variable: a Word variable document added on the variables page, its name chosen in the Variable
	/// dialog's grid for a hotspot in a topic, and the NetHelp page built holding the content of its row's next cell.
	/// </summary>
	public class RichContentVariableBuildJobTests : DesignJob
	{
		[Fact]
		public void ChosenRichContentVariableIsBuiltIntoThePage()
		{
			// NetHelp made the active target (Home tab, View's list of targets)
			W.Run(m =>
			{
				C1.Win.C1Ribbon.RibbonSplitButton button = (C1.Win.C1Ribbon.RibbonSplitButton)MainWindow.Ribbon(m).Tabs["Home"].Groups["Targets"].Items["ViewTarget"];
				ProjectDesignJobs.Call(button, "OnDropDown", EventArgs.Empty);
				MainWindow.PerformClick(button.Items.First(i => i.Text == m.Project.Targets.FindTargetByType(main::DocToHelpUI.TargetType.NetHelp).Name));
			});
			string word = Path.Combine(MainWindow.Home, "Terms.doc");
			System.IO.File.WriteAllText(word, "{\\rtf1\\ansi{\\stylesheet{\\s0 Normal;}}\r\n" +
				"\\trowd\\cellx2880\\cellx5760\\pard\\intbl ProductName\\cell Widget\\cell\\row\r\n" +
				"\\trowd\\cellx2880\\cellx5760\\pard\\intbl Vendor\\cell Acme {\\i Tools} Ltd\\cell\\row\r\n}");

			// Variables page: Add existing documents, the import wizard's Word kept as Word
			W.Click("Variables");
			W.Post(m =>
			{
				var panel = m.VariablesPage.D2hVariableView.ProjectPanel;
				ProjectDesignJobs.Call(panel, "ToolStrip_ItemClicked", panel, new ToolStripItemClickedEventArgs((ToolStripItem)ProjectDesignJobs.Get(panel, "_btnAddExisting")));
			});
			Form wizard = W.WaitForm("D2HImportForm");
			Button next = W.Run(m => (Button)ProjectDesignJobs.Get(wizard, "buttonNext"));
			W.Run(m => { next.PerformClick(); next.PerformClick(); });
			W.Post(m => ((Button)ProjectDesignJobs.Get(wizard, "btnAddFiles")).PerformClick());
			Form files = W.WaitForm("DialogForm");
			W.Run(m => MainWindow.Descendants(files).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = word);
			W.Accept("DialogForm");
			for (int i = 0; i < 3 && W.Run(m => wizard.Visible); i++)
			{
				for (int j = 0; j < 100 && !W.Run(m => next.Enabled); j++)
					Thread.Sleep(200);
				W.Run(m => next.PerformClick());
			}
			for (int i = 0; i < 50 && Query("SELECT name FROM files WHERE variable").Length == 0; i++)
				Thread.Sleep(200);
			Assert.Equal(new[] { "Documents/Terms.doc" }, Query("SELECT name FROM files WHERE variable"));

			// the hotspot's variable chosen in the dialog's grid among the variable document's names
			Type("Made by them.", "them");
			W.Click("rbD2HMLVariable");
			Form dialog = W.WaitForm("D2HmlVariableForm");
			var grid = W.Run(m => (main::DocToHelpUI.D2HVariableGrid)ProjectDesignJobs.Get(dialog, "_grid"));
			// the grid fills as the word processor reads the document
			for (int i = 0; i < 100 && W.Run(m => grid.Rows.Count) < 3; i++)
				Thread.Sleep(200);
			W.Run(m => grid.Variable = "Vendor");
			W.Accept("D2HmlVariableForm");
			WaitClosed(dialog);
			XmlNamespaceManager ns;
			Assert.Equal("them|variable=Vendor", Saved(out ns).SelectSingleNode("//x:c1hvariable", ns).InnerText);

			W.Click("Build");
			W.Close("InfoBox");
			for (int i = 0; i < 50 && W.Run(m => m.IsBuilding); i++)
				Thread.Sleep(100);
			string page = W.Run(m => Path.Combine(Path.GetDirectoryName(m.Project.ActiveTarget.FileName), m.Project.Topics[0].Url));
			Assert.Contains("Made by Acme <i>Tools</i> Ltd.", System.IO.File.ReadAllText(page));
			// the variable document gives its contents only: no topic, no page
			Assert.DoesNotContain("Terms.htm", Directory.GetFiles(Path.GetDirectoryName(page)).Select(Path.GetFileName));
			Assert.Empty(W.Run(m => m.Project.Topics.Where(t => t.Document.Variable).ToList()));
		}
	}

	/// <summary>
	/// A condition on a span of text (Conditional), shown in the preview for the active target once its advanced
	/// condition (the attribute expression of its properties) takes the attribute in, then cleared (ClearCondition).
	/// </summary>
	public class ConditionOnTextJobTests : DesignJob
	{
		[Fact]
		public void TextConditionFollowsTheTargetsAdvancedConditionAndIsCleared()
		{
			W.Run(m => { m.Project.Attributes.Add("Audience", "Expert"); m.Project.Attributes.Add("Audience", "Beginner"); m.Project.SaveChanges(); });
			Type("Experts only. For all.", "Experts only.");
			W.Click("Conditional");
			Form dialog = W.WaitForm("D2HmlConditionalText");
			W.Run(m => ((main::DocToHelpUI.D2HConditionEditor)ProjectDesignJobs.Get(dialog, "_conditionEditor")).Value = "attribute=Audience:Expert");
			W.Accept("D2HmlConditionalText");
			WaitClosed(dialog);
			XmlNamespaceManager ns;
			Assert.Equal("Experts only.|attribute=Audience:Expert", Saved(out ns).SelectSingleNode("//x:c1hconditional", ns).InnerText);
			Assert.DoesNotContain("Experts only.", Preview());

			// the active target's advanced condition: Audience:Expert OR Audience:Beginner
			W.Click("ViewTarget");
			Form targets = W.WaitForm("D2HTargetsForm");
			W.Run(m =>
			{
				object basic = ((main::DocToHelpUI.TargetPropertiesBase)ProjectDesignJobs.Get(targets, "CurrentPage")).GetPropertiesGroups().First(g => g is main::DocToHelpUI.TargetPropertiesBasic);
				object editor = ProjectDesignJobs.Get(ProjectDesignJobs.Get(basic, "_cmbAttributes"), "_editor");
				ToolStripDropDownButton attribute = (ToolStripDropDownButton)ProjectDesignJobs.Get(editor, "_btnAttribute");
				Action<string> click = value => ProjectDesignJobs.Call(editor, "_btnAttribute_DropDownItemClicked", attribute,
					new ToolStripItemClickedEventArgs(attribute.DropDownItems.Cast<ToolStripItem>().First(i => i.Tag != null && i.Tag.ToString() == "Audience:" + value)));
				click("Expert");
				ProjectDesignJobs.Call(editor, "_toolStripExpression_ItemClicked", editor, new ToolStripItemClickedEventArgs((ToolStripItem)ProjectDesignJobs.Get(editor, "_btnOr")));
				click("Beginner");
				((Button)ProjectDesignJobs.Get(targets, "_btnOK")).PerformClick();
			});
			WaitClosed(targets);
			Assert.Equal(new[] { "Audience:Expert OR Audience:Beginner" }, Query("SELECT value FROM extender WHERE [table] = 'targets' AND name = 'AttributeExpression'"));
			Assert.Contains("Experts only.", Preview());

			W.Run(m => MainWindowEditorTests.Select(m.GetActiveEditor(), "Experts only."));
			W.Click("ClearCondition");
			Assert.Null(Saved(out ns).SelectSingleNode("//x:c1hconditional", ns));
			Assert.Contains("Experts only. For all.", Preview());
		}
	}

	/// <summary>
	/// Styles in the editor: the formatting made in the style editor (StyleEditor) becomes a new style of the project's
	/// style sheet, applied to the selection and listed in the style list (StyleGrid); the gallery (StyleGallery) of the
	/// topic opened again has it, and applies it (ApplyStyle) to another paragraph.
	/// </summary>
	public class StyleJobTests : DesignJob
	{
		[Fact]
		public void NewStyleIsListedAndAppliedFromTheGallery()
		{
			Type("A note to read.\r\nAnother note.", "A note");
			W.Click("StyleEditor");
			Form editor = W.WaitForm("RuleStyleEditor");
			W.Run(m =>
			{
				object color = ProjectDesignJobs.Get(editor, "_colorPickerStylePropertyControlTextColor");
				color.GetType().GetProperty("PropertyValue").SetValue(color, "red", null);
			});
			W.Post(m => ((Button)ProjectDesignJobs.Get(editor, "buttonOK")).PerformClick());
			// the formatting is named as a new style of the project's style sheet
			Form wizard = W.WaitForm("FormattingWizardForm");
			W.Run(m => ((TextBox)ProjectDesignJobs.Get(wizard, "_textBoxStyleName")).Text = "Note");
			W.Post(m => ((Button)ProjectDesignJobs.Get(wizard, "_btnOK")).PerformClick());
			WaitClosed(editor);
			Assert.Contains(".Note", System.IO.File.ReadAllText(Path.Combine(Path.GetDirectoryName(File), "DefaultCSSFiles", "C1H_Source_full.css")));

			W.Click("StyleGrid");
			// the style list docked beside the editor
			Assert.Contains(W.Run(m => ((ListView)ProjectDesignJobs.Get(m.StyleRulesCollectionDockControl, "_list")).Items.Cast<ListViewItem>().Select(i => i.Text).ToArray()), t => t.Contains("Note"));
			// and in the style order dialog (the Styles group's launcher)
			W.Post(m => typeof(C1.Win.C1Ribbon.RibbonGroup).GetMethod("OnDialogLauncherClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(MainWindow.Ribbon(m).Tabs["Editor"].Groups["Styles"], null));
			Form order = W.WaitForm("StyleSortForm");
			Assert.Contains("Note", W.Run(m => { var grid = (C1.Win.C1FlexGrid.C1FlexGrid)ProjectDesignJobs.Get(order, "_gridStyles"); return Enumerable.Range(grid.Rows.Fixed, grid.Rows.Count - grid.Rows.Fixed).Select(r => Convert.ToString(grid[r, "Style"])).ToArray(); }));
			W.Close("StyleSortForm");

			// the gallery has it once the topic is opened again; applied from there to the next paragraph
			W.Run(m =>
			{
				MainWindow.PerformClick(MainWindow.Ribbon(m).Qat.Items["SaveAll"]);
				m.CloseDocument(m.Project.Topics[0].Document, false);
				m.OpenTopic(m.Project.Topics[0]);
				MainWindowEditorTests.Select(m.GetActiveEditor(), "Another note");
				var gallery = (C1.Win.C1Ribbon.RibbonGallery)MainWindowEditorTests.Item(m, "Editor", "Styles", "StyleGallery");
				gallery.SelectedIndex = gallery.Items.Cast<C1.Win.C1Ribbon.RibbonGalleryItem>().ToList().FindIndex(i => Convert.ToString(i.Tag) == "Note");
				MainWindow.PerformClick(gallery.SelectedItem);
			});
			XmlNamespaceManager ns;
			Assert.Equal(new[] { "A note to read.", "Another note." }, Saved(out ns).SelectNodes("//x:p[@class='Note']", ns).Cast<XmlNode>().Select(n => n.InnerText));
		}
	}

	/// <summary>
	/// Style sheets added to a topic are linked in the order added, the last after the others; one removed is unlinked
	/// even past a link whose href is no path.
	/// </summary>
	public class StyleSheetLinkJobTests : DesignJob
	{
		[Fact]
		public void AddedStyleSheetIsLinkedAfterTheOthers()
		{
			string folder = Path.GetDirectoryName(File);
			W.Run(m =>
			{
				m.OpenTopic(m.Project.Topics[0]);
				foreach (string name in new[] { "First.css", "Second.css" })
				{
					System.IO.File.WriteAllText(Path.Combine(folder, name), "p { color: red; }");
					Assert.NotNull(m.GetActiveEditor().AddStyleSheet(Path.Combine(folder, name)));
				}
			});
			XmlNamespaceManager ns;
			string[] links = Saved(out ns).SelectNodes("//x:head/x:link/@href", ns).Cast<XmlNode>().Select(a => Path.GetFileName(a.Value)).ToArray();
			Assert.Equal(new[] { "First.css", "Second.css" }, links.Skip(links.Length - 2));
		}

		[Fact]
		public void StyleSheetIsRemovedPastALinkWithAnEmptyHref()
		{
			string folder = Path.GetDirectoryName(File);
			W.Run(m =>
			{
				m.OpenTopic(m.Project.Topics[0]);
				XHTMLEditor editor = m.GetActiveEditor();
				System.IO.File.WriteAllText(Path.Combine(folder, "Gone.css"), "p { color: red; }");
				var sheet = editor.AddStyleSheet(Path.Combine(folder, "Gone.css"));
				// a style sheet link with href="" first in the head
				XmlNodeList links = editor.Editor.Document.GetElementsByTagName("link");
				XmlElement empty = (XmlElement)links[links.Count - 1].CloneNode(false);
				empty.SetAttribute("href", "");
				links[0].ParentNode.InsertBefore(empty, links[0]);
				string dir = Environment.CurrentDirectory;
				editor.RemoveStyleSheet(sheet);
				Assert.Equal(dir, Environment.CurrentDirectory);
				Assert.DoesNotContain(links.Cast<XmlElement>(), l => l.GetAttribute("href").EndsWith("Gone.css"));
			});
		}
	}

	/// <summary>A topic's editor opening its file again, then closed, no longer listens for saved style sheets.</summary>
	public class StyleSheetSavedJobTests : DesignJob
	{
		[Fact]
		public void ClosedEditorNoLongerFollowsSavedStyleSheets()
		{
			Delegate saved = W.Run(m =>
			{
				m.OpenTopic(m.Project.Topics[0]);
				XHTMLEditor editor = m.GetActiveEditor();
				Assert.True(editor.Open(editor.DocumentFileName));
				m.CloseDocument(m.Project.Topics[0].Document, false);
				return (Delegate)typeof(main::CSSEditor.CSSModel.StyleSheetManager).GetField("StyleSheetSaved",
					System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
			});
			Assert.DoesNotContain(saved == null ? new Delegate[0] : saved.GetInvocationList(), d => d.Target is XHTMLEditor);
		}
	}

	/// <summary>A rule changed in the CSS editor's style editor whose sheet's file can't be written: the user is told.</summary>
	public class StyleSheetNotSavedJobTests : DesignJob
	{
		[Fact]
		public void UnwritableStyleSheetIsReported()
		{
			W.Post(m => MainWindow.PerformClick(((C1.Win.C1Ribbon.RibbonMenu)MainWindowEditorTests.Item(m, "Home", "Documents", "SourceCSS")).Items["EditCSSorTemplate"]));
			Form list = W.WaitForm("StyleRulesCollectionEditorForm");
			// the loaded sheet's file replaced by a folder of its name
			string css = Path.Combine(Path.GetDirectoryName(File), "DefaultCSSFiles", "C1H_Source_full.css");
			System.IO.File.Delete(css);
			Directory.CreateDirectory(css);
			W.Post(m =>
			{
				Control rules = list.Controls[0];
				((ListView)ProjectDesignJobs.Get(rules, "_list")).Items.Cast<ListViewItem>().First(i => ProjectDesignJobs.Get(i.Tag, "SelectorText").Equals("h1")).Selected = true;
				ProjectDesignJobs.Call(rules, "_toolStrip_ItemClicked", rules, new ToolStripItemClickedEventArgs((ToolStripItem)ProjectDesignJobs.Get(rules, "_btnEdit")));
			});
			Form editor = W.WaitForm("RuleStyleEditor");
			W.Post(m =>
			{
				object color = ProjectDesignJobs.Get(editor, "_colorPickerStylePropertyControlTextColor");
				color.GetType().GetProperty("PropertyValue").SetValue(color, "red", null);
				((Button)ProjectDesignJobs.Get(editor, "buttonOK")).PerformClick();
			});
			Assert.Equal(string.Format(Resources.sCannotSaveFile, css), W.Message());
		}
	}

	/// <summary>The word-processor templates of the source documents and of the active target, chosen from the Home tab.</summary>
	public class TemplateJobTests : DesignJob
	{
		[Fact]
		public void SourceAndTargetTemplatesAreChosen()
		{
			string folder = Path.GetDirectoryName(File);
			foreach (string[] menu in new[] { new[] { "Documents", "SourceTemplate", "Source.dot" }, new[] { "TargetDesign", "TargetTemplate", "Target.dot" } })
			{
				System.IO.File.WriteAllText(Path.Combine(folder, menu[2]), "");
				W.Post(m => MainWindow.PerformClick(((C1.Win.C1Ribbon.RibbonMenu)MainWindowEditorTests.Item(m, "Home", menu[0], menu[1])).Items[menu[1]]));
				Form dialog = W.WaitForm("DialogForm");
				W.Run(m => MainWindow.Descendants(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = Path.Combine(folder, menu[2]));
				W.Accept("DialogForm");
				WaitClosed(dialog);
			}
			Assert.Equal(new[] { "Source.dot", "Target.dot" }, W.Run(m => new[] { m.Project.Properties.DefaultTemplate, m.Project.ActiveTarget.Template }
				.Select(d => Path.GetFileName(d.FileName)).ToArray()));
			Assert.Equal(new[] { "Template=Target.dot", "defaulttemplate=Source.dot" }, Query("SELECT e.name || '=' || f.name FROM extender e JOIN files f ON f.id = e.number "
				+ "WHERE f.name IN ('Source.dot', 'Target.dot') ORDER BY e.name"));
		}
	}
}
