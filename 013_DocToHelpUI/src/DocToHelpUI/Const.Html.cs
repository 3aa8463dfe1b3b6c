namespace DocToHelpUI
{
	public partial class Const
	{
		/// <summary>
		/// The XHTML element names the converter writes and looks for.
		/// </summary>
		internal static class Tags
		{
			internal const string Button = "button";
			internal const string Div = "div";
			internal const string ListItem = "li";
			internal const string ObjectParam = "param";
			internal const string OrderedList = "ol";
			internal const string Span = "span";
			internal const string UnorderedList = "ul";
		}

		/// <summary>
		/// The XHTML attribute names the converter reads and writes; AdditionalData is the
		/// attribute that holds the D2HML secondary part of an element (as XHTMLSupport writes it).
		/// </summary>
		internal static class Attributes
		{
			internal const string AdditionalData = "d2hml";
			internal const string ClassName = "class";
			internal const string Href = "href";
			internal const string Name = "name";
			internal const string Source = "src";
			internal const string Title = "title";
			internal const string Value = "value";
		}

		/// <summary>
		/// Attribute values the converter tells apart: the "movie" parameter of a Flash object.
		/// </summary>
		internal static class AttributeOptions
		{
			internal const string Movie = "movie";
		}
	}
}
