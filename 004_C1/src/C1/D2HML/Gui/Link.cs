using System.ComponentModel.Design.Serialization;

namespace C1.D2HML.Gui
{
	/// <summary>
	/// <see cref="ID2HMLLink"/> Implementation.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class Link : ID2HMLLink
	{
		/// <summary>
		/// All three string parts start as null and are never checked or trimmed, so any value,
		/// including null or empty, is stored as given.
		/// </summary>
		private string _end;
		private string _text;
		private string _properties;
		private bool _hideProperties;
		private bool _showAsButton;
		private bool _asComment;

		/// <summary>
		/// Creates empty link.
		/// </summary>
		public Link()
		{
		}

		/// <summary>
		/// Creates link with <see cref="Text"/> property equal to <paramref name="text"/>.
		/// </summary>
		/// <param name="text">Text to be assigned to Text property.</param>
		public Link(string text)
		{
			// Only Text is set; Properties and End stay null and all three flags stay false.
			_text = text;
		}

		#region ID2HMLLink Members

		/// <summary>
		/// Gets or sets end of the link. <see cref="ID2HMLLink.End"/>
		/// </summary>
		public string End
		{
			get { return _end; }
			set { _end = value; }
		}

		/// <summary>
		/// Gets or sets text of the link. <see cref="ID2HMLLink.Text"/>
		/// </summary>
		public string Text
		{
			get { return _text; }
			set { _text = value; }
		}

		/// <summary>
		/// Gets or sets properties-part of the link. <see cref="ID2HMLLink.Properties"/>
		/// </summary>
		public string Properties
		{
			get { return _properties; }
			set { _properties = value; }
		}

		/// <summary>
		/// Gets or sets value that specifies whether properties part of the link will
		/// be exported or not. <see cref="ID2HMLLink.HideProperties"/>
		/// </summary>
		public bool HideProperties
		{
			get { return _hideProperties; }
			set { _hideProperties = value; }
		}

		/// <summary>
		/// Gets text part of the link. <see cref="ID2HMLLink.FullText"/>
		/// </summary>
		public string FullText
		{
			// Concatenated in the order Text, Properties, End, and always includes Properties even
			// when HideProperties is true. C# string concatenation treats a null part as empty, so
			// an unset part adds nothing: Text "a", Properties null, End "b" gives "ab".
			get { return Text + Properties + End; }
		}

		/// <summary>
		/// Gets or sets whether link should be displayed as button.
		/// </summary>
		public bool ShowAsButton
		{
			get { return _showAsButton; }
			set { _showAsButton = value; }
		}

		/// <summary>
		/// Gets or sets value whether link text is treated as comment or not.
		/// </summary>
		public bool AsComment
		{
			get { return _asComment; }
			set { _asComment = value; }
		}

		#endregion
	}
}
