extern alias main;

using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using Xunit;
using C1.Win.C1Ribbon;
using Common = C1.Win.C1Editor.Internal.Common;
using XHTMLEditor = main::DocToHelpUI.XHTMLEditor;
using Resources = main::DocToHelpUI.Properties.Resources;

namespace D2H.Tests
{
	/// <summary>
	/// Main window job: a topic edited in the XHTML editor through the ribbon's Editor, Table and Quick Access
	/// buttons, on a project made through the new-project wizard (MainWindowTests.NewProject); the saved XHTML
	/// has each edit.
	/// </summary>
	public class MainWindowEditorTests
	{
		internal static RibbonItem Item(main::DocToHelpUI.D2HMainForm m, string tab, string group, string id)
		{
			return MainWindow.Ribbon(m).Tabs[tab].Groups[group].Items[id];
		}

		// selects the text of the design view between two offsets, as the mouse does
		internal static void Select(XHTMLEditor editor, string text, int length = -1)
		{
			string all = editor.Editor.Design.Text;
			int at = all.IndexOf(text, StringComparison.Ordinal);
			Common.SetSelection(editor.Editor.Design.Document, at, at + (length < 0 ? text.Length : length));
		}

		[Fact]
		public void TopicEditedThroughTheRibbonIsSavedAsXhtml()
		{
			using (MainWindow w = MainWindow.Start())
			{
				string project = MainWindowTests.NewProject(w, "Editing");
				// a link to the first topic copied on the Topics page (its context menu), pasted into the topic below
				string title = w.Run(m =>
				{
					MainWindow.Ribbon(m).SelectedTab = MainWindow.Ribbon(m).Tabs["Topics"];
					var grid = m.TopicsPage.Grid;
					grid.Select(grid.Rows.Fixed, grid.Cols.Fixed);
					System.Windows.Forms.ContextMenuStrip menu = grid.ContextMenuStrip;
					menu.Show(grid, 0, 0);
					var copy = (System.Windows.Forms.ToolStripItem)menu.GetType().GetField("_btnCopy", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(menu);
					typeof(System.Windows.Forms.ToolStrip).GetMethod("OnItemClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(menu, new object[] { new System.Windows.Forms.ToolStripItemClickedEventArgs(copy) });
					return grid.CurrentSelection.CurrentTopic.Title;
				});
				string file = w.Run(m =>
				{
					m.OpenTopic(m.Project.Topics[0]);
					XHTMLEditor editor = m.GetActiveEditor();
					// type three paragraphs at the end of the topic
					editor.Editor.Design.SelectionStart = editor.Editor.Design.TextLength;
					editor.Editor.Design.SelectedText = "\r\nBold words and italic words.\r\nFirst bullet\r\nFirst step\r\nTable here";
					Select(editor, "Bold words");
					((RibbonToggleButton)Item(m, "Editor", "Formatting", "Bold")).Pressed = true;
					Select(editor, "italic words");
					((RibbonToggleButton)Item(m, "Editor", "Formatting", "Italic")).Pressed = true;
					Select(editor, "First bullet", 0);
					((RibbonToggleButton)Item(m, "Editor", "Formatting", "Bullets")).Pressed = true;
					Select(editor, "First step", 0);
					((RibbonToggleButton)Item(m, "Editor", "Formatting", "Numbering")).Pressed = true;
					Select(editor, "Table here", 0);
					MainWindow.PerformClick(Item(m, "Table", "Table", "InsertTable"));
					string cells = editor.Editor.Design.Text;
					Common.SetSelection(editor.Editor.Design.Document, cells.IndexOf('\u00a0') + 1, cells.IndexOf('\u00a0') + 1);
					// a paragraph typed in the first cell, after its text
					editor.Editor.Design.SelectedText = "\r\nIn the cell";
					MainWindow.PerformClick(Item(m, "Table", "RowsColumns", "InsertRowAfter"));
					MainWindow.PerformClick(Item(m, "Table", "RowsColumns", "InsertColumnAfter"));
					// a paragraph typed after the table that ends the topic, then a word typed, undone and redone
					editor.Editor.Design.SelectionStart = editor.Editor.Design.TextLength;
					editor.Editor.Design.SelectedText = "\r\nAfter the table";
					editor.Editor.Design.SelectionStart = editor.Editor.Design.TextLength;
					editor.Editor.Design.SelectedText = " Redone";
					MainWindow.PerformClick(MainWindow.Ribbon(m).Qat.Items["Undo"]);
					MainWindow.PerformClick(MainWindow.Ribbon(m).Qat.Items["Redo"]);
					editor.Editor.Design.SelectionStart = editor.Editor.Design.TextLength;
					editor.Editor.Design.SelectedText = "\r\nSee ";
					MainWindow.PerformClick(Item(m, "Editor", "Clipboard", "Paste"));
					MainWindow.PerformClick(MainWindow.Ribbon(m).Qat.Items["SaveAll"]);
					return editor.DocumentFileName;
				});
				XmlDocument saved = new XmlDocument();
				saved.Load(file);
				XmlNamespaceManager ns = new XmlNamespaceManager(saved.NameTable);
				ns.AddNamespace("x", "http://www.w3.org/1999/xhtml");
				Func<string, string> text = path => string.Join("|", saved.SelectNodes(path, ns).Cast<XmlNode>().Select(n => n.InnerText.Trim()));
				Assert.Contains("Bold words", text("//x:strong|//x:b"));
				Assert.Contains("italic words", text("//x:em|//x:i"));
				Assert.Contains("First bullet", text("//x:ul/x:li"));
				Assert.Contains("First step", text("//x:ol/x:li"));
				Assert.Equal(3, saved.SelectNodes("//x:table//x:tr", ns).Count);
				Assert.Equal(3, saved.SelectNodes("//x:table//x:tr[1]/x:td", ns).Count);
				Assert.Equal("In the cell", text("//x:table//x:tr[1]/x:td[1]/x:p[2]"));
				Assert.Equal(string.Empty, text("//x:table//x:tr[1]/x:td[2]"));
				Assert.Equal(title + "|tag=" + title, text("//x:p[starts-with(., 'See')]/x:c1hjump"));
				Assert.Contains("After the table", text("//x:table/following-sibling::x:p"));
				Assert.Contains("Redone", text("//x:table/following-sibling::x:p"));
				Assert.Equal(0, saved.SelectNodes("//x:tr/x:p|//x:body/text()[normalize-space()]", ns).Count);
			}
		}
			// fills a dialog's text fields (in the order it shows them, by index) and presses its OK button
		internal static void Fill(MainWindow w, string typeName, params string[] fields)
		{
			System.Windows.Forms.Form f = w.WaitForm(typeName);
			w.Run(m =>
			{
				var boxes = MainWindow.Descendants(f).OfType<System.Windows.Forms.TextBox>().Where(b => b.Visible).ToList();
				for (int i = 0; i < fields.Length; i++)
					if (fields[i] != null)
						boxes[i].Text = fields[i];
			});
			w.Accept(typeName);
			for (int i = 0; i < 50 && w.Run(m => f.Visible); i++)
				System.Threading.Thread.Sleep(100);
		}

	}


	/// <summary>External link, bookmark, picture and inline text from the Insert tab, in a process of their own.</summary>
	public class MainWindowInsertTests
	{
		[Fact]
		public void ExternalLinkBookmarkImageAndInlineTextInsertedThroughTheRibbonAreSaved()
		{
			using (MainWindow w = MainWindow.Start())
			{
				string project = MainWindowTests.NewProject(w, "Inserting");
				string picture = Path.Combine(Path.GetDirectoryName(project), "Media", "blank.png");
				using (System.Drawing.Bitmap blank = new System.Drawing.Bitmap(8, 8))
					blank.Save(picture, System.Drawing.Imaging.ImageFormat.Png);
				w.Run(m =>
				{
					m.OpenTopic(m.Project.Topics[0]);
					XHTMLEditor editor = m.GetActiveEditor();
					editor.Editor.Design.SelectionStart = editor.Editor.Design.TextLength;
					editor.Editor.Design.SelectedText = "\r\nRead the download page. Mark this. Picture: A note. Switch off.";
					MainWindowEditorTests.Select(editor, "download page");
				});
				w.Click("LinkExternal");
				MainWindowEditorTests.Fill(w, "HyperlinkEditorForm", null, "http://example.com/download.htm");
				w.Run(m => MainWindowEditorTests.Select(m.GetActiveEditor(), "Mark", 0));
				w.Click("Bookmark");
				MainWindowEditorTests.Fill(w, "BookmarkEditorForm", "mark");
				w.Run(m => MainWindowEditorTests.Select(m.GetActiveEditor(), "Picture:", 0));
				w.Click("InsertImage");
				MainWindowEditorTests.Fill(w, "ImageEditorForm", picture);
				w.Run(m => MainWindowEditorTests.Select(m.GetActiveEditor(), "A note"));
				w.Click("Expand");
				System.Windows.Forms.Form inline = w.WaitForm("D2HmlInlineTextForm");
				w.Run(m =>
				{
					MainWindow.Descendants(inline).OfType<System.Windows.Forms.ComboBox>().First().SelectedIndex = 2;
					MainWindow.Descendants(inline).First(c => c.Name == "_txtInlineText").Text = "Shown when clicked";
				});
				MainWindowEditorTests.Fill(w, "D2HmlInlineTextForm");
				// a drop-down inline text, whose dialog opened again from its link shows its text
				w.Run(m => MainWindowEditorTests.Select(m.GetActiveEditor(), "Switch"));
				w.Click("Expand");
				inline = w.WaitForm("D2HmlInlineTextForm");
				w.Run(m =>
				{
					MainWindow.Descendants(inline).OfType<System.Windows.Forms.ComboBox>().First().SelectedIndex = 1;
					MainWindow.Descendants(inline).First(c => c.Name == "_txtInlineText").Text = "Drops down.";
				});
				MainWindowEditorTests.Fill(w, "D2HmlInlineTextForm");
				w.Run(m => MainWindowEditorTests.Select(m.GetActiveEditor(), "witch", 0));
				w.Click("Expand");
				inline = w.WaitForm("D2HmlInlineTextForm");
				string shown = w.Run(m => MainWindow.Descendants(inline).First(c => c.Name == "_txtInlineText").Text);
				w.Close("D2HmlInlineTextForm");
				Assert.Equal("Drops down.", shown);
				string file = w.Run(m =>
				{
					MainWindow.PerformClick(MainWindow.Ribbon(m).Qat.Items["SaveAll"]);
					return m.GetActiveEditor().DocumentFileName;
				});
				XmlDocument saved = new XmlDocument();
				saved.Load(file);
				XmlNamespaceManager ns = new XmlNamespaceManager(saved.NameTable);
				ns.AddNamespace("x", "http://www.w3.org/1999/xhtml");
				Assert.Equal("download page", saved.SelectSingleNode("//x:a[@href='http://example.com/download.htm']", ns).InnerText);
				Assert.NotNull(saved.SelectSingleNode("//x:a[@name='mark' or @id='mark']", ns));
				Assert.EndsWith("blank.png", ((XmlElement)saved.SelectSingleNode("//x:img", ns)).GetAttribute("src"));
				Assert.Equal("A note", saved.SelectSingleNode("//x:c1hinlinepopup", ns).InnerText);
				Assert.Equal("Shown when clicked", saved.SelectSingleNode("//x:c1hpopuptext", ns).InnerText);
			}
		}
			// the topic's text after typing a line into it and running a ribbon command's dialogs
		internal static string Edited(MainWindow w, string name, string line, string command, Action<MainWindow> dialogs)
		{
			MainWindowTests.NewProject(w, name);
			w.Run(m =>
			{
				m.OpenTopic(m.Project.Topics[0]);
				XHTMLEditor editor = m.GetActiveEditor();
				editor.Editor.Design.SelectionStart = editor.Editor.Design.TextLength;
				editor.Editor.Design.SelectedText = "\r\n" + line;
				editor.Editor.Design.SelectionStart = 0;
			});
			w.Click(command);
			dialogs(w);
			string file = w.Run(m =>
			{
				MainWindow.PerformClick(MainWindow.Ribbon(m).Qat.Items["SaveAll"]);
				return m.GetActiveEditor().DocumentFileName;
			});
			XmlDocument saved = new XmlDocument();
			saved.Load(file);
			return saved.DocumentElement.InnerText;
		}
	}

	/// <summary>A link in the project from the Insert tab, in a process of its own, resolved by a build.</summary>
	public class MainWindowTopicLinkTests
	{
		// Insert tab: a link in the project (the link dialog's target named by the topic's title).
		[Fact]
		public void LinkInTheProjectInsertedThroughTheRibbonIsSaved()
		{
			using (MainWindow w = MainWindow.Start())
			{
				MainWindowTests.NewProject(w, "Linking");
				w.Run(m =>
				{
					m.OpenTopic(m.Project.Topics[0]);
					XHTMLEditor editor = m.GetActiveEditor();
					editor.Editor.Design.SelectionStart = editor.Editor.Design.TextLength;
					editor.Editor.Design.SelectedText = "\r\nSee the first topic.";
					MainWindowEditorTests.Select(editor, "first topic");
				});
				w.Click("LinkInProject");
				System.Windows.Forms.Form link = w.WaitForm("D2HmlLinkForm");
				w.Run(m => ((System.Windows.Forms.TextBox)link.GetType().GetField("_txtTargetTopicTitle", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(link)).Text = "Linking");
				w.Accept("D2HmlLinkForm");
				for (int i = 0; i < 50 && w.Run(m => link.Visible); i++)
					System.Threading.Thread.Sleep(100);
				string file = w.Run(m =>
				{
					MainWindow.PerformClick(MainWindow.Ribbon(m).Qat.Items["SaveAll"]);
					return m.GetActiveEditor().DocumentFileName;
				});
				XmlDocument saved = new XmlDocument();
				saved.Load(file);
				XmlNamespaceManager ns = new XmlNamespaceManager(saved.NameTable);
				ns.AddNamespace("x", "http://www.w3.org/1999/xhtml");
				XmlNode jump = saved.SelectSingleNode("//x:c1hjump", ns);
				Assert.StartsWith("first topic|", jump.InnerText);
				Assert.Contains("Linking", jump.InnerText);
				// built, the topic's page links to the linked topic's page
				w.Click("Build");
				w.Close("InfoBox");
				for (int i = 0; i < 50 && w.Run(m => m.IsBuilding); i++)
					System.Threading.Thread.Sleep(100);
				string url = w.Run(m => m.Project.Topics[0].Url);
				Assert.Contains("href=\"" + url + "\">first topic</a>", File.ReadAllText(Path.Combine(Path.GetDirectoryName(w.Run(m => m.Project.ActiveTarget.FileName)), url)));
			}
		}
	}

	/// <summary>Find and replace, in a process of its own.</summary>
	public class MainWindowReplaceTests
	{
		// Replace (Editor tab): Replace All changes each match in the document.
		[Fact]
		public void ReplaceAllChangesEveryMatch()
		{
			using (MainWindow w = MainWindow.Start())
			{
				string text = MainWindowInsertTests.Edited(w, "Replacing", "Old name here, old name there.", "Replace", x =>
				{
					System.Windows.Forms.Form dialog = x.WaitForm("FindReplaceForm");
					x.Run(m =>
					{
						var boxes = MainWindow.Descendants(dialog).OfType<System.Windows.Forms.TextBox>().ToList();
						boxes[0].Text = "old name";
						boxes[1].Text = "new name";
					});
					x.Post(m => MainWindow.Descendants(dialog).OfType<System.Windows.Forms.Button>().First(b => b.Text == "Replace All").PerformClick());
					x.Accept("MessageBoxForm");
					x.Run(m => dialog.Hide());
				});
				Assert.Contains("new name here, new name there.", text);
				Assert.DoesNotContain("old name", text.ToLowerInvariant());
			}
		}
	
	}

	/// <summary>Spell check, in a process of its own.</summary>
	public class MainWindowSpellTests
	{
		// Spell (Editor tab): the misspelt word is flagged and the chosen suggestion replaces it.
		[Fact]
		public void SpellCheckReplacesTheMisspeltWordWithTheChosenSuggestion()
		{
			using (MainWindow w = MainWindow.Start())
			{
				string text = MainWindowInsertTests.Edited(w, "Spelling", "This sentense is wrong.", "Spell", x =>
				{
					System.Windows.Forms.Form dialog = x.WaitForm("C1SpellDialog");
					x.Run(m =>
					{
						Assert.Equal("sentense", MainWindow.Descendants(dialog).OfType<System.Windows.Forms.TextBox>().First().Text);
						System.Windows.Forms.ListBox list = MainWindow.Descendants(dialog).OfType<System.Windows.Forms.ListBox>().First();
						list.SelectedItem = "sentence";
					});
					x.Post(m => ((System.Windows.Forms.Button)dialog.Controls["_btnChange"]).PerformClick());
					x.Accept("MessageBoxForm");
				});
				Assert.Contains("This sentence is wrong.", text);
			}
		}
	}

	/// <summary>A collapsible section from the Insert tab, in a process of its own.</summary>
	public class MainWindowCollapsibleSectionTests
	{
		// Insert tab: a heading and the paragraph under it made a collapsible section (the dialog's default: collapsed);
		// then a section made over it and the paragraphs around it, whose old markers become paragraphs.
		[Fact]
		public void CollapsibleSectionInsertedThroughTheRibbonIsSaved()
		{
			using (MainWindow w = MainWindow.Start())
			{
				MainWindowTests.NewProject(w, "Sections");
				w.Run(m =>
				{
					m.OpenTopic(m.Project.Topics[0]);
					XHTMLEditor editor = m.GetActiveEditor();
					editor.Editor.Design.SelectionStart = editor.Editor.Design.TextLength;
					editor.Editor.Design.SelectedText = "\r\nOuter head\r\nSection head\r\nSection body\r\nOuter body";
					MainWindowEditorTests.Select(editor, "Section head", "Section head\r\nSection body".Length);
				});
				Func<string, string[]> section = body =>
				{
					// the button follows the selection: a heading and the paragraphs under it
					for (int i = 0; i < 50 && !w.Run(m => MainWindowEditorTests.Item(m, "Insert", "D2HMLStyles", "CollapsibleSection").Enabled); i++)
						System.Threading.Thread.Sleep(100);
					Assert.True(w.Run(m => MainWindowEditorTests.Item(m, "Insert", "D2HMLStyles", "CollapsibleSection").Enabled));
					w.Click("CollapsibleSection");
					System.Windows.Forms.Form dialog = w.WaitForm("D2HmlCollapsibleSectionForm");
					Assert.Equal(body, w.Run(m => MainWindow.Descendants(dialog).First(c => c.Name == "_txtSection").Text));
					w.Accept("D2HmlCollapsibleSectionForm");
					for (int i = 0; i < 50 && w.Run(m => dialog.Visible); i++)
						System.Threading.Thread.Sleep(100);
					string file = w.Run(m =>
					{
						MainWindow.PerformClick(MainWindow.Ribbon(m).Qat.Items["SaveAll"]);
						return m.GetActiveEditor().DocumentFileName;
					});
					XmlDocument saved = new XmlDocument();
					saved.Load(file);
					XmlNamespaceManager ns = new XmlNamespaceManager(saved.NameTable);
					ns.AddNamespace("x", "http://www.w3.org/1999/xhtml");
					return new[] { "//x:c1sectioncollapsed", "//x:c1sectionend" }.Select(path =>
						string.Join("|", saved.SelectNodes(path, ns).Cast<XmlNode>().Select(n => n.InnerText))).ToArray();
				};
				Assert.Equal(new[] { "Section head", "Section body" }, section("Section body"));
				w.Run(m =>
				{
					XHTMLEditor editor = m.GetActiveEditor();
					string all = editor.Editor.Design.Text;
					MainWindowEditorTests.Select(editor, "Outer head", all.IndexOf("Outer body", StringComparison.Ordinal) + "Outer body".Length - all.IndexOf("Outer head", StringComparison.Ordinal));
				});
				Assert.Equal(new[] { "Outer head", "Outer body" }, section("Section headSection bodyOuter body"));
			}
		}
	}

	/// <summary>Find, in a process of its own.</summary>
	public class MainWindowFindTests
	{
		// Find (Editor tab): Find Next selects each match in turn, then says the search is complete.
		[Fact]
		public void FindNextSelectsEachMatchThenCompletes()
		{
			using (MainWindow w = MainWindow.Start())
			{
				MainWindowInsertTests.Edited(w, "Finding", "A needle here, a haystack, a Needle there.", "Find", x =>
				{
					System.Windows.Forms.Form dialog = x.WaitForm("FindReplaceForm");
					x.Run(m => MainWindow.Descendants(dialog).OfType<System.Windows.Forms.TextBox>().First().Text = "needle");
					Func<string> next = () =>
					{
						x.Post(m => MainWindow.Descendants(dialog).OfType<System.Windows.Forms.Button>().First(b => b.Text == "Find Next").PerformClick());
						return x.Run(m => m.GetActiveEditor().Editor.Design.SelectedText);
					};
					Assert.Equal("needle", next());
					Assert.Equal("Needle", next());
					next();
					Assert.Equal(Resources.sMessageAllDocumentsSearchComplete, x.Message());
					x.Run(m => dialog.Hide());
				});
			}
		}
	}
}
