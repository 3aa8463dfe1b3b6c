using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using ActivationService;
using C1.D2H.TrueHelp;
using C1.D2H.Updater;
using Xunit;

namespace D2H.Tests
{
	/// <summary>
	/// The activation wizard (006) wired, as the program wires it, to the activation service; here the
	/// service is the stand-in that refuses every serial number.
	/// </summary>
	public class ActivationTests
	{
		[Fact]
		public void OnlineActivationIsRefusedAndNothingIsActivated()
		{
			LicenseServer server = new LicenseServer();
			TrueHelpContext context = new TrueHelpContext();
			context.ActivateMethod = server.Activate;
			context.DeactivateMethod = server.Deactivate;
			List<string> messages = new List<string>();
			bool successShown = false;

			using (frmActivationMain wizard = new frmActivationMain(context, string.Empty, 30, false))
			{
				int step = 0;
				Timer timer = new Timer();
				timer.Interval = 300;
				timer.Tick += delegate
				{
					foreach (Form form in Application.OpenForms)
					{
						if (form is frmActivationSuccess)
							successShown = true;
						if (form != wizard)
						{
							messages.Add(Texts(form));
							form.DialogResult = DialogResult.Yes;
							return;
						}
					}
					// Each step runs after the tick returns, so that the message boxes it opens get their answer.
					int current = step++;
					wizard.BeginInvoke(new MethodInvoker(delegate
					{
						if (current == 0)
							Field<Button>(wizard, "btnNext").PerformClick();
						else if (current == 1)
							Field<TextBox>(wizard, "textBoxPK").Text = "01-2345-6789-0123";
						else if (current == 2)
							Field<Button>(wizard, "btnNext").PerformClick();
						else
							wizard.Close();
					}));
				};
				timer.Start();
				wizard.ShowDialog();
				timer.Dispose();

				Assert.Equal(0, wizard.ReturnCode);
			}
			Assert.False(successShown);
			Assert.Contains(messages, m => m.Contains("Error in activation. Error code: 88000005"));
		}

		private static T Field<T>(Form form, string name)
		{
			return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		/// <summary>The texts a form shows; a message box of Mono's Windows Forms keeps its message in a field.</summary>
		private static string Texts(Control control)
		{
			string text = control.Text;
			FieldInfo message = control.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
			if (message != null)
				text += " " + message.GetValue(control);
			foreach (Control child in control.Controls)
				text += " " + Texts(child);
			return text;
		}
	}
}
