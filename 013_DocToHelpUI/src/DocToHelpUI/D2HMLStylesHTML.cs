/*
 * Style names that a hotspot carries in the editor, as string constants without spaces.
 * D2HMLDialogs maps most of them to spaced names for its dialogs and turns those back by removing
 * spaces. Each mapped constant's value must therefore equal its spaced name with the spaces
 * removed.
 */
namespace DocToHelpUI
{
	public class D2HMLStylesHTML
	{
		public	const string	C1HIndex = "C1HIndex";
		public	const string	C1HIndexInvisible = "C1HIndexInvisible";
		public	const string	C1HGroup = "C1HGroup";
		public	const string	C1HGroupInvisible = "C1HGroupInvisible";
		public	const string	C1HLinkTag = "C1HLinkTag";
		public	const string	C1HLinkTagInvisible = "C1HLinkTagInvisible";
		public	const string	C1HJump = "C1HJump";
		public	const string	C1HPopup = "C1HPopup";
		public	const string	C1HKeywordLink = "C1HKeywordLink";
		public	const string	C1HGroupLink = "C1HGroupLink";
		public	const string	C1HContextID = "C1HContextID";
		public	const string	C1HConditional = "C1HConditional";
		public	const string C1HConditionalBlock = "C1HConditionalBlock";
		public	const string	C1HOnline = "C1HOnline";
		public	const string	C1HManual = "C1HManual";
		public	const string	C1HContentsTitle = "C1HContentsTitle";
		public	const string	C1HTopicProperties = "C1HTopicProperties";
		public	const string	C1HInlineExpand = "C1HInlineExpand";
		public	const string	C1HInlinePopup = "C1HInlinePopup";
		public	const string	C1HInlineDropdown = "C1HInlineDropdown";
		public	const string	C1HExpandText = "C1HExpandText";
		public	const string	C1HPopupText = "C1HPopupText";
		public	const string	C1HDropdownText = "C1HDropdownText";
		public  const string	C1HVariable = "C1HVariable";
		/// <summary>
		/// The three section constants have names starting with C1H, but their values start with
		/// C1, matching the spaced names "C1 Section ..." used in the dialogs.
		/// </summary>
		public  const string	C1HSectionCollapsed = "C1SectionCollapsed";
		public  const string	C1HSectionExpanded = "C1SectionExpanded";
		public  const string	C1HSectionEnd = "C1SectionEnd";
	}
}
