namespace C1.D2H.Gui.Themes {

	internal class HTMLConst {

		/// <summary>
		/// {0} takes the toolbar name through String.Format. The doubled quotes in the verbatim
		/// string put literal quotes around it, so Main gives &lt;!-- Begin ToolBar "Main" --&gt;.
		/// </summary>
		internal const string CommentToolbarBegin = @"<!-- Begin ToolBar ""{0}"" -->";
		internal const string CommentToolbarEnd = @"<!-- End ToolBar ""{0}"" -->";

		internal const string NBSP = "&nbsp;";

		/// <summary>
		/// parts of a style definition
		/// </summary>
		internal const string PX = "px";
		internal const string Auto = "auto";
		internal const string None = "none";

		/// <summary>
		/// div alignment in the toolbar header
		/// </summary>
		internal const string LeftAlignment    = "left";
		internal const string CenterAlignment  = "center";
		internal const string RightAlignment   = "right";
		internal const string Left   = "left";
		internal const string Right  = "right";
		internal const string Top    = "top";
		internal const string Bottom = "bottom";

		/// <summary>
		/// The leading space lets the value be appended straight after a tag name, e.g. "&lt;div"
		/// plus this gives &lt;div class="D2HTopicToolbar"&gt;.
		/// </summary>
		internal const string ToolbarDefaultClass = " class=\"D2HTopicToolbar\"";
		internal const string ToolbarDefaultClassOuter = " class=\"D2HTopicToolbarOuter\"";
		
		/// <summary>
		/// empty href value
		/// </summary>
		internal const string VoidURL = "javascript:void(0);";

		public HTMLConst() {}

		/// <summary>
		/// hex representation of supported colors
		/// </summary>
		internal class Colors {

			internal const string Black = "#000000";
			internal const string Gray = "#999999";
			internal const string White = "#FFFFFF";
			/// <summary>
			/// Transparent and Window are CSS keywords, not hex codes, so they must not be parsed
			/// as #RRGGBB.
			/// </summary>
			internal const string Transparent = "transparent";
			internal const string Window = "window";

		}

		internal class D2H {

			// tag in HTML that represents absolute path to Doc-To-Help tree
			// we replace such tags on relative path to the help folder
			internal const string RelTag = "%REL_DELTADIR%";

			// tags to replace on custom values
			internal const string BackgroundColor = "%BackgroundColor%";

			/// <summary>
			/// Unlike the %...% tokens, this marker is an HTML comment, so a page shows nothing
			/// where it is left unreplaced.
			/// </summary>
			internal const string Breadcrumbs = "<!-- BREADCRUMBS -->";
			internal const string BreadcrumbsLabel = "%BreadcrumbsLabel%";
			internal const string BreadcrumbsVariable = "%Breadcrumbs%";
			internal const string BreadcrumbsToolbarSubst = "<!-- BREADCRUMBSTOOLBAR -->";
		}
	}
}
