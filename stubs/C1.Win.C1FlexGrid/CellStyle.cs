// Stand-in for the grid control library's cell styles (CellStyle, CellStyleCollection, borders, margins):
// a style keeps what was set on it and takes the rest from the style it is based on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace C1.Win.C1FlexGrid
{
	public class CellStyle
	{
		internal CellStyle _base;
		internal C1FlexGrid _grid;
		Color? _back, _fore;
		Font _font;
		StringTrimming? _trimming;
		bool? _wordWrap;
		TextAlignEnum? _textAlign;
		ImageAlignEnum? _imageAlign;
		DisplayEnum? _display;
		readonly CellBorder _border;
		readonly CellMargins _margins;

		internal CellStyle(C1FlexGrid grid, string name, CellStyle basedOn)
		{
			_grid = grid;
			Name = name;
			_base = basedOn;
			_border = new CellBorder(this);
			_margins = new CellMargins(this);
		}

		public string Name { get; private set; }
		public Color BackColor { get { return _back ?? (_base != null ? _base.BackColor : SystemColors.Window); } set { _back = value; Changed(); } }
		public Color ForeColor { get { return _fore ?? (_base != null ? _base.ForeColor : SystemColors.WindowText); } set { _fore = value; Changed(); } }
		public Font Font { get { return _font ?? (_base != null ? _base.Font : _grid.Font); } set { _font = value; Changed(); } }
		public StringTrimming Trimming { get { return _trimming ?? (_base != null ? _base.Trimming : StringTrimming.None); } set { _trimming = value; Changed(); } }
		public bool WordWrap { get { return _wordWrap ?? (_base != null && _base.WordWrap); } set { _wordWrap = value; Changed(); } }
		public TextAlignEnum TextAlign { get { return _textAlign ?? (_base != null ? _base.TextAlign : TextAlignEnum.LeftCenter); } set { _textAlign = value; Changed(); } }
		public ImageAlignEnum ImageAlign { get { return _imageAlign ?? (_base != null ? _base.ImageAlign : ImageAlignEnum.LeftCenter); } set { _imageAlign = value; Changed(); } }
		public DisplayEnum Display { get { return _display ?? (_base != null ? _base.Display : DisplayEnum.TextAndImage); } set { _display = value; Changed(); } }
		public CellBorder Border { get { return _border; } }
		public CellMargins Margins { get { return _margins; } }

		internal void Changed()
		{
			if (_grid != null)
				_grid.Invalidate();
		}

		/// <summary>The properties set on this style, one "Name:value;" each (the form StyleInfo uses).</summary>
		internal string Definition
		{
			// Only BackColor, ForeColor, Font, TextAlign and WordWrap are written here and read
			// back by the setter, so Trimming, ImageAlign, Display, Border and Margins are lost in
			// a round trip; the library's style strings also carry borders and margins.
			get
			{
				var cv = new ColorConverter();
				string s = "";
				if (_back != null) s += "BackColor:" + cv.ConvertToInvariantString(_back.Value) + ";";
				if (_fore != null) s += "ForeColor:" + cv.ConvertToInvariantString(_fore.Value) + ";";
				if (_font != null) s += "Font:" + new FontConverter().ConvertToInvariantString(_font) + ";";
				if (_textAlign != null) s += "TextAlign:" + _textAlign + ";";
				if (_wordWrap != null) s += "WordWrap:" + _wordWrap + ";";
				return s;
			}
			set
			{
				foreach (string pair in value.Split(';'))
				{
					int i = pair.IndexOf(':');
					if (i < 0)
						continue;
					string key = pair.Substring(0, i).Trim(), v = pair.Substring(i + 1).Trim();
					try
					{
						switch (key)
						{
							case "BackColor": BackColor = (Color)new ColorConverter().ConvertFromInvariantString(v); break;
							case "ForeColor": ForeColor = (Color)new ColorConverter().ConvertFromInvariantString(v); break;
							case "Font": Font = (Font)new FontConverter().ConvertFromInvariantString(v); break;
							case "TextAlign": TextAlign = (TextAlignEnum)Enum.Parse(typeof(TextAlignEnum), v); break;
							case "WordWrap": WordWrap = bool.Parse(v); break;
						}
					}
					catch (Exception)
					{
						// a value this grid can't read is left unset
					}
				}
			}
		}
	}

	public class CellBorder
	{
		readonly CellStyle _owner;
		BorderStyleEnum? _style;
		BorderDirEnum? _dir;
		Color? _color;
		int? _width;
		internal CellBorder(CellStyle owner) { _owner = owner; }
		CellBorder Base { get { return _owner._base != null ? _owner._base.Border : null; } }
		public BorderStyleEnum Style { get { return _style ?? (Base != null ? Base.Style : BorderStyleEnum.Flat); } set { _style = value; _owner.Changed(); } }
		public BorderDirEnum Direction { get { return _dir ?? (Base != null ? Base.Direction : BorderDirEnum.Both); } set { _dir = value; _owner.Changed(); } }
		public Color Color { get { return _color ?? (Base != null ? Base.Color : SystemColors.ControlLight); } set { _color = value; _owner.Changed(); } }
		public int Width { get { return _width ?? (Base != null ? Base.Width : 1); } set { _width = value; _owner.Changed(); } }
	}

	public class CellMargins
	{
		readonly CellStyle _owner;
		int? _l, _t, _r, _b;
		internal CellMargins(CellStyle owner) { _owner = owner; }
		CellMargins Base { get { return _owner._base != null ? _owner._base.Margins : null; } }
		public int Left { get { return _l ?? (Base != null ? Base.Left : 2); } set { _l = value; _owner.Changed(); } }
		public int Top { get { return _t ?? (Base != null ? Base.Top : 1); } set { _t = value; _owner.Changed(); } }
		public int Right { get { return _r ?? (Base != null ? Base.Right : 2); } set { _r = value; _owner.Changed(); } }
		public int Bottom { get { return _b ?? (Base != null ? Base.Bottom : 1); } set { _b = value; _owner.Changed(); } }
	}

	/// <summary>The grid's named styles: the built-in ones of CellStyleEnum and those added by name.</summary>
	public class CellStyleCollection : IEnumerable
	{
		readonly C1FlexGrid _grid;
		readonly List<CellStyle> _list = new List<CellStyle>();

		internal CellStyleCollection(C1FlexGrid grid)
		{
			_grid = grid;
			CellStyle normal = new CellStyle(grid, "Normal", null);
			_list.Add(normal);
			CellStyle f = Add("Fixed", normal);
			f.BackColor = SystemColors.Control;
			f.ForeColor = SystemColors.ControlText;
			f.Border.Color = SystemColors.ControlDark;
			CellStyle h = Add("Highlight", normal);
			h.BackColor = SystemColors.Highlight;
			h.ForeColor = SystemColors.HighlightText;
			Add("Focus", normal);
			Add("EmptyArea", normal).BackColor = SystemColors.AppWorkspace;
		}

		public CellStyle Normal { get { return this["Normal"]; } }
		public CellStyle Fixed { get { return this["Fixed"]; } }
		public CellStyle Highlight { get { return this["Highlight"]; } }
		public CellStyle Focus { get { return this["Focus"]; } }
		public CellStyle EmptyArea { get { return this["EmptyArea"]; } }
		public int Count { get { return _list.Count; } }

		public CellStyle this[string name]
		{
			get { return _list.Find(s => s.Name != null && string.Compare(s.Name, name, true) == 0); }
		}

		/// <summary>
		/// Only the five styles made in the constructor can be found, so in this stub other
		/// built-in names such as Alternate or Editor give null; the library's collection holds
		/// every built-in style of CellStyleEnum.
		/// </summary>
		public CellStyle this[CellStyleEnum style] { get { return this[style.ToString()]; } }

		public bool Contains(string name) { return this[name] != null; }

		/// <summary>Adds a style based on another; an existing name gives the existing style.</summary>
		public CellStyle Add(string name, CellStyle basedOn)
		{
			CellStyle s = name == null ? null : this[name];
			if (s == null)
			{
				s = new CellStyle(_grid, name, basedOn ?? Normal);
				if (name != null)
					_list.Add(s);
			}
			return s;
		}

		public IEnumerator GetEnumerator() { return _list.GetEnumerator(); }

		/// <summary>One line per named style: "Name{Property:value;...}".</summary>
		internal string Info
		{
			get
			{
				string s = "";
				foreach (CellStyle st in _list)
					s += st.Name + "{" + st.Definition + "}\t";
				return s;
			}
			set
			{
				if (value == null)
					return;
				foreach (string item in value.Split('\t', '\n'))
				{
					int open = item.IndexOf('{'), close = item.LastIndexOf('}');
					if (open <= 0 || close < open)
						continue;
					Add(item.Substring(0, open).Trim(), Normal).Definition = item.Substring(open + 1, close - open - 1);
				}
			}
		}
	}
}
