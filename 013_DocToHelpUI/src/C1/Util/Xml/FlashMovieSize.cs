using System;
using System.Xml;
using System.IO;

namespace C1.Util.Xml
{
	/// <summary>
	/// Flash movie size properties.
	/// </summary>
	internal class FlashMovieSize
	{
		/// <summary>
		/// Initialize a new instance of the FlashMovieSize class.
		/// </summary>
		/// <param name="fileName">full SWF file name</param>
		public FlashMovieSize(string fileName)
		{
			// After the 8-byte SWF header, the frame rectangle is read: a 5-bit field width plus
			// four values of up to 31 bits, which fits in 17 bytes.
			int bufferSize = 17;
			byte[] buffer = new byte[bufferSize];
			try
			{
				// FileMode.Open throws for a missing file; the catch then leaves all sizes at
				// zero.
				using (FileStream flashFile = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				{
					// determine the header size information
					flashFile.Seek(8, SeekOrigin.Begin);
					// read it
					flashFile.Read(buffer, 0, bufferSize);
				}
				// now parse it
				Parse(buffer);
			}
			catch
			{
				// Any read or parse failure results in zero width and height instead of an
				// exception.
				int index = 0;
				while (index < _sizes.Length)
				{
					_sizes[index++] = 0;
				}
			}
		}

		/// <summary>
		/// Move size of movie.
		/// </summary>
		public int Width
		{
			get
			{
				// Width is Xmax minus Xmin; a reversed or empty rectangle gives 0 rather than a
				// negative size.
				if (_sizes[1] <= _sizes[0])
					return 0;
				return _sizes[1] - _sizes[0];
			}
		}

		/// <summary>
		/// Move size of movie.
		/// </summary>
		public int Height
		{
			get
			{
				if (_sizes[3] <= _sizes[2])
					return 0;
				return _sizes[3] - _sizes[2];
			}
		}

		private int[] _sizes = new int[4];

		private string BinaryFormat(byte value)
		{
			// Each byte is padded to 8 bits, most significant first, so 5 gives "00000101".
			string binStr = Convert.ToString(value, 2);
			return new string('0', 8 - binStr.Length) + binStr;
		}

		private void Parse(byte[] buffer)
		{
			string bitString = string.Empty;
			// build bit string
			for (int index = 0; index < buffer.Length; index++)
				bitString += BinaryFormat(buffer[index]);

			// get bit count of element
			int elementBitCount = Convert.ToInt32(bitString.Substring(0, 5), 2);
			// get parameters
			for (int index = 0; index < _sizes.Length; index++)
			{
				string val = bitString.Substring(5 + elementBitCount * index, elementBitCount);
				// The values are signed; a leading 1 is sign-extended to 32 bits so
				// Convert.ToInt32 produces a negative number.
				if (val[0] == '1') //for doing negative value
					val = new string('1', 32 - val.Length) + val;
				// Values are in twips, 20 per pixel, so 11000 becomes 550 pixels; integer division
				// drops any remainder.
				_sizes[index] = Convert.ToInt32(val, 2) / 20;
			}
		}
	}

	#region HTMLFlashMovie
	/// <summary>
	/// Container of the HTML node data related with the embedded Adobe (Macromedia) Flash Movie.
	/// </summary>
	internal class HTMLFlashMovieItem
	{
		#region Constants
		/// <summary>
		/// Placeholder markup with a comment slot and an empty object element.
		/// </summary>
		public const string DefaultXml = "<!-- {0} --><object></object>";
		private const string _selectNamedParamValue = "child::param[@name='{0}']/@value";
		private const string _type = "application/x-shockwave-flash";
		private const string _classid = "clsid:D27CDB6E-AE6D-11CF-96B8-444553540000";
		private const string _pluginspage = @"http://www.adobe.com/shockwave/download/index.cgi?P1_Prod_Version=ShockwaveFlash";
		private const string _codebase = @"http://fpdownload.adobe.com/pub/shockwave/cabs/flash/swflash.cab#version=9,0,0,0";
		#endregion

