/*
 * Builds a project file with two documents (intro and Footer), opens it through a COM-activated
 * engine application, and drives three of the engine's dialog screens: the variables tab, the
 * context editor and the auxiliary files tab. Modal dialogs are answered by a WinForms timer that
 * hands the newest visible form the next queued answer, so each test must enqueue its answers
 * before the call that opens the dialog, in the order the forms come up. An exception thrown
 * inside an answer is kept in _error and its form is aborted, so the modal call returns and the
 * test can rethrow. Results are checked with direct SQL on the project file.
 */
extern alias main;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using C1.D2H.Gui.H20CtxtStrings;
using C1.D2H.Gui.MainGUI;
using C1.D2H.Multiuser;
using C1.D2H.Multiuser.VersionControl;
using C1.Util;
using Mono.Data.Sqlite;
using Xunit;
using CSSType = main::DocToHelpUI.CSSType;
using D2HProject = main::DocToHelpUI.D2HProject;

namespace D2H.Tests
{
	/// <summary>
	/// The dialogs the build engine shows on its own objects (006: variables, auxiliary files, context strings), on
	/// the engine stand-in's application object as ComActivation makes it, over a project the main program's classes
	/// make. Each dialog is worked through its own handlers; modal forms are answered by a timer as they come up.
	/// </summary>
	public class EngineDialogsTests : IDisposable
	{
		/// <summary>
		/// Each test instance gets its own temp folder; Dispose deletes it, together with the
		/// "-server" folder that the shared-project test creates next to it.
		/// </summary>
		readonly string _dir = Path.Combine(Path.GetTempPath(), "d2h-dialogs-" + Guid.NewGuid().ToString("N"));
		readonly string _fileName;
		readonly DocToHelp.Application _d2h;
		/// <summary>
		/// This is a System.Windows.Forms timer, so it ticks on the UI thread while a modal dialog
		/// pumps messages, and that is what lets answers reach forms opened by blocking calls.
		/// </summary>
		readonly Timer _timer = new Timer { Interval = 100 };
		readonly Queue<Action<Form>> _answers = new Queue<Action<Form>>();
		/// <summary>
		/// Holds each answered form as "TypeName: caption". The variables test counts the entries
		/// to prove the refusal message box appeared.
		/// </summary>
		readonly List<string> _shown = new List<string>();
		Exception _error;

		public EngineDialogsTests()
		{
			Directory.CreateDirectory(Path.Combine(_dir, "Documents"));
			_fileName = Path.Combine(_dir, "Guide.d2h");
			using (D2HProject project = new D2HProject())
			{
				// CreateProjectDatabase reports success as 1.
				Assert.Equal(1, project.CreateProjectDatabase(_fileName, CSSType.Max));
				project.Open(_fileName);
				foreach (string name in new[] { "intro", "Footer" })
				{
					string file = Path.Combine(_dir, "Documents", name + ".xml");
					File.WriteAllText(file, "<html xmlns=\"http://www.w3.org/1999/xhtml\"><head><title>" + name + "</title></head><body><h1>" + name + "</h1></body></html>");
					Assert.NotNull(project.Documents.Add(file, true, 1, null, null));
				}
				// The project is saved and closed before the SQL edits below, so those edits land
				// in the file the engine opens afterwards.
				project.SaveChanges(false);
				project.Close();
			}
			// Marks Footer as a variable document; the variables tab's rich list is expected to
			// show exactly this file.
			Sql("UPDATE [files] SET [variable]=1 WHERE [name] LIKE '%Footer.xml'");
			// Gives intro.xml a topic titled Introduction for the context-string test.
			Sql("INSERT INTO [topics] ([title], [file]) SELECT 'Introduction', [id] FROM [files] WHERE [name] LIKE '%intro.xml'");
			_d2h = (DocToHelp.Application)ComActivation.CreateInstance(typeof(DocToHelp.ApplicationClass));
			_d2h.Open(_fileName);
			// The newest open form gets the next answer (message boxes included).
			_timer.Tick += delegate
			{
				// The check on the exact type Form skips the plain host forms the tests create, so
				// only dialogs and message boxes get answers.
				Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.GetType() != typeof(Form));
				if (form == null || _answers.Count == 0)
					return;
				_shown.Add(form.GetType().Name + ": " + form.Text);
				// Answered after the tick, so that a message box the answer raises gets its own.
				Action<Form> answer = _answers.Dequeue();
				form.BeginInvoke((MethodInvoker)delegate
				{
					try { answer(form); }
					catch (Exception e) { _error = e; Answer(form, DialogResult.Abort); }
				});
			};
			_timer.Start();
		}

