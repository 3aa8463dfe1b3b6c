/*
 * Drives the library's modal WinForms dialogs the way a user would. WithDialog starts a Forms
 * timer and then makes the blocking library call. The dialog's modal loop keeps pumping messages,
 * so the timer's Tick still fires. Tick finds the form by its type name and hands it to an action
 * that fills fields and clicks buttons, which closes the dialog and lets the call return its
 * result. Assertions can run inside that action, because any exception it throws is captured and
 * rethrown once the call has returned.
 */
extern alias dialogs;
using System;
using System.Reflection;
using System.Windows.Forms;
using dialogs::C1.D2HML.Gui;
using Xunit;

namespace D2H.Tests
{
	/// <summary>
	/// The authoring dialogs (004) as a host calls them: each dialog is opened by the library's
	/// own call and worked by a timer that finds it among the open forms, as a user would.
	/// </summary>
	public class DialogsTests
	{
		/// <summary>Runs call while act works the first visible form of the given type it opens.</summary>
		private static T WithDialog<T>(string formType, Action<Form> act, Func<T> call)
		{
			// An exception thrown inside Tick would surface in the dialog's message loop rather
			// than in the test, so it is kept here and rethrown after call returns.
			Exception error = null;
			using (Timer timer = new Timer())
			{
				// The timer polls every 200 ms until the dialog is open and shown.
				timer.Interval = 200;
				timer.Tick += delegate
				{
					foreach (Form form in Application.OpenForms)
					{
						// A form of the right type that is not yet visible is skipped and tried
						// again on a later tick.
						if (form.GetType().Name != formType || !form.Visible)
							continue;
						// The timer stops before act runs, so the action works the form only once
						// even if act pumps messages and a later tick would fire.
						timer.Stop();
						try { act(form); }
						catch (Exception e) { error = e; form.DialogResult = DialogResult.Abort; }
						return;
					}
				};
				timer.Start();
				T result = call();
				if (error != null)
					throw error;
				return result;
			}
		}

		private static Control Find(Control parent, string name)
		{
			// Find searches all nested controls; when no control has the name, indexing the empty
			// array throws and fails the test.
			return parent.Controls.Find(name, true)[0];
		}

		private static void Click(Control parent, string name)
		{
			((Button)Find(parent, name)).PerformClick();
		}

		private static ID2HMLLink TopicLink(Action<Form> act)
		{
			Dialogs dialogs = new Dialogs();
			dialogs.Document = "Guide.doc";
			// Text before '|' is the link text and the rest is its properties; the dialog rewrites
			// the properties from what the user enters.
			return WithDialog("TopicLinkDialog", act, () => dialogs.GetTopicLink("see Installing|tag=Installing",
				string.Empty, DisplayProperties.Visible, false, false, true));
		}

		private static ID2HMLLink Condition(Action<Form> act)
		{
			return WithDialog("CollectionDialog", act, () => new Dialogs().GetCondition(
				"Only on the web|platform=htmlhelp;target=Web", string.Empty, DisplayProperties.Visible, false, true));
		}

		[Fact]
		public void TopicLinkDialogReturnsTheChosenTopic()
		{
			ID2HMLLink link = TopicLink(form =>
			{
				Find(form, "textBoxTopic").Text = "Using_the_Editor";
				Click(form, "buttonOK");
			});
			Assert.Equal("see Installing", link.Text);
			// The leading '|' stays on Properties, and the tag now names the topic typed into the
			// dialog.
			Assert.Equal("|tag=Using_the_Editor", link.Properties);
		}

		[Fact]
		public void TopicLinkDialogWritesTheDefaultTopicOfADocument()
		{
			// A link to a document with no topic names the document's default topic.
			ID2HMLLink link = TopicLink(form =>
			{
				Find(form, "textBoxTopic").Text = string.Empty;
				((CheckBox)Find(form, "checkBoxDocument")).Checked = true;
				Find(form, "textBoxDocument").Text = "Setup.doc";
				Click(form, "buttonOK");
			});
			Assert.Contains("tag=d2hmlDefault", link.Properties);
			Assert.Contains("document=Setup.doc", link.Properties);
		}

		[Fact]
		public void TopicLinkDialogCancelReturnsNoLink()
		{
			Assert.Null(TopicLink(form => Click(form, "buttonCancel")));
		}

		[Fact]
		public void ConditionDialogReturnsTheConditionsKept()
		{
			ID2HMLLink link = Condition(form =>
			{
				Control conditions = Find(form, "conditionView");
				ListView list = (ListView)Find(conditions, "listView");
				Assert.Equal(2, list.Items.Count);
				// Of the two conditions, item 1 is the target=Web one; it is both selected and
				// focused before Delete is clicked, which leaves only platform=htmlhelp.
				list.Items[1].Selected = true;
				list.FocusedItem = list.Items[1];
				Click(conditions, "buttonDelete");
				Click(form, "buttonOK");
			});
			Assert.Equal("Only on the web", link.Text);
			Assert.Equal("|platform=htmlhelp", link.Properties);
		}

		[Fact]
		public void ConditionDialogKeepsATargetNamedWithPluses()
		{
			// a help target's name with pluses, escaped in the list
			ID2HMLLink link = WithDialog("CollectionDialog", form =>
			{
				Assert.Equal(2, ((ListView)Find(Find(form, "conditionView"), "listView")).Items.Count);
				Click(form, "buttonOK");
			}, () => new Dialogs().GetCondition(@"For C++|platform=htmlhelp;target=C\+\+ Reference", string.Empty, DisplayProperties.Visible, false, true));
			Assert.Equal(@"|platform=htmlhelp;target=C\+\+ Reference", link.Properties);
		}

		[Fact]
		public void ConditionDialogCancelReturnsNoLink()
		{
			Assert.Null(Condition(form => Click(form, "buttonCancel")));
		}

		[Fact]
		public void ConditionDialogAddsTheSelectedPlatform()
		{
			ConditionView view = new ConditionView();
			// The Behavior property and its enum type are looked up at run time, and the value is
			// parsed from its member name.
			PropertyInfo behavior = view.GetType().GetProperty("Behavior");
			behavior.SetValue(view, Enum.Parse(behavior.PropertyType, "d2hBehaviorConditionalText"));
			DialogResult result = WithDialog("ConditionDialog", form =>
			{
				ListView platforms = (ListView)Find(form, "listPlatforms");
				foreach (ListViewItem item in platforms.Items)
					item.Selected = (string)item.Tag == "winhelp";
				Click(form, "buttonOK");
			}, () => view.AddItem(null));
			Assert.Equal(DialogResult.OK, result);
			// GetItems returns the conditions with a leading '|', which is trimmed before
			// comparing.
			Assert.Equal("platform=winhelp", view.GetItems().TrimStart('|'));

			// Opened again, the dialog restores its saved target list, whose first entry is still its default.
			string first = null;
			WithDialog("ConditionDialog", form =>
			{
				// The combo box sits inside the userViewTargets control, so it is found by two
				// nested searches.
				first = (string)((ComboBox)Find(Find(form, "userViewTargets"), "comboBox")).Items[0];
				Click(form, "buttonCancel");
			}, () => view.AddItem(null));
			Assert.Equal("(None)", first);
		}
	}
}
