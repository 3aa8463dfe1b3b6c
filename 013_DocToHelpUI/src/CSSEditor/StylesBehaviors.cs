using DocToHelpUI;

namespace CSSEditor
{
	/// <summary>
	/// Behaviors of the project's styles (D2HStyle.Behavior) that CharacterStyleBehavior doesn't list.
	/// </summary>
	internal static class StylesBehaviors
	{
		/// <summary>
		/// A style taken out of the project: no behavior a style is given (CharacterStyleBehavior) has this value.
		/// </summary>
		public const CharacterStyleBehavior SberDeleted = (CharacterStyleBehavior)(-1);
	}
}
