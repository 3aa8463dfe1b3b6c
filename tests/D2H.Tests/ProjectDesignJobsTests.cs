/*
 * Drives the main window through design jobs on a project the new-project wizard has just made,
 * and checks each result in the project's SQLite file. The constructor starts the window and
 * creates the project, and Dispose closes the window. Each job is a protected method reached from
 * a one-Fact subclass below. The jobs work through the window's own dialogs, ribbon items and
 * private handlers, reached by reflection with Get and Call. A call that opens a modal dialog goes
 * through Post and is followed by WaitForm, because Run blocks until its delegate returns on the
 * window's thread. A final Run(m => 0) gives the window one more round trip before Query reads the
 * database.
 */
extern alias main;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using D2HVariableGrid = main::DocToHelpUI.D2HVariableGrid;
using Resources = main::DocToHelpUI.Properties.Resources;
using RibbonConditionComboBox = main::DocToHelpUI.RibbonConditionComboBox;
using TargetPropertiesBase = main::DocToHelpUI.TargetPropertiesBase;
using TargetPropertiesBasic = main::DocToHelpUI.TargetPropertiesBasic;

namespace D2H.Tests
{
	/// <summary>
	/// The main window's jobs on a project's design (see MainWindow): targets and windows, variables, attributes
	/// and conditions, styles and style sheets, each through the window's own handlers on a new project, checked in
	/// the project database. Each job is a test class of its own below (one window per test process, test.sh).
	/// </summary>
	public abstract class ProjectDesignJobs : IDisposable
	{
		/// <summary>
		/// Path of the project database that the wizard created. Query opens it again for every
		/// check, and the CSS job reads files from the same folder.
		/// </summary>
		readonly string _file;
		readonly MainWindow _w;

		/// <summary>
		/// Every instance gets its own window and its own new project, so no job sees another job's
		/// rows.
		/// </summary>
		protected ProjectDesignJobs()
		{
			// The window must run before the wizard can be driven. The project name that follows
			// is "P" plus four letters: each of the first four Guid hex characters is mapped by
			// its code modulo 16 into 'a'..'p'. For example '0' (48) gives 'a', '3' (51) gives 'd'
			// and 'a' (97) gives 'b'.
			_w = MainWindow.Start();
			// a new project through the wizard, as MainWindowTests makes it
			_file = MainWindowTests.NewProject(_w, "P" + new string(Guid.NewGuid().ToString("N").Take(4).Select(c => (char)('a' + c % 16)).ToArray()));
		}

		/// <summary>
		/// Only the window is disposed; the project files stay on disk.
		/// </summary>
		public void Dispose()
		{
			_w.Dispose();
		}