		public void Dispose()
		{
			_timer.Dispose();
			_d2h.Quit();
			Directory.Delete(_dir, true);
			if (Directory.Exists(_dir + "-server"))
				Directory.Delete(_dir + "-server", true);
		}

		/// <summary>
		/// Opens a fresh connection for each call and returns the first column of the first row.
		/// SQLite returns count(*) as a long, hence the 0L below.
		/// </summary>
		object Sql(string sql)
		{
			using (SqliteConnection c = new SqliteConnection("Data Source=" + _fileName))
			{
				c.Open();
				using (SqliteCommand command = new SqliteCommand(sql, c))
					return command.ExecuteScalar();
			}
		}

		static void Answer(Form form, DialogResult result)
		{
			form.DialogResult = result;
			form.Close();
		}

		/// <summary>
		/// Reads a private instance field by reflection. A wrong name makes GetField return null,
		/// so the call throws.
		/// </summary>
		static T Field<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
		}

		static void Do(VariablesTab tab, string action)
		{
			// Runs the tab's private DoAction with the command name, as its buttons would.
			typeof(VariablesTab).GetMethod("DoAction", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tab, new object[] { action });
		}

		/// <summary>
		/// Returns an answer for the variable dialog: it fills in the name and text, then presses
		/// OK.
		/// </summary>
		static Action<Form> Variable(string name, string text)
		{
			return form =>
			{
				Field<TextBox>(form, "_txtName").Text = name;
				Field<TextBox>(form, "_txtText").Text = text;
				Field<Button>(form, "_btnOK").PerformClick();
			};
		}

		[Fact]
		public void VariablesAreAddedChangedAndRemovedThroughTheTab()
		{
			using (Form host = new Form())
			{
				VariablesTab tab = new VariablesTab();
				host.Controls.Add(tab);
				host.Show();
				tab.Init(_d2h, null);
				ListView richList = Field<ListView>(tab, "lvRichVars");
				Assert.Equal(Path.Combine(_dir, "Documents", "Footer.xml"), richList.Items.Cast<ListViewItem>().Single().Text);

				// An empty name is refused (the dialog stays open after its message), then the variable is added.
				_answers.Enqueue(Variable(" ", "1.0"));
				_answers.Enqueue(box => Answer(box, DialogResult.OK));
				_answers.Enqueue(Variable("Version", "1.0"));
				Do(tab, "Add");
				// Three forms were answered: the dialog with a blank name, the message box
				// refusing it, and the same dialog again with Version.
				Assert.Equal(3, _shown.Count);
				Assert.Equal("1.0", Sql("SELECT [text] FROM [variables] WHERE [name]='Version'"));

				_answers.Enqueue(Variable("Version", "2.0"));
				Do(tab, "Modify");
				Assert.Equal("2.0", Sql("SELECT [text] FROM [variables] WHERE [name]='Version'"));
				Assert.Equal("2.0", Field<ListView>(tab, "lwItems").Items[0].SubItems[1].Text);

				// Yes confirms the removal prompt.
				_answers.Enqueue(box => Answer(box, DialogResult.Yes));
				Do(tab, "Remove");
				Assert.Equal(0L, Sql("SELECT count(*) FROM [variables]"));
			}
		}

		[Fact]
		public void ContextStringIsAddedAndAttachedToTheTopic()
		{
			object project = _d2h.ActiveProject;
			int topic = Convert.ToInt32(Sql("SELECT [id] FROM [topics] WHERE [title]='Introduction'"));
			// With no context yet, the tree editor opens: its OK makes the tree's root.
			_answers.Enqueue(form => Field<Button>(form, "cmdOk").PerformClick());
			new ContextEditor().Show(project, IntPtr.Zero, topic, string.Empty);
			// GetSiblings("") returns the names under the empty path, which here is only the new
			// root.
			Assert.Equal("(Root)", _d2h.ActiveProject.GetSiblings(""));

			// The context editor adds a context under the root (confirmed) and attaches it to the topic.
			ContextEditor editor = new ContextEditor();
			_answers.Enqueue(form =>
			{
				ListBox levels = Field<ListBox>(form, "lstContext");
				levels.SelectedIndex = levels.Items.Count - 1;
				Field<ComboBox>(form, "cbContextName").Text = "Overview";
				// This answer is queued from inside the running answer, so it waits for the
				// confirmation box that cmdAdd raises while its click is still running.
				_answers.Enqueue(box => Answer(box, DialogResult.Yes));
				Field<Button>(form, "cmdAdd").PerformClick();
				Field<Button>(form, "cmdOk").PerformClick();
			});
			string context = editor.Show(project, IntPtr.Zero, topic, string.Empty);
			// Rethrows an exception caught on the UI thread, which would otherwise show up only as
			// an aborted form.
			if (_error != null) throw _error;
			Assert.False(editor.cancelled());
			Assert.Equal("(Root).Overview", context);
			Assert.Equal("(Root).Overview", Sql("SELECT [value] FROM [extender] WHERE [table]='topics' AND [name]='ContextString' AND [id]=" + topic));
			// GetSiblingsEx gives each child as name!topicId, so the new context is tied to the
			// Introduction topic.
			Assert.Equal("Overview!" + topic, _d2h.ActiveProject.GetSiblingsEx("(Root)"));

			// Changed to a context another topic has, the string is refused: the topic keeps the one it had.
			_d2h.ActiveProject.AddSibling("Setup", "(Root)", Convert.ToInt32(Sql("SELECT [id] FROM [topics] WHERE [title]='Footer'")));
			// Sequence traced: the drop-down is filled, Setup is chosen, and OK raises a refusal
			// box (answered OK). The editor stays open and is then cancelled, so cancelled() is
			// true and the stored string is unchanged.
			_answers.Enqueue(form =>
			{
				ComboBox name = Field<ComboBox>(form, "cbContextName");
				form.GetType().GetMethod("cbContextName_DropDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { name, EventArgs.Empty });
				name.SelectedItem = "Setup";
				form.GetType().GetMethod("cbContextName_SelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { name, EventArgs.Empty });
				_answers.Enqueue(box => Answer(box, DialogResult.OK));
				_answers.Enqueue(f => Field<Button>(f, "cmdCancel").PerformClick());
				Field<Button>(form, "cmdOk").PerformClick();
			});
			editor.Show(project, IntPtr.Zero, topic, context);
			if (_error != null) throw _error;
			Assert.True(editor.cancelled());
			Assert.Equal("(Root).Overview", Sql("SELECT [value] FROM [extender] WHERE [table]='topics' AND [name]='ContextString' AND [id]=" + topic));
		}

		[Fact]
		public void AuxiliaryFilesOfASharedProjectAreListed()
		{
			// Shared to a folder as the team library does it, then opened as the engine's host opens it.
			TeamTracer tracer = new TeamTracer();
			TransportSettings settings = MultiuserTests.Settings(ServerLocation.SharedFolder, _dir + "-server", _dir);
			ProjectSynchronizer share = new ProjectSynchronizer("Guide.d2h", settings, tracer);
			// Each assertion message carries the tracer's messages, so a failed share shows why.
			Assert.True(share.Transport.CreateFolder(string.Empty), string.Join("\n", tracer.Messages));
			Assert.True(share.Upload(DocumentsMode.Exclusive, new RepositorySettings()), string.Join("\n", tracer.Messages));
			// The team settings are saved under the project folder's D2HTeamInfo subfolder, and
			// the MultiAuthor property is set next, before the project is opened as a team
			// project.
			settings.Save(Path.Combine(_dir, "D2HTeamInfo\\TeamSettings"));
			Sql("INSERT INTO [properties] ([name], [value]) VALUES ('MultiAuthor', '1')");
			using (Form host = new Form())
			{
				host.Show();
				bool open;
				IVersionControlProject team = VersionControlProvider.OpenProject((ID2HProject)_d2h.ActiveProject, host, true, out open);
				Assert.NotNull(team);
				AuxiliaryFilesTab tab = new AuxiliaryFilesTab();
				host.Controls.Add(tab);
				tab.Init(_d2h, team);
				tab.RefreshView(false, true);
				string[] documents = Field<ListView>(tab, "lvDocFiles").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
				// Documents are listed by file name only, not by full path.
				Assert.Contains("intro.xml", documents);
			}
		}
	}
}
