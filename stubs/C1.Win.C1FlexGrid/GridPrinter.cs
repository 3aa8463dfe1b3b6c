// Stand-in for the grid control library's print settings (GridPrinter): the document, the preview
// dialog and the header and footer fonts used by PrintGrid, which draws the grid's cells page by page.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
	public class GridPrinter : IDisposable
	{
		readonly C1FlexGrid _grid;
		PrintDocument _doc;
		PrintPreviewDialog _preview;
		PrintGridFlags _flags;
		string _header, _footer;
		List<int> _rows;
		int _nextRow, _page;

		internal GridPrinter(C1FlexGrid grid) { _grid = grid; }

		public Font HeaderFont { get; set; }
		public Font FooterFont { get; set; }

		public PrintDocument PrintDocument
		{
			get
			{
				if (_doc == null)
				{
					_doc = new PrintDocument();
					_doc.BeginPrint += (s, e) => { _rows = new List<int>(_grid.PrintRows()); _nextRow = 0; _page = 0; _grid.RaiseBeginPrint(e); };
					_doc.EndPrint += (s, e) => _grid.RaiseEndPrint(e);
					_doc.PrintPage += PrintPage;
				}
				return _doc;
			}
		}

		public PrintPreviewDialog PrintPreviewDialog { get { return _preview ?? (_preview = new PrintPreviewDialog()); } }

		internal void Prepare(string docName, PrintGridFlags flags, string header, string footer)
		{
			PrintDocument.DocumentName = docName ?? "";
			_flags = flags;
			_header = header;
			_footer = footer;
		}

		void PrintPage(object sender, PrintPageEventArgs e)
		{
			Rectangle m = e.MarginBounds;
			Graphics g = e.Graphics;
			_page++;
			Font hf = HeaderFont ?? _grid.Font, ff = FooterFont ?? _grid.Font;
			int top = m.Top;
			if (!string.IsNullOrEmpty(_header))
			{
				DrawParts(g, _header, hf, m, top);
				top += (int)g.MeasureString("X", hf).Height + 4;
			}
			int bottom = m.Bottom - (string.IsNullOrEmpty(_footer) ? 0 : (int)g.MeasureString("X", ff).Height + 4);
			List<int> cols = new List<int>(_grid.PrintCols());
			int width = 0;
			foreach (int c in cols)
				width += _grid.Cols[c].Width;
			float scale = 1;
			// FitToPage is treated here like FitToPageWidth: only the width is scaled, and rows
			// still run over as many pages as they need. The library instead shrinks the whole
			// grid onto a single page. FitWithFullColumns is never read.
			if ((_flags & (PrintGridFlags.FitToPageWidth | PrintGridFlags.FitToPage)) != 0 && width > m.Width)
				scale = (float)m.Width / width;
			var state = g.Save();
			g.TranslateTransform(m.Left, top);
			g.ScaleTransform(scale, scale);
			int y = 0;
			int avail = (int)((bottom - top) / scale);
			bool first = true;
			while (_nextRow < _rows.Count)
			{
				int r = _rows[_nextRow];
				int h = _grid.Rows[r].Height;
				if (!first && y + h > avail)
					break;
				int x = 0;
				foreach (int c in cols)
				{
					int w = _grid.Cols[c].Width;
					if ((_flags & PrintGridFlags.ExtendLastCol) != 0 && c == cols[cols.Count - 1] && x + w < m.Width / scale)
						w = (int)(m.Width / scale) - x;
					_grid.PrintCell(g, r, c, new Rectangle(x, y, w, h));
					x += w;
				}
				y += h;
				first = false;
				_nextRow++;
			}
			g.Restore(state);
			if (!string.IsNullOrEmpty(_footer))
				DrawParts(g, _footer, ff, m, bottom + 4);
			e.HasMorePages = _nextRow < _rows.Count;
		}

		// tabs split a header or footer into left, centred and right parts
		static void DrawParts(Graphics g, string text, Font font, Rectangle m, int y)
		{
			string[] parts = text.Split('\t');
			StringAlignment[] align = { StringAlignment.Near, StringAlignment.Center, StringAlignment.Far };
			for (int i = 0; i < parts.Length && i < 3; i++)
				using (StringFormat f = new StringFormat { Alignment = align[i] })
					g.DrawString(parts[i], font, Brushes.Black, new RectangleF(m.Left, y, m.Width, font.GetHeight(g) + 2), f);
		}

		public void Dispose()
		{
			if (_doc != null)
				_doc.Dispose();
			if (_preview != null)
				_preview.Dispose();
		}
	}
}