		/// <summary>
		/// Adds one target of every type that the Targets dialog's Add drop-down offers. It then
		/// sets the folder, base name and theme of the first node named with the new-target name,
		/// and checks the new target rows and their extender values.
		/// </summary>
		protected void TargetOfEachTypeIsAddedWithItsFolderBaseNameAndTheme()
		{
			// the Targets dialog from the Target group's launcher (the Target button opens it in StyleJobsTests)
			_w.Post(m => typeof(C1.Win.C1Ribbon.RibbonGroup).GetMethod("OnDialogLauncherClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(MainWindow.Ribbon(m).Tabs["Home"].Groups["Targets"], null));
			// Post does not wait, so the dialog launcher can open the modal form while this thread
			// waits for it to appear.
			Form dlg = _w.WaitForm("D2HTargetsForm");
			_w.Run(m =>
			{
				// Clicking every drop-down item once adds exactly one target of each type, which
				// is why the query below expects six distinct types.
				foreach (ToolStripItem item in ((ToolStripDropDownButton)Get(dlg, "_btnAdd")).DropDownItems)
					item.PerformClick();
				// the new HTML Help target's properties, saved by OK
				TreeView tree = (TreeView)Get(dlg, "_tree");
				// First picks the first node with the default new-target name. If several new
				// nodes share that name, the earliest one gets the properties.
				tree.SelectedNode = tree.Nodes.Cast<TreeNode>().First(n => n.Text == Resources.sNewTargetName);
				// The basic group is found among the current page's property groups by its type,
				// not by its position.
				TargetPropertiesBasic basic = (TargetPropertiesBasic)((TargetPropertiesBase)Get(dlg, "CurrentPage"))
					.GetPropertiesGroups().First(g => g is TargetPropertiesBasic);
				((TextBox)Get(basic, "_txtFolder")).Text = "Chm";
				((TextBox)Get(basic, "tbBaseName")).Text = "Guide";
				((ComboBox)Get(basic, "_cmbTheme")).SelectedItem = "Default";
				((Button)Get(dlg, "_btnOK")).PerformClick();
			});
			// Round trip after OK, so the dialog's save has finished before the database is read.
			_w.Run(m => 0);

			// NetHelp, HTML Help, Manual, JavaHelp, Help 2.0, WinHelp: one more of each
			Assert.Equal(new[] { "0", "1", "2", "3", "4", "5" }, Query("SELECT type FROM targets WHERE id > 7 ORDER BY type"));
			// The filter id > 7 keeps only rows added after the project's seven starting targets,
			// which relies on those having the lowest ids.
			Assert.Equal("Chm", Query("SELECT dir FROM targets WHERE id > 7 AND type = 2").Single());
			// Extender rows hold a target's named extra values and are joined to the target on id.
			// Ordering by name gives BaseName before theme, because 'B' sorts before 't', so the
			// values come back as Guide then Default.
			Assert.Equal(new[] { "Guide", "Default" }, Query("SELECT e.value FROM extender e JOIN targets t ON e.id = t.id "
				+ "WHERE e.[table] = 'targets' AND t.id > 7 AND t.type = 2 AND e.name IN ('BaseName', 'theme') ORDER BY e.name"));
		}

		/// <summary>
		/// Turns Help 3 on through the installation's EnableHelp3 registry value and creates an
		/// empty Plain theme folder beside the main assembly, so that two themes are offered. Both
		/// are removed in finally, whether the checks pass or fail.
		/// </summary>
		protected void SelfBrandedHelp3TargetKeepsItsOwnTheme()
		{
			// Help 3 targets offered (the installation's EnableHelp3) with a second theme beside Default
			string plain = Path.Combine(Path.GetDirectoryName(typeof(TargetPropertiesBasic).Assembly.Location), "Themes", "MHS", "Plain");
			// Only the folder's existence is needed for the theme list to show a Plain entry next
			// to Default.
			Directory.CreateDirectory(plain);
			using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\VelteNor\Doc-To-Help\Installation"))
				key.SetValue("EnableHelp3", "1");
			try
			{
				// Opens the Targets dialog from the group's launcher, the same way the first job
				// does.
				_w.Post(m => typeof(C1.Win.C1Ribbon.RibbonGroup).GetMethod("OnDialogLauncherClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(MainWindow.Ribbon(m).Tabs["Home"].Groups["Targets"], null));
				Form dlg = _w.WaitForm("D2HTargetsForm");
				string shown = _w.Run(m =>
				{
					// Reads the menu item field directly, so the Add drop-down never has to be
					// opened.
					ToolStripItem help3 = (ToolStripItem)Get(dlg, "help3ToolStripMenuItem");
					// Two clicks add two Help 3 targets; the filter below skips the one the
					// project already has.
					help3.PerformClick();
					help3.PerformClick();
					TreeView tree = (TreeView)Get(dlg, "_tree");
					// the two added, after the project's own Help 3 target
					TreeNode[] nodes = tree.Nodes.Cast<TreeNode>().Where(n => Get(n.Tag, "Type").ToString() == "Help3").Skip(1).ToArray();
					// the second takes the Default theme, the first the Plain theme and is no longer self-branded; the
					// second, self-branded, is shown again
					tree.SelectedNode = nodes[1];
					// One basic properties page is fetched once and used for both nodes, because
					// the dialog shows whichever node is selected on that same page.
					TargetPropertiesBasic basic = (TargetPropertiesBasic)Get(Get(dlg, "CurrentPage"), "_propsBasic");
					((ComboBox)Get(basic, "_cmbTheme")).SelectedItem = "Default";
					// Switching to the first node stores the second node's Default theme. The
					// first node is then given Plain and made non-self-branded.
					tree.SelectedNode = nodes[0];
					((ComboBox)Get(basic, "_cmbTheme")).SelectedItem = "Plain";
					((CheckBox)Get(basic, "cbSelfBranded")).Checked = false;
					// Reselecting the second node reloads its own theme into the combo box. This
					// tests that the first node's edit did not overwrite it.
					tree.SelectedNode = nodes[1];
					// Read before OK, while the dialog still shows the second target.
					string text = ((ComboBox)Get(basic, "_cmbTheme")).Text;
					((Button)Get(dlg, "_btnOK")).PerformClick();
					return text;
				});
				_w.Run(m => 0);
				// The value shown after reselection must be the second target's own Default theme.
				Assert.Equal("Default", shown);
				// Ordering by target id puts the first added (Plain) before the second (Default).
				Assert.Equal(new[] { "Plain", "Default" }, Query("SELECT e.value FROM extender e JOIN targets t ON e.id = t.id "
					+ "WHERE e.[table] = 'targets' AND t.id > 7 AND t.type = 7 AND e.name = 'theme' ORDER BY t.id"));
			}
			finally
			{
				// Removes the registry value so later processes do not see Help 3 enabled.
				using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\VelteNor\Doc-To-Help\Installation"))
					key.DeleteValue("EnableHelp3");
				Directory.Delete(plain);
			}
		}

		/// <summary>
		/// Picks Printed Manual from the ViewTarget split button's drop-down and checks the button
		/// text, the project's active target and the stored lasttarget property. It then opens the
		/// Theme split button by synthetic pointer events and reads its entries.
		/// </summary>
		protected void ActiveTargetSwitchesFromTheRibbon()
		{
			// the target drop-down opened as a click on its arrow opens it, shown a while, then a target picked from it
			ToolStripSplitButton view = _w.Run(m =>
			{
				// The ribbon item itself is not a control; its drawn view is the
				// ToolStripSplitButton whose Tag is this item.
				C1.Win.C1Ribbon.RibbonItem button = MainWindow.Ribbon(m).Tabs["Home"].Groups["Targets"].Items["ViewTarget"];
				ToolStripSplitButton v = MainWindow.Descendants(m).OfType<ToolStrip>().SelectMany(s => s.Items.OfType<ToolStripSplitButton>()).First(i => i.Tag == button);
				v.ShowDropDown();
				return v;
			});
			// The sleep runs outside Run, so the window's thread stays free to show the open
			// drop-down before an item is picked.
			System.Threading.Thread.Sleep(1000);
			string[] names = _w.Run(m =>
			{
				// The click runs on the window's thread, so the button text and ActiveTarget read
				// right after it reflect the choice.
				view.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "Printed Manual").PerformClick();
				return new[] { view.Text, m.Project.ActiveTarget.Name };
			});
			Assert.Equal(new[] { "Printed Manual", "Printed Manual" }, names);
			// The lasttarget property row shares its id with the chosen target's row, so joining
			// on id yields that target's type.
			Assert.Equal("3", Query("SELECT t.type FROM properties p JOIN targets t ON t.id = p.id WHERE p.name = 'lasttarget'").Single());
			// the Theme split button, in a lower row of its group, opens as the pointer pressed on its arrow opens it
			_w.Run(m => MainWindow.Ribbon(m).SelectedTab = MainWindow.Ribbon(m).Tabs["Home"]);
			string[] entries = _w.Run(m =>
			{
				// Finds the Theme item's view in the same way as the ViewTarget item.
				C1.Win.C1Ribbon.RibbonItem button = MainWindow.Ribbon(m).Tabs["Home"].Groups["TargetDesign"].Items["Theme"];
				ToolStripSplitButton v = MainWindow.Descendants(m).OfType<ToolStrip>().SelectMany(s => s.Items.OfType<ToolStripSplitButton>()).First(i => i.Tag == button);
				// Aims 3 pixels in from the button's right edge, on its vertical middle, where the
				// arrow is drawn. For bounds x 100..160 and y 20..44 this gives (157, 32).
				MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, v.Bounds.Right - 3, v.Bounds.Top + v.Bounds.Height / 2, 0);
				// Move comes before down, in the order a real pointer produces them. Both are
				// invoked on the owning ToolStrip because the handlers are protected.
				foreach (string name in new[] { "OnMouseMove", "OnMouseDown" })
					typeof(ToolStrip).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(v.Owner, new object[] { e });
				// An empty array when the drop-down stayed closed makes the assertion report no
				// entries instead of throwing.
				return v.DropDown.Visible ? v.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).ToArray() : new string[0];
			});
			Assert.Equal(new[] { "Add New Theme...", "Edit Themes..." }, entries);
		}

		protected void WindowIsAddedAndRenamed()
		{
			// Click runs the ribbon command by name and returns without waiting for the modal
			// dialog.
			_w.Click("Windows");
			Form dlg = _w.WaitForm("D2HWindowsForm");
			_w.Run(m =>
			{
				// Invokes the Add handler directly with the dialog as sender. The new window's
				// page then holds the name box that is renamed next.
				Call(dlg, "_btnAdd_Click", dlg, EventArgs.Empty);
				((TextBox)Get(Get(dlg, "_page"), "_txtName")).Text = "Popup Help";
				((Button)Get(dlg, "_btnOK")).PerformClick();
			});
			// Round trip after OK so that the windows row is saved before the query.
			_w.Run(m => 0);
			Assert.Equal(new[] { "Popup Help" }, Query("SELECT name FROM windows"));
		}

		/// <summary>
		/// Adds a variable, then changes and removes it, checking the table after each step. The
		/// grid saves during edits, so each check reads the database right after the Run returns.
		/// </summary>
		protected void VariableIsAddedChangedAndRemoved()
		{
			_w.Click("Variables");
			D2HVariableGrid grid = _w.Run(m =>
			{
				// Add leaves the editor open on the new row's name cell, so the first text typed
				// becomes the name.
				D2HVariableGrid g = m.VariablesPage.D2hVariableView.Grid;
				g.Add();
				g.Editor.Text = "Product";
				g.FinishEditing(false);
				// Column 2 holds the variable's text; column 1, selected before deleting, holds
				// its name.
				g.StartEditing(g.Row, 2);
				g.Editor.Text = "Widget Pro";
				g.FinishEditing(false);
				return g;
			});
			Assert.Equal(new[] { "Product|Widget Pro" }, Query("SELECT name || '|' || text FROM variables"));

			_w.Run(m => { grid.StartEditing(grid.Row, 2); grid.Editor.Text = "Widget Max"; grid.FinishEditing(false); });
			Assert.Equal(new[] { "Product|Widget Max" }, Query("SELECT name || '|' || text FROM variables"));

			// Posted because Delete shows a confirmation box, which would block Run. Answer then
			// presses Yes.
			_w.Post(m => { grid.Select(grid.Row, 1); grid.Delete(); });
			Answer(Resources.sPromptRemoveVariable, "Yes");
			_w.Run(m => 0);
			Assert.Empty(Query("SELECT name FROM variables"));
		}

		/// <summary>
		/// Commits the new row with its default name, then tries to rename it to a single space.
		/// </summary>
		protected void EmptyVariableNameIsRefused()
		{
			_w.Click("Variables");
			D2HVariableGrid grid = _w.Run(m =>
			{
				D2HVariableGrid g = m.VariablesPage.D2hVariableView.Grid;
				g.Add();
				g.FinishEditing(false);
				return g;
			});
			// A name of only whitespace counts as empty. The refusal box must appear, and the
			// variable keeps the default name it was given.
			_w.Post(m => { grid.StartEditing(grid.Row, 1); grid.Editor.Text = " "; grid.FinishEditing(false); });
			Answer(Resources.sVariableNameEmpty, "OK");
			_w.Run(m => 0);
			// The default name is sDefaultVariableName formatted with an empty argument, as the
			// grid gave it to the first variable of a fresh project.
			Assert.Equal(new[] { string.Format(Resources.sDefaultVariableName, "") }, Query("SELECT name FROM variables"));
		}

		protected void AttributeIsDefinedWithItsValues()
		{
			_w.Click("Attributes");
			// The attributes dialog is matched by its type name, which is the plain Form.
			Form dlg = _w.WaitForm("Form");
			_w.Run(m =>
			{
				Control view = dlg.Controls.Cast<Control>().First(c => c.GetType().Name == "D2HAttributeView");
				// Two calls with the same name give one attribute with two values, stored as two
				// rows.
				Call(view, "CreateAttribute", "Audience", "Beginner");
				Call(view, "CreateAttribute", "Audience", "Expert");
				dlg.Close();
			});
			// The handler saves once ShowDialog has returned; Mono runs posted calls inside the dialog's message wait, so
			// a call posted after Close can run before the modal loop ends: wait for the rows.
			for (int i = 0; i < 50 && Query("SELECT name FROM attributes").Length == 0; i++)
				System.Threading.Thread.Sleep(100);
			// Ordering by value gives Beginner before Expert.
			Assert.Equal(new[] { "Audience=Beginner", "Audience=Expert" }, Query("SELECT name || '=' || value FROM attributes ORDER BY value"));
		}

		/// <summary>
		/// Gives the first topic the Audience:Expert condition through the Topics tab's combo box,
		/// checks the stored condition, then checks that the topic's properties dialog shows it.
		/// </summary>
		protected void ConditionIsSetOnATopicAndShownInItsProperties()
		{
			string topic = _w.Run(m =>
			{
				// Added straight to the project, so that the combo box's drop-down lists it.
				m.Project.Attributes.Add("Audience", "Expert");
				m.SelectedPage = m.TopicsPage;
				var grid = m.TopicsPage.Grid;
				// Rows.Fixed is the index of the first row below the headers, so this selects the
				// first topic.
				grid.Select(grid.Rows.Fixed, 1);
				// Lets the grid process the selection before the ribbon combo box reads the
				// current topic.
				Application.DoEvents();
				RibbonConditionComboBox combo = (RibbonConditionComboBox)MainWindow.Ribbon(m).Tabs["Topics"].Groups["TopicCondition"].Items["TopicAttributes"];
				// OnDropDown fills the items, and OnChangeCommitted applies the chosen text, as a
				// user's pick would.
				Call(combo, "OnDropDown", EventArgs.Empty);
				combo.Text = combo.Items.Cast<C1.Win.C1Ribbon.RibbonItem>().Select(i => i.Text).First(t => t.EndsWith("Expert"));
				Call(combo, "OnChangeCommitted", EventArgs.Empty);
				return grid.CurrentSelection.CurrentTopic.Title;
			});
			// The condition is stored as an extender value on the topic, in the form
			// attribute=Name:Value.
			Assert.Equal(new[] { topic + ": attribute=Audience:Expert" }, Query("SELECT t.title || ': ' || e.value FROM extender e JOIN topics t ON t.id = e.id "
				+ "WHERE e.[table] = 'topics' AND e.name = 'Condition'"));

			// Posted because the properties dialog is modal.
			_w.Post(m => MainWindow.PerformClick(MainWindow.Ribbon(m).Tabs["Topics"].Groups["TopicProperties"].Items["TopicProperties"]));
			Form dlg = _w.WaitForm("D2HTopicForm");
			Assert.Equal("Audience:Expert", _w.Run(m => ((Control)Get(Get(dlg, "PropertiesPage"), "_cmbAttributes")).Text));
			_w.Run(m => dlg.Close());
		}

		/// <summary>
		/// Lists every second-level node of the Styles dialog's first tree, sorted, and compares
		/// the list with the styles table sorted by name.
		/// </summary>
		protected void ProjectStylesAreListed()
		{
			_w.Post(m => MainWindow.PerformClick(MainWindow.Ribbon(m).Tabs["Project"].Groups["Project"].Items["Styles"]));
			Form dlg = _w.WaitForm("D2HStylesForm");
			string[] listed = _w.Run(m =>
			{
				// Top-level nodes group the styles; only their children are style names.
				string[] names = MainWindow.Descendants(dlg).OfType<TreeView>().First().Nodes.Cast<TreeNode>()
					.SelectMany(n => n.Nodes.Cast<TreeNode>()).Select(n => n.Text).OrderBy(n => n).ToArray();
				dlg.Close();
				return names;
			});
			// Checks that the list is not empty, so an empty tree and an empty table cannot pass
			// by matching.
			Assert.NotEmpty(listed);
			Assert.Equal(Query("SELECT name FROM styles ORDER BY name"), listed);
		}

		/// <summary>
		/// Edits the h1 rule's text colour through the CSS collection editor and its rule editor,
		/// then checks the saved source style sheet.
		/// </summary>
		protected void StyleSheetRuleIsChangedInTheCssEditorAndSaved()
		{
			_w.Post(m => MainWindow.PerformClick(((C1.Win.C1Ribbon.RibbonMenu)MainWindow.Ribbon(m).Tabs["Home"].Groups["Documents"].Items["SourceCSS"])
				.Items["EditCSSorTemplate"]));
			// Posted clicks leave this thread free to wait for each modal form in turn.
			Form dlg = _w.WaitForm("StyleRulesCollectionEditorForm");
			_w.Post(m =>
			{
				// The collection editor is the dialog's first control.
				Control list = dlg.Controls[0];
				((ListView)Get(list, "_list")).Items.Cast<ListViewItem>().First(i => Get(i.Tag, "SelectorText").Equals("h1")).Selected = true;
				// The toolbar handler receives the Edit button as the clicked item. It opens the
				// rule editor modally, which is why this step is posted.
				Call(list, "_toolStrip_ItemClicked", list, new ToolStripItemClickedEventArgs((ToolStripItem)Get(list, "_btnEdit")));
			});
			Form editor = _w.WaitForm("RuleStyleEditor");
			_w.Run(m =>
			{
				// PropertyValue is set by reflection on the colour picker; the editor's OK then
				// applies it to the rule.
				Get(editor, "_colorPickerStylePropertyControlTextColor").GetType().GetProperty("PropertyValue")
					.SetValue(Get(editor, "_colorPickerStylePropertyControlTextColor"), "red", null);
				((Button)Get(editor, "buttonOK")).PerformClick();
			});
			_w.Run(m => dlg.Close());
			string css = File.ReadAllText(Path.Combine(Path.GetDirectoryName(_file), "DefaultCSSFiles", "C1H_Source_full.css"));
			// The rule must start a line as "h1 {" and contain "color: red;" before its closing
			// brace.
			Assert.Matches(@"\nh1 \{[^}]*color: red;", css);
		}

		// Answers the message box the window shows (its text checked) with a button.
		void Answer(string text, string button)
		{
			// Waits for the window's message box, checks its text field, then presses the button
			// whose text matches.
			Form box = _w.WaitForm("MessageBoxForm");
			_w.Run(m =>
			{
				Assert.Equal(text, Get(box, "msgbox_text"));
				box.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
			});
		}

		/// <summary>
		/// Returns the first column of every row as a string. A fresh connection each time reads
		/// what the window has written to the file.
		/// </summary>
		string[] Query(string sql)
		{
			List<string> values = new List<string>();
			using (var connection = new Mono.Data.Sqlite.SqliteConnection("Data Source=" + _file))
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

		/// <summary>
		/// Walks from the runtime type up to object with DeclaredOnly, so private members declared
		/// by base classes are found. A field wins over a property of the same name on the same
		/// type, and MissingMemberException is thrown when neither exists anywhere.
		/// </summary>
		internal static object Get(object o, string name)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
				FieldInfo f = t.GetField(name, flags);
				if (f != null)
					return f.GetValue(o);
				PropertyInfo p = t.GetProperty(name, flags);
				if (p != null)
					return p.GetValue(o, null);
			}
			throw new MissingMemberException(o.GetType().Name, name);
		}

