using System;
using System.Windows.Forms;
using C1.D2HML.Gui;

namespace DialogsExample
{
	/// <summary>
	/// Opens the topic link dialog on a link to one of a few topics made here, then the condition
	/// dialog on a hot spot with a few conditions made here, and prints what the user chose.
	/// </summary>
	static class Program
	{
		static readonly string[] Topics = { "Introduction", "Installing", "Using_the_Editor" };
		static readonly string[] Conditions = { "platform=htmlhelp+nethelp", "target=Web", "attribute=Audience:Beginner" };

		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Console.WriteLine("Topics: " + string.Join(", ", Topics));
			Console.WriteLine("Conditions: " + string.Join("; ", Conditions));

			Dialogs dialogs = new Dialogs();
			dialogs.Document = "Guide.doc";
			ID2HMLLink link = dialogs.GetTopicLink("see " + Topics[1] + "|tag=" + Topics[1], string.Empty,
				DisplayProperties.Visible, false, false, true);
			Console.WriteLine(link == null ? "Topic link: cancelled"
				: "Topic link: text '" + link.Text + "', properties '" + link.Properties + "'");

			ID2HMLLink condition = dialogs.GetCondition("Only on the web|" + string.Join(";", Conditions), string.Empty,
				DisplayProperties.Visible, false, true);
			Console.WriteLine(condition == null ? "Condition: cancelled"
				: "Condition: text '" + condition.Text + "', properties '" + condition.Properties + "'");
		}
	}
}
