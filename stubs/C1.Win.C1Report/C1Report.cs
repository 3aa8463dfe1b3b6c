// Stand-in for the report component library (namespace C1.Win.C1Report): loads report definitions
// from XML, fills them from a DataTable (or a query over the connection string) and renders the
// report fields, grouped, to a printable document or a file. The definition format:
//   <Reports><Report name="Topics" tag="TOC" recordSource="SELECT ...">
//     <Layout columns="1" width="9000" />
//     <Group by="parent" />
//     <Field name="fldName" section="Detail" text="name" calculated="true" left="0" width="4000" align="LeftTop" />
//     <Field name="LinksSubreport" section="Detail" subreport="Links" link="topic=id" />
//   </Report></Reports>
// A subreport field's link="childColumn=parentColumn" keeps the subreport rows that match the row it is in.
// A calculated field's text is an expression: column names, "quoted" strings and Now() joined with &.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace C1.Win.C1Report
{
	public enum SectionTypeEnum { Detail, Header, Footer, PageHeader, PageFooter, GroupHeader, GroupFooter }
	public enum FieldAlignEnum { LeftTop, CenterTop, RightTop, LeftMiddle, CenterMiddle, RightMiddle, LeftBottom, CenterBottom, RightBottom }
	public enum FileFormatEnum { PDF, XLS, RTF, HTML, TEXT }

	public class Layout
	{
		public int Columns { get; set; }
		public double Width { get; set; }
	}

	public class DataSource
	{
		public string ConnectionString { get; set; }
		internal string RecordSource { get; set; }
		/// <summary>The rows to report (a DataTable); when null they are read with RecordSource over ConnectionString.</summary>
		public object Recordset { get; set; }

		internal DataTable GetTable()
		{
			DataTable t = Recordset as DataTable;
			if (t == null && Recordset is DataView) t = ((DataView)Recordset).ToTable();
			if (t != null || string.IsNullOrEmpty(RecordSource) || string.IsNullOrEmpty(ConnectionString)) return t ?? new DataTable();
			t = new DataTable();
			using (OleDbConnection c = new OleDbConnection(ConnectionString))
			using (OleDbDataAdapter a = new OleDbDataAdapter(RecordSource, c))
				a.Fill(t);
			return t;
		}
	}

	public class Field
	{
		internal string Name { get; set; }
		public string Text { get; set; }
		internal bool Calculated { get; set; }
		public SectionTypeEnum Section { get; set; }
		public FieldAlignEnum Align { get; set; }
		public double Left { get; set; }
		public double Width { get; set; }
		public object Picture { get; set; }
		public C1Report Subreport { get; set; }
		internal string Link { get; set; }
	}

	public class FieldCollection : List<Field>
	{
		public bool Contains(string name) { return this[name] != null; }
		public Field this[string name] { get { return Find(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase)); } }
	}

	public class C1Report : Component
	{
		private PrintDocument _document;
		private List<string> _lines = new List<string>();

		public event EventHandler StartReport;
		public event EventHandler EndReport;

		public C1Report()
		{
			Layout = new Layout { Columns = 1 };
			DataSource = new DataSource();
			Fields = new FieldCollection();
			Groups = new List<string>();
		}

		public string ReportName { get; set; }
		public object Tag { get; set; }
		public Layout Layout { get; private set; }
		public DataSource DataSource { get; private set; }
		public FieldCollection Fields { get; private set; }
		internal List<string> Groups { get; private set; }
		public bool IsBusy { get; private set; }

		public static string[] GetReportList(XmlDocument doc)
		{
			List<string> names = new List<string>();
			foreach (XmlElement e in doc.SelectNodes("//Report")) names.Add(e.GetAttribute("name"));
			return names.ToArray();
		}

		public void Load(XmlDocument doc, string reportName)
		{
			XmlElement r = null;
			foreach (XmlElement e in doc.SelectNodes("//Report")) if (e.GetAttribute("name") == reportName) r = e;
			if (r == null) throw new ArgumentException("Report not found: " + reportName);
			ReportName = reportName;
			Tag = r.GetAttribute("tag");
			DataSource.RecordSource = r.GetAttribute("recordSource");
			Fields.Clear();
			Groups.Clear();
			XmlElement layout = r["Layout"];
			if (layout != null) { Layout.Columns = Math.Max(1, Num(layout, "columns")); Layout.Width = Num(layout, "width"); }
			foreach (XmlElement g in r.SelectNodes("Group")) Groups.Add(g.GetAttribute("by"));
			foreach (XmlElement f in r.SelectNodes("Field"))
			{
				// Left and Width are stored, but nothing in this stub reads them, nor Align,
				// Picture or Layout.Width. Each output line is just the section's field values
				// joined by tabs, whereas the library places every field at its own position and
				// size and draws its picture.
				Field field = new Field { Name = f.GetAttribute("name"), Text = f.GetAttribute("text"), Calculated = f.GetAttribute("calculated") == "true", Left = Num(f, "left"), Width = Num(f, "width") };
				SectionTypeEnum section; FieldAlignEnum align;
				if (Enum.TryParse(f.GetAttribute("section"), out section)) field.Section = section;
				if (Enum.TryParse(f.GetAttribute("align"), out align)) field.Align = align;
				if (f.HasAttribute("subreport")) { field.Subreport = new C1Report(); field.Subreport.Load(doc, f.GetAttribute("subreport")); field.Link = f.GetAttribute("link"); }
				Fields.Add(field);
			}
		}

		private static int Num(XmlElement e, string name) { int n; return int.TryParse(e.GetAttribute(name), out n) ? n : 0; }

		/// <summary>The rendered report; Render makes it anew.</summary>
		public PrintDocument Document { get { if (_document == null) Render(); return _document; } }

		/// <summary>Lays out the report's lines: headers, groups with their headers and footers, detail rows.</summary>
		public void Render()
		{
			IsBusy = true;
			if (StartReport != null) StartReport(this, EventArgs.Empty);
			try
			{
				_lines = RenderLines(null, null);
				_document = CreateDocument();
			}
			finally
			{
				IsBusy = false;
				if (EndReport != null) EndReport(this, EventArgs.Empty);
			}
		}

		private List<string> RenderLines(string link, DataRow parentRow)
		{
			List<string> lines = new List<string>();
			DataTable table = DataSource.GetTable();
			string[] pair = (link ?? string.Empty).Split('=');
			AddSection(lines, SectionTypeEnum.Header, null);
			DataView view = new DataView(table);
			if (pair.Length == 2 && parentRow != null && table.Columns.Contains(pair[0].Trim()) && parentRow.Table.Columns.Contains(pair[1].Trim()))
			{
				object v = parentRow[pair[1].Trim()];
				view.RowFilter = "[" + pair[0].Trim() + "] = " + (v is string ? "'" + ((string)v).Replace("'", "''") + "'" : Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture));
			}
			List<string> sort = Groups.FindAll(g => table.Columns.Contains(g));
			// Groups here always sort ascending by their column, whereas the library lets each
			// group choose ascending, descending or no sorting.
			if (sort.Count > 0) view.Sort = string.Join(",", sort.ToArray());
			object[] current = new object[sort.Count];
			bool first = true;
			foreach (DataRowView rv in view)
			{
				for (int i = 0; i < sort.Count; i++)
				{
					if (!first && Equals(current[i], rv.Row[sort[i]])) continue;
					if (!first) AddSection(lines, SectionTypeEnum.GroupFooter, rv.Row);
					current[i] = rv.Row[sort[i]];
					AddSection(lines, SectionTypeEnum.GroupHeader, rv.Row);
				}
				first = false;
				AddSection(lines, SectionTypeEnum.Detail, rv.Row);
			}
			if (!first && sort.Count > 0) AddSection(lines, SectionTypeEnum.GroupFooter, null);
			AddSection(lines, SectionTypeEnum.Footer, null);
			return lines;
		}

		private void AddSection(List<string> lines, SectionTypeEnum section, DataRow row)
		{
			List<string> parts = new List<string>();
			foreach (Field f in Fields)
			{
				if (f.Section != section) continue;
				if (f.Subreport != null)
				{
					if (parts.Count > 0) { lines.Add(string.Join("\t", parts.ToArray())); parts.Clear(); }
					foreach (string l in f.Subreport.RenderLines(f.Link, row)) lines.Add("    " + l);
					continue;
				}
				parts.Add(Evaluate(f, row));
			}
			if (parts.Count > 0) lines.Add(string.Join("\t", parts.ToArray()));
		}

		/// <summary>A field's value: its text, or for a calculated field its expression over the row.</summary>
		private static string Evaluate(Field f, DataRow row)
		{
			// The library evaluates calculated fields as VBScript expressions; this only splits on
			// & and treats each term as a quoted literal, Now() or a column name. Any other term,
			// call or operator is copied as text, so "a" & id with id 7 gives a7, but 1+1 gives
			// 1+1.
			if (!f.Calculated) return f.Text ?? string.Empty;
			StringBuilder sb = new StringBuilder();
			foreach (string raw in (f.Text ?? string.Empty).Split('&'))
			{
				string term = raw.Trim();
				if (term.Length >= 2 && term[0] == '"' && term[term.Length - 1] == '"') sb.Append(term, 1, term.Length - 2);
				else if (string.Equals(term, "Now()", StringComparison.OrdinalIgnoreCase)) sb.Append(DateTime.Now.ToString());
				else if (row != null && row.Table.Columns.Contains(term)) sb.Append(Convert.ToString(row[term]));
				else sb.Append(term);
			}
			return sb.ToString();
		}

		private List<string> PageLines(SectionTypeEnum section)
		{
			List<string> lines = new List<string>();
			AddSection(lines, section, null);
			return lines;
		}

		private PrintDocument CreateDocument()
		{
			PrintDocument pd = new PrintDocument { DocumentName = ReportName };
			int next = 0;
			List<string> lines = _lines;
			pd.BeginPrint += (s, e) => next = 0;
			pd.PrintPage += (s, e) =>
			{
				using (Font font = new Font(FontFamily.GenericSansSerif, 9))
				{
					float y = e.MarginBounds.Top;
					foreach (string h in PageLines(SectionTypeEnum.PageHeader)) { e.Graphics.DrawString(h, font, Brushes.Black, e.MarginBounds.Left, y); y += font.Height; }
					List<string> footer = PageLines(SectionTypeEnum.PageFooter);
					float bottom = e.MarginBounds.Bottom - footer.Count * font.Height;
					float colWidth = e.MarginBounds.Width / (float)Layout.Columns;
					float top = y;
					for (int col = 0; col < Layout.Columns; col++)
					{
						y = top;
						while (next < lines.Count && y + font.Height <= bottom)
						{
							e.Graphics.DrawString(lines[next++], font, Brushes.Black, new RectangleF(e.MarginBounds.Left + col * colWidth, y, colWidth, font.Height));
							y += font.Height;
						}
					}
					y = bottom;
					foreach (string h in footer) { e.Graphics.DrawString(h, font, Brushes.Black, e.MarginBounds.Left, y); y += font.Height; }
				}
				e.HasMorePages = next < lines.Count;
			};
			return pd;
		}

		/// <summary>Writes the rendered report: text, HTML (also read by spreadsheets for XLS), RTF or PDF.</summary>
		public void RenderToFile(string fileName, FileFormatEnum format)
		{
			Render();
			List<string> lines = new List<string>(PageLines(SectionTypeEnum.PageHeader));
			lines.AddRange(_lines);
			lines.AddRange(PageLines(SectionTypeEnum.PageFooter));
			StringBuilder sb = new StringBuilder();
			switch (format)
			{
				case FileFormatEnum.HTML:
				// The library writes a real Excel workbook for XLS. Here the file is the same HTML
				// table as for HTML, with one row per line and one cell per tab-separated value.
				case FileFormatEnum.XLS:
					sb.Append("<html><head><meta charset=\"utf-8\"/><title>").Append(WebUtility.HtmlEncode(ReportName)).Append("</title></head><body><table>");
					foreach (string l in lines) sb.Append("<tr><td>").Append(WebUtility.HtmlEncode(l).Replace("\t", "</td><td>")).Append("</td></tr>");
					sb.Append("</table></body></html>");
					File.WriteAllText(fileName, sb.ToString(), Encoding.UTF8);
					break;
				case FileFormatEnum.RTF:
					sb.Append(@"{\rtf1\ansi{\fonttbl{\f0 Arial;}}\f0\fs18 ");
					foreach (string l in lines)
					{
						foreach (char c in l) sb.Append(c == '\\' || c == '{' || c == '}' ? "\\" + c : c == '\t' ? "\\tab " : c > 127 ? "\\u" + (int)c + "?" : c.ToString());
						sb.Append(@"\par ");
					}
					sb.Append('}');
					File.WriteAllText(fileName, sb.ToString(), Encoding.ASCII);
					break;
				case FileFormatEnum.PDF:
					WritePdf(fileName, lines);
					break;
				default:
					File.WriteAllLines(fileName, lines.ToArray(), Encoding.UTF8);
					break;
			}
		}

		/// <summary>A plain PDF: pages of 60 lines in Helvetica.</summary>
		private static void WritePdf(string fileName, List<string> lines)
		{
			// Fields, fonts and positions are lost in this PDF. Each line is one Helvetica text
			// line, with tabs turned into spaces, at a 12-point step and 60 lines to an A4 page,
			// unlike the library's laid-out export. For example, 130 lines give (130 + 59) / 60 =
			// 3 pages.
			const int perPage = 60;
			int pages = Math.Max(1, (lines.Count + perPage - 1) / perPage);
			List<string> objects = new List<string> { "<< /Type /Catalog /Pages 2 0 R >>", null, "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>" };
			StringBuilder kids = new StringBuilder();
			for (int p = 0; p < pages; p++)
			{
				StringBuilder content = new StringBuilder("BT /F1 9 Tf 40 800 Td 12 TL\n");
				for (int i = p * perPage; i < Math.Min(lines.Count, (p + 1) * perPage); i++)
					content.Append('(').Append(lines[i].Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)").Replace('\t', ' ')).Append(") '\n");
				content.Append("ET");
				objects.Add("<< /Length " + Encoding.GetEncoding(1252).GetByteCount(content.ToString()) + " >>\nstream\n" + content + "\nendstream");
				objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (objects.Count) + " 0 R >>");
				kids.Append(objects.Count).Append(" 0 R ");
			}
			objects[1] = "<< /Type /Pages /Kids [" + kids + "] /Count " + pages + " >>";
			Encoding enc = Encoding.GetEncoding(1252);
			using (FileStream fs = File.Create(fileName))
			{
				List<long> offsets = new List<long>();
				Action<string> write = s => { byte[] b = enc.GetBytes(s); fs.Write(b, 0, b.Length); };
				write("%PDF-1.4\n");
				for (int i = 0; i < objects.Count; i++) { offsets.Add(fs.Position); write((i + 1) + " 0 obj\n" + objects[i] + "\nendobj\n"); }
				long xref = fs.Position;
				write("xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n");
				foreach (long o in offsets) write(o.ToString("0000000000") + " 00000 n \n");
				write("trailer\n<< /Size " + (objects.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
			}
		}
	}
}