		#region Fields
		private XmlNode _sourceNode = null; // source node
		private string _origText = null;
		private bool _useWidth = false;
		private bool _useHeight = false;
		private HtmlSizeType _widthType;
		private int _widthValue;
		private HtmlSizeType _heightType;
		private int _heightValue;
		private string _data = string.Empty;
		private bool _autoplay = true;
		private bool _loop = false;
		private string _title = string.Empty;
		#endregion

		#region Properties
		/// <summary>
		/// Source XML node which must be edited.
		/// </summary>
		public XmlNode SourceNode
		{
			get { return _sourceNode; }
		}
		/// <summary>
		/// If true: "width" attribute must be applied in resulted HTML code for "object" tag.
		/// </summary>
		public bool UseWidth
		{
			get { return _useWidth; }
			set { _useWidth = value; }
		}
		/// <summary>
		/// If true: "height" attribute must be applied in resulted HTML code for "object" tag.
		/// </summary>
		public bool UseHeight
		{
			get { return _useHeight; }
			set { _useHeight = value; }
		}
		/// <summary>
		/// Type of width dimention. If percent: WidthValue shows width in percent.
		/// </summary>
		public HtmlSizeType WidthType
		{
			get { return _widthType; }
			set { _widthType = value; }
		}
		/// <summary>
		/// Type of height dimention. If percent: HeightValue shows width in percent.
		/// </summary>
		public HtmlSizeType HeightType
		{
			get { return _heightType; }
			set { _heightType = value; }
		}
		/// <summary>
		/// A width value of the movie.
		/// </summary>
		public int WidthValue
		{
			get { return _widthValue; }
			set { _widthValue = value; }
		}
		/// <summary>
		/// A height value of the movie.
		/// </summary>
		public int HeightValue
		{
			get { return _heightValue; }
			set { _heightValue = value; }
		}
		/// <summary>
		/// A path to the SWF file.
		/// </summary>
		public string Data
		{
			get { return _data; }
			set { _data = value; }
		}
		/// <summary>
		/// Specifies whether or not a movie should begin playing automatically immediately after it has loaded. true allows the movie to start playing automatically; false specifies one that does not.
		/// </summary>
		public bool Autoplay
		{
			get { return _autoplay; }
			set { _autoplay = value; }
		}
		/// <summary>
		/// Specifies whether or not a movie should loop, or repeat playing instead of stopping when it is over. true specifies that a movie should loop; false specifies one that does not.
		/// </summary>
		public bool Loop
		{
			get { return _loop; }
			set { _loop = value; }
		}
		/// <summary>
		/// Specifies a title for an embedded movie.
		/// </summary>
		public string Title
		{
			get { return _title; }
			set { _title = value; }
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Load node data from XML node witch defines the existing HTML SWF Flash Movie.
		/// </summary>
		/// <param name="sourceNode">object node</param>
		public void LoadXml(XmlNode sourceNode)
		{
			_sourceNode = sourceNode;
			// The original markup is captured before a wrapping p element is replaced by its
			// object child.
			_origText = _sourceNode.OuterXml;

			// A paragraph wrapper is unwrapped; if it contains no object element, the attribute
			// read below fails on null.
			if(_sourceNode.Name.Equals(HTMLTag.P))
				_sourceNode = _sourceNode.SelectSingleNode(HTMLTag.Object);

			XmlAttributeCollection attrs = _sourceNode.Attributes;
			for (int i = 0; i < attrs.Count; i++)
			{
				ReadSizeAttribute(attrs[i], HTMLAttributeName.Width, ref _useWidth, ref _widthType, ref _widthValue);
				ReadSizeAttribute(attrs[i], HTMLAttributeName.Height, ref _useHeight, ref _heightType, ref _heightValue);
			}
			// The title is read from the object element, after any paragraph wrapper is unwrapped.
			_title = DocToHelpUI.XmlUtils.ReadStringAttribute(attrs, HTMLAttributeName.Title, string.Empty);

			XmlNode node = null;
			node = _sourceNode.SelectSingleNode(string.Format(_selectNamedParamValue, HTMLNameAttributeValue.Movie));
			if (node != null)
			{
				_data = node.Value;
			}
			node = _sourceNode.SelectSingleNode(string.Format(_selectNamedParamValue, HTMLNameAttributeValue.Play));
			if (node != null)
			{
				// Any value other than "true" (ignoring case) disables autoplay; a missing param
				// keeps the default of true.
				_autoplay = node.Value.ToLower().Equals("true");
			}
			node = _sourceNode.SelectSingleNode(string.Format(_selectNamedParamValue, HTMLNameAttributeValue.Loop));
			if (node != null)
			{
				_loop = node.Value.ToLower().Equals("true");
			}
		}

		/// <summary>
		/// Build up a node from data into source XML node.
		/// </summary>
		public void BuildXml()
		{
			WriteAttribute(HTMLAttributeName.Classid, _classid, false);
			WriteAttribute(HTMLAttributeName.Codebase, _codebase, false);
			// Width is written as digits plus "%" for percent, so 50 percent gives "50%"; when
			// UseWidth is false the attribute is removed.
			WriteAttribute(HTMLAttributeName.Width, string.Format("{0:d}{1:s}", _widthValue, (_widthType == HtmlSizeType.Percent ? "%" : "")), !_useWidth);
			WriteAttribute(HTMLAttributeName.Height, string.Format("{0:d}{1:s}", _heightValue, (_heightType == HtmlSizeType.Percent ? "%" : "")), !_useHeight);
			WriteAttribute(HTMLAttributeName.Title, Title, string.IsNullOrEmpty(Title));

			XmlNode movieNode = GetNamedParamNode(HTMLNameAttributeValue.Movie);
			WriteAttribute(movieNode, HTMLAttributeName.Value, Data);

			XmlNode playNode = GetNamedParamNode(HTMLNameAttributeValue.Play);
			WriteAttribute(playNode, HTMLAttributeName.Value, (Autoplay ? "true" : "false"));

			XmlNode loopNode = GetNamedParamNode(HTMLNameAttributeValue.Loop);
			WriteAttribute(loopNode, HTMLAttributeName.Value, (Loop ? "true" : "false"));

			// Values go both to object params and to a nested embed element, so each form carries
			// the same size and playback settings.
			XmlNode embedNode = GetEmbedNode();
			WriteAttribute(embedNode, HTMLAttributeName.Pluginspage, _pluginspage, false);
			WriteAttribute(embedNode, HTMLAttributeName.Type, _type, false);
			WriteAttribute(embedNode, HTMLAttributeName.Width, string.Format("{0:d}{1:s}", _widthValue, (_widthType == HtmlSizeType.Percent ? "%" : "")), !_useWidth);
			WriteAttribute(embedNode, HTMLAttributeName.Height, string.Format("{0:d}{1:s}", _heightValue, (_heightType == HtmlSizeType.Percent ? "%" : "")), !_useHeight);
			WriteAttribute(embedNode, HTMLAttributeName.Source, _data, false);
			WriteAttribute(embedNode, HTMLAttributeName.Play, _autoplay.ToString().ToLower(), false);
			WriteAttribute(embedNode, HTMLAttributeName.Loop, _loop.ToString().ToLower(), false);
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Read size attribute of control.
		/// </summary>
		/// <param name="attr">source attribute</param>
		/// <param name="attrName">attribute name</param>
		/// <param name="useSize">control the attribute exists</param>
		/// <param name="sizeType">type of size</param>
		/// <param name="sizeValue">value of size</param>
		private void ReadSizeAttribute(XmlAttribute attr, string attrName, ref bool useSize, ref HtmlSizeType sizeType, ref int sizeValue)
		{
			// Attribute names must match exactly, case included, so "WIDTH" is ignored.
			if (attr.Name.Equals(attrName))
			{
				useSize = true;
				string attrValue = attr.Value;
				// Any '%' marks a percent value, and only the last character is dropped before
				// parsing, so "50%" gives 50.
				sizeType = attrValue.IndexOf('%') < 0 ? HtmlSizeType.Pixel : HtmlSizeType.Percent;
				try
				{
					sizeValue = Convert.ToInt32(sizeType == HtmlSizeType.Percent ? attrValue.Substring(0, attrValue.Length - 1) : attrValue);
				}
				catch
				{
					// A value that does not parse leaves the size unused, so BuildXml later
					// removes that attribute.
					useSize = false;
				}
			}
		}
		/// <summary>
		/// Write attribute name and value to the source node.
		/// </summary>
		/// <param name="attrName">attribute name</param>
		/// <param name="attrValue">attribute value</param>
		/// <param name="removeDefault">clear attribute if set true</param>
		private void WriteAttribute(string attrName, string attrValue, bool removeDefault)
		{
			if (removeDefault)
			{
				_sourceNode.Attributes.RemoveNamedItem(attrName);
				return;
			}
			XmlAttribute attr = _sourceNode.OwnerDocument.CreateAttribute(attrName);
			attr.Value = attrValue;
			_sourceNode.Attributes.SetNamedItem(attr);
		}
		/// <summary>
		/// Write attribute name and value to the node.
		/// </summary>
		/// <param name="node"></param>
		/// <param name="name"></param>
		/// <param name="value"></param>
		/// <param name="removeDefault">clear attribute if set true</param>
		private void WriteAttribute(XmlNode node, string name, string value, bool removeDefault)
		{
			if (removeDefault)
			{
				node.Attributes.RemoveNamedItem(name);
				return;
			}
			WriteAttribute(node, name, value);
		}
		/// <summary>
		/// Write attribute name and value to the node.
		/// </summary>
		/// <param name="node">source node</param>
		/// <param name="name">attribute name</param>
		/// <param name="value">attribute value</param>
		private void WriteAttribute(XmlNode node, string name, string value)
		{
			XmlAttribute attr;
			attr = node.OwnerDocument.CreateAttribute(name);
			attr.Value = value;
			node.Attributes.SetNamedItem(attr);
		}
		/// <summary>
		/// Get (or create) "param" child node with "name" attribute of _sourceNode.
		/// </summary>
		/// <param name="name">"name" attribute value for child node</param>
		/// <returns>found or created node</returns>
		/// <remarks>This method doesn't initialize "value" attribute of child node.</remarks>
		private XmlNode GetNamedParamNode(string name)
		{
			// Param elements are matched by exact name; if a param is missing, it is created with
			// only its name set.
			XmlNode node = _sourceNode.SelectSingleNode(String.Format(@"child::param[@name='{0}']", name));
			if (node == null)
			{
				node = _sourceNode.OwnerDocument.CreateElement(HTMLTag.Param);
				WriteAttribute(node, HTMLAttributeName.Name, name);
				_sourceNode.AppendChild(node);
			}
			return node;
		}
		/// <summary>
		/// Get (or create) "embed" child node of _sourceNode.
		/// </summary>
		/// <returns>found or created node</returns>
		/// <remarks>This method doesn't initialize attributes of child node.</remarks>
		private XmlNode GetEmbedNode()
		{
			XmlNode node = _sourceNode.SelectSingleNode(String.Format(@"child::{0}", HTMLTag.Embed));
			if (node == null)
			{
				node = _sourceNode.OwnerDocument.CreateElement(HTMLTag.Embed);
				_sourceNode.AppendChild(node);
			}
			return node;
		}

		#endregion

		#region Internal Constant Classes

		private static class HTMLAttributeName
		{
			public const string Width = "width";
			public const string Height = "height";
			public const string Name = "name";
			public const string Value = "value";
			public const string Type = "type";
			public const string Source = "src";
			public const string Play = "play";
			public const string Loop = "loop";
			public const string Classid = "classid";
			public const string Pluginspage = "pluginspage";
			public const string Codebase = "codebase";
			public const string Title = "title";
		}

		private static class HTMLNameAttributeValue
		{
			public const string Play = "play";
			public const string Loop = "loop";
			public const string Movie = "movie";
		}

		private static class HTMLTag
		{
			public const string P = "p";
			public const string Object = "object";
			public const string Param = "param";
			public const string Embed = "embed";
		}

		
		#endregion
	}
	#endregion
}
