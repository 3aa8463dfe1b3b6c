extern alias main;

using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Xunit;
using C1Editor = C1.Win.C1Editor.C1Editor;
using HyperlinkEditorForm = main::DocToHelpUI.HyperlinkEditorForm;
using XHTMLSupport = main::DocToHelpUI.XHTMLSupport;
using XHTMLTagIndexes = C1.Win.C1Editor.XHTMLTagIndexes;
using XhtmlType = C1.Win.C1Editor.XhtmlType;

namespace D2H.Tests
{
	/// <summary>
	/// The topic editor: a link put in an XHTML topic file through the editor's hyperlink dialog, as the ribbon's
	/// external-link button opens it, is in the file once the editor saved it.
	/// XHTMLEditor itself needs the main window: Open loads the file only for the main window's project, and
	/// each selection change in the design view sets the main window's style gallery; the main window stays
	/// closed behind its licence check. So the test takes the editor control XHTMLEditor holds, set up as
	/// XHTMLEditor sets it up (its hyperlink dialog and its XHTML support).
	/// </summary>
	public class XHTMLEditorTests : IDisposable
	{
		const string Xhtml = "http://www.w3.org/1999/xhtml";
		readonly string _dir = Path.Combine(Path.GetTempPath(), "d2h-editor-" + Guid.NewGuid().ToString("N"));

		public XHTMLEditorTests()
		{
			Directory.CreateDirectory(_dir);
		}

		public void Dispose()
		{
			Directory.Delete(_dir, true);
		}

		[Fact]
		public void LinkInsertedThroughTheHyperlinkDialogIsSavedInTheTopicFile()
		{
			string fileName = Path.Combine(_dir, "Setup.htm");
			File.WriteAllText(fileName, "<html xmlns=\"" + Xhtml + "\"><head><title>Setup</title></head>"
				+ "<body><h1>Setup</h1><p>Read the <b>download page</b> first.</p></body></html>");

			using (Form form = new Form())
			{
				C1Editor editor = new C1Editor();
				editor.Dock = DockStyle.Fill;
				editor.XmlExtensions = "<custom-elements></custom-elements>";
				editor.XhtmlType = XhtmlType.Transitional;
				editor.CustomDialogs.HyperlinkDialog = new HyperlinkEditorForm();
				XHTMLSupport support = new XHTMLSupport(editor);
				form.Controls.Add(editor);
				form.Show();
				Assert.True(editor.LoadXml(fileName, false, null));
				support.FileName = fileName;

				// select the bold words as the tag bar does, then the ribbon's external link: the dialog takes
				// an address and makes the selection a link
				support.EditorSelectNode(editor.Document.GetElementsByTagName("b")[0]);
				Assert.Equal("download page", editor.Selection.Text);
				Form dialog = editor.CustomDialogs.HyperlinkDialog;
				dialog.Shown += delegate
				{
					TextBox[] fields = FindTextBoxes(dialog).ToArray();
					Assert.Equal("download page", fields[0].Text);
					fields[1].Text = "download.htm";
					((Button)dialog.AcceptButton).PerformClick();
				};
				editor.ProcessItem(XHTMLTagIndexes.Anchor);
				Assert.Equal(DialogResult.OK, dialog.DialogResult);

				Assert.True(editor.SaveAs(support.FileName));
			}

			XmlDocument saved = new XmlDocument();
			saved.Load(fileName);
			XmlNamespaceManager ns = new XmlNamespaceManager(saved.NameTable);
			ns.AddNamespace("x", Xhtml);
			XmlElement link = (XmlElement)saved.SelectSingleNode("//x:p//x:a", ns);
			Assert.NotNull(link);
			Assert.Equal("download.htm", link.GetAttribute("href"));
			Assert.Equal("download page", link.InnerText);
			Assert.Equal("Read the download page first.", saved.SelectSingleNode("//x:p", ns).InnerText);
			Assert.Equal("Setup", saved.SelectSingleNode("//x:h1", ns).InnerText);
		}

		// the dialog's text fields in the order it shows them: text, address, title
		static List<TextBox> FindTextBoxes(Control parent)
		{
			List<TextBox> boxes = new List<TextBox>();
			foreach (Control c in parent.Controls)
			{
				if (c is TextBox)
					boxes.Add((TextBox)c);
				boxes.AddRange(FindTextBoxes(c));
			}
			return boxes;
		}
	}
}
