using C1.Util.Localization;

namespace C1.D2H.Gui.H20CtxtStrings
{
	/// <summary>
	/// Captions, prompts and errors of the Help 2.0 context string editors.
	/// </summary>
	internal class Const
	{
		internal static readonly string DocToHelpName = C1Localizer.GetString("Doc-To-Help");
		/// <summary>Shown for the context whose name is empty.</summary>
		internal static readonly string DefaultContextString = C1Localizer.GetString("(Default)");
		/// <summary>The placeholder root of a tree with several roots; no topic can be attached to it.</summary>
		internal static readonly string DefaultContextName = C1Localizer.GetString("(Root)");
		internal static readonly string DefaultContextRoot = DefaultContextName;
		/// <summary>The name the single root gets.</summary>
		internal static readonly string ContextRootNode = C1Localizer.GetString("Root");
		internal static readonly string EnterContextName = C1Localizer.GetString("Enter a context name.");
		internal static readonly string InvalidContextFormat = C1Localizer.GetString("Invalid context string format.");
		internal static readonly string AddContextQuestion = C1Localizer.GetString("This context does not exist. Do you want to add it?");
		internal static readonly string ErrorCreateRoot = C1Localizer.GetString("The context root could not be created.");
		internal static readonly string ContextMissing = C1Localizer.GetString(" is missing.");
		internal static readonly string ContextIsAttached = C1Localizer.GetString(" is already attached to a topic.");
		internal static readonly string ErrorSettingContext = C1Localizer.GetString("Error setting the context string.");
		internal static readonly string DeleteContextQuestion = C1Localizer.GetString("Are you sure you want to delete the selected context?");
		internal static readonly string ContextNodeExists = C1Localizer.GetString("A context with this name already exists.");
	}
}
