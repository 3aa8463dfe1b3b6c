/*
 * Tests the theme editor and theme upgrade on a copy of the shipped themes in a temp folder. The
 * constructor registers that folder as the install location under HKLM, and keeps the previous
 * value for Dispose to restore, or to delete the key if there was none. Drive runs a modal editor
 * call while a 300 ms timer on the same thread answers message boxes and hands the editor dialog
 * to scripted steps, one per tick. Click and Type act on the dialog's private tree and controls.
 * Results are read back through Theme.GetProperties and from the files rebuilt in the theme's
 * Theme folder.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using C1.D2H.Gui.Themes;
using Microsoft.Win32;
using Xunit;

namespace D2H.Tests
{
	/// <summary>
	/// The theme editor (006) on a copy of the NetHelp theme installed with the program: the installation key
	/// points at a folder holding Themes/NetHelp/Default.
	/// </summary>
	public class ThemesTests : IDisposable
	{
		private const string InstallKey = @"SOFTWARE\VelteNor\Doc-To-Help\Installation";
		private readonly string _install;
		private readonly string _previousInstall;

		public ThemesTests()
		{
			// A missing key, or a value that is not a string, leaves _previousInstall null, and
			// Dispose then deletes the key.
			using (RegistryKey key = Registry.LocalMachine.OpenSubKey(InstallKey))
				_previousInstall = key == null ? null : key.GetValue(string.Empty) as string;
			_install = Path.Combine(Path.GetTempPath(), "d2h-themes-" + Guid.NewGuid().ToString("N"));
			// The shipped themes are taken from a Themes folder beside the test assembly.
			string shipped = Path.Combine(Path.GetDirectoryName(typeof(ThemesTests).Assembly.Location), "Themes");
			Theme.Copy(Path.Combine(_install, "Themes"), shipped);
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey(InstallKey))
				key.SetValue(string.Empty, _install);
		}

		public void Dispose()
		{
			// DeleteSubKeyTree with false does not throw if the key is already gone.
			if (_previousInstall == null)
				Registry.LocalMachine.DeleteSubKeyTree(InstallKey, false);
			else
				using (RegistryKey key = Registry.LocalMachine.CreateSubKey(InstallKey))
					key.SetValue(string.Empty, _previousInstall);
			Directory.Delete(_install, true);
		}

		private string ThemeFolder(string name)
		{
			return Path.Combine(Path.Combine(Path.Combine(_install, "Themes"), "NetHelp"), name);
		}

		/// <summary>
		/// Runs the modal call with a timer on the same thread: open message boxes get the given answer, and
		/// each tick hands the open theme dialog to the next step.
		/// </summary>
		private static T Drive<T>(Func<T> modal, DialogResult answer, params Action<Form>[] steps)
		{
			// Counts the steps handed out, so each runs once and in order.
			int step = 0;
			Timer timer = new Timer();
			timer.Interval = 300;
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms)
				{
					// Message boxes are answered first and the tick ends there, so no step runs
					// while a box is open.
					if (form.GetType().Name.Contains("MessageBox"))
					{
						form.DialogResult = answer;
						return;
					}
				}
				// Once every step is used, later ticks only answer message boxes.
				foreach (Form form in Application.OpenForms)
				{
					if (form.GetType().Name == "EditDialog" && step < steps.Length)
					{
						// The step runs after the tick returns, so that message boxes it opens get their answer.
						Action<Form> action = steps[step++];
						Form dialog = form;
						form.BeginInvoke(new MethodInvoker(delegate { action(dialog); }));
						return;
					}
				}
			};
			timer.Start();
			try
			{
				// The ticks are handled in the modal loop that modal() runs; the finally stops the
				// timer even when the call throws.
				return modal();
			}
			finally
			{
				timer.Dispose();
			}
		}

		/// <summary>
		/// Reads a private instance field declared on the dialog's own type; base types are not
		/// searched.
		/// </summary>
		private static T Field<T>(Form dialog, string name)
		{
			return (T)dialog.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
		}

		/// <summary>Clicks a node of the property tree, as the mouse does.</summary>
		internal static void Click(Form dialog, params string[] path)
		{
			TreeView tree = Field<TreeView>(dialog, "treePropView");
			TreeNodeCollection nodes = tree.Nodes;
			TreeNode node = null;
			// Walks the path by node text, keeping the last match at each level. An unknown text
			// leaves node null, and the next line throws.
			foreach (string text in path)
			{
				node = null;
				foreach (TreeNode candidate in nodes)
					if (candidate.Text == text)
						node = candidate;
				nodes = node.Nodes;
			}
			tree.Focus();
			// The tree is focused, then AfterSelectNode is called with the found node.
			dialog.GetType().GetMethod("AfterSelectNode", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(dialog, new object[] { tree, new TreeViewEventArgs(node, TreeViewAction.Unknown) });
		}

		internal static void Type(Form dialog, string control, string text)
		{
			Control c = Field<Control>(dialog, control);
			// The control is focused before its text is set, as typing into it would do.
			c.Focus();
			c.Text = text;
		}

		private static Data.CommandRow Command(Data data, string name)
		{
			// Commands are keyed by the path Navigator/Commands/name.
			return data.Command.FindByNode(Path.Combine(Path.Combine("Navigator", "Commands"), name));
		}

		[Fact]
		public void EditorSavesColourAndToolbarCommandAndRebuildsTheme()
		{
			string folder = ThemeFolder("Default");
			// The steps set the contents background, rename the Contents command to Topics, and
			// press OK; any message box is answered OK.
			bool saved = Drive(() => new ThemeEditor().Edit(folder), DialogResult.OK,
				d => { Click(d, "Table of Contents", "Background"); Type(d, "backColor", "#FF0000"); },
				d => { Click(d, "Toolbars", "Commands", "Contents"); Type(d, "selectorName", "Topics"); },
				d => { ((Button)d.AcceptButton).Focus(); ((Button)d.AcceptButton).PerformClick(); });

			Assert.True(saved);
			Data data = Theme.GetProperties(folder);
			// The typed #FF0000 is expected back as the colour name Red, both in the data and in
			// toc.css.
			Assert.Equal("Red", data.Background.FindByNode(Path.Combine("Contents", "Background")).Color);
			Assert.Equal("Topics", Command(data, "Contents").Name);
			// Previous shows that commands not edited keep their names.
			Assert.Equal("Previous", Command(data, "Previous").Name);
			Assert.Contains("background-color: Red", File.ReadAllText(Path.Combine(Path.Combine(folder, "Theme"), "toc.css")));
			string navigator = File.ReadAllText(Path.Combine(Path.Combine(folder, "Theme"), "navigator.htm"));
			Assert.Contains(">Topics<", navigator);
			Assert.Contains(">Previous<", navigator);
		}

		[Fact]
		public void EditorCancelKeepsTheTheme()
		{
			string folder = ThemeFolder("Default");
			string before = File.ReadAllText(Path.Combine(folder, "properties.xml"));
			bool saved = Drive(() => new ThemeEditor().Edit(folder), DialogResult.OK,
				d => { Click(d, "Toolbars", "Commands", "Contents"); Type(d, "selectorName", "Topics"); },
				d => ((Button)d.CancelButton).PerformClick());

			Assert.False(saved);
			Assert.Equal(before, File.ReadAllText(Path.Combine(folder, "properties.xml")));
			// Cancel writes nothing and builds no Theme folder.
			Assert.False(Directory.Exists(Path.Combine(folder, "Theme")));
		}

		/// <summary>An older theme: version 120, written before breadcrumbs, with the old logo caption.</summary>
		private string OlderTheme()
		{
			// A copy of Default made older: version 120, its breadcrumbs row removed, and a Logo
			// command with the old caption.
			string folder = ThemeFolder("Older");
			Theme.Copy(folder, ThemeFolder("Default"));
			Data data = Theme.GetProperties(folder);
			data.Properties.FindByName("Version").Value = "120";
			data.Breadcrumbs.Rows[0].Delete();
			data.Command.AddCommandRow(Path.Combine(Path.Combine("Navigator", "Commands"), "Logo"), 0, false, null, null, null, null, null, null,
				"Doc-To-Help", null, null, null, null, null, false, 0, false, "");
			Theme.SaveChanges(folder, data);
			return folder;
		}

		[Fact]
		public void UpgradeThemeBringsAnOlderThemeUpToDateAndRebuildsIt()
		{
			string folder = OlderTheme();
			// With no steps, only the upgrade's question is answered, with OK.
			bool upgraded = Drive(() => new ThemeEditor().UpgradeTheme(folder, "Older", "Build"), DialogResult.OK);

			Assert.True(upgraded);
			Data data = Theme.GetProperties(folder);
			// The version becomes the current theme version, one breadcrumbs row is back, and the
			// logo caption is the new one.
			Assert.Equal(Theme._htmlThemeVersion.ToString(), data.Properties.FindByName("Version").Value);
			Assert.Equal(1, data.Breadcrumbs.Count);
			Assert.Equal("Powered&nbsp;by&nbsp;Doc-To-Help", Command(data, "Logo").Name);
			Assert.True(File.Exists(Path.Combine(Path.Combine(folder, "Theme"), "navigator.htm")));
		}

		[Fact]
		public void UpgradeThemeDeclinedLeavesTheOlderThemeAsItWas()
		{
			string folder = OlderTheme();
			bool upgraded = Drive(() => new ThemeEditor().UpgradeTheme(folder, "Older", "Build"), DialogResult.Cancel);

			Assert.False(upgraded);
			Data data = Theme.GetProperties(folder);
			Assert.Equal("120", data.Properties.FindByName("Version").Value);
			Assert.Equal(0, data.Breadcrumbs.Count);
			Assert.False(Directory.Exists(Path.Combine(folder, "Theme")));
		}

		[Fact]
		public void UpgradeThemeOfACurrentThemeAsksNothing()
		{
			string folder = ThemeFolder("Default");
			// Any form that opens counts as a question and is cancelled; a current theme must open
			// none, so asked stays false.
			bool asked = false;
			Timer timer = new Timer();
			timer.Interval = 300;
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms)
				{
					asked = true;
					form.DialogResult = DialogResult.Cancel;
					return;
				}
			};
			timer.Start();
			bool upgraded = new ThemeEditor().UpgradeTheme(folder, "Default", "Build");
			timer.Dispose();

			Assert.True(upgraded);
			Assert.False(asked);
		}

		[Fact]
		public void CorruptThemePropertiesAreReported()
		{
			string folder = ThemeFolder("Default");
			// Truncated XML must make GetProperties throw an ApplicationException that wraps the
			// underlying error.
			File.WriteAllText(Path.Combine(folder, "properties.xml"), "<Data><Properties");
			ApplicationException e = Assert.Throws<ApplicationException>(() => Theme.GetProperties(folder));
			Assert.NotNull(e.InnerException);
		}
	}
}