		/// <summary>
		/// Matches on name and parameter count only, starting from the most derived type, and
		/// invokes the first match. Overloads with the same count are not told apart.
		/// </summary>
		internal static object Call(object o, string name, params object[] args)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == args.Length)
						return m.Invoke(o, args);
			throw new MissingMethodException(o.GetType().Name, name);
		}
	}

	/// <summary>
	/// Each class holds one Fact, so the base constructor gives that single job its own window and
	/// project.
	/// </summary>
	public class TargetJobTests : ProjectDesignJobs
	{
		[Fact]
		public void Job() { TargetOfEachTypeIsAddedWithItsFolderBaseNameAndTheme(); }
	}

	public class SelfBrandedTargetJobTests : ProjectDesignJobs
	{
		[Fact]
		public void Job() { SelfBrandedHelp3TargetKeepsItsOwnTheme(); }
	}

	public class ActiveTargetJobTests : ProjectDesignJobs
	{
		[Fact]
		public void Job() { ActiveTargetSwitchesFromTheRibbon(); }
	}

	public class WindowJobTests : ProjectDesignJobs
	{
		[Fact]
		public void Job() { WindowIsAddedAndRenamed(); }
	}

	public class VariableJobTests : ProjectDesignJobs
	{
		[Fact]
		public void Job() { VariableIsAddedChangedAndRemoved(); }
	}

	public class EmptyVariableNameJobTests : ProjectDesignJobs
	{
		[Fact]
		public void Job() { EmptyVariableNameIsRefused(); }
	}

	public class AttributeJobTests : ProjectDesignJobs
	{
		[Fact]
		public void Job() { AttributeIsDefinedWithItsValues(); }
	}

	public class TopicConditionJobTests : ProjectDesignJobs
	{
		[Fact]
		public void Job() { ConditionIsSetOnATopicAndShownInItsProperties(); }
	}

	public class ProjectStylesJobTests : ProjectDesignJobs
	{
		[Fact]
		public void Job() { ProjectStylesAreListed(); }
	}

	public class CssEditorJobTests : ProjectDesignJobs
	{
		[Fact]
		public void Job() { StyleSheetRuleIsChangedInTheCssEditorAndSaved(); }
	}
}
