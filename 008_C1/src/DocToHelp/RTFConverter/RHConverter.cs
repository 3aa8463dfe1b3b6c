/*
 * Imports a parsed project's layouts into the target project database. The source project is
 * converted into the database and the target project is reloaded. Then each layout gets its
 * default topic, and each manual layout also gets a table of contents read from the layout's own
 * XML file. A failure while reading one layout's contents becomes a warning, and the remaining
 * layouts are still processed.
 */
using System;
using System.Xml;
using System.IO;
using C1.DocToHelp.CHMConverter;
using Word = Microsoft.Office.Interop.Word;

namespace C1.DocToHelp.RTFConverter
{
	internal class RHConverter
	{
		#region Constructors

		internal RHConverter()
		{
		}
		#endregion

		#region Internal interface

		/// <summary>
		/// The order matters: the import must finish and the project must be refreshed before the
		/// layout loop, because ConvertLayout writes to that project by each layout's database id.
		/// </summary>
		internal void Convert(HPJProject hpjProject)
		{
			// import to database
			hpjProject.RHProject.Convert(hpjProject.D2HProject.Database);

			// reload project from database
			hpjProject.D2HProject.Refresh();

			// convert layouts
			foreach (RHLayout layout in hpjProject.RHProject.Layouts.Values)
			{
				ConvertLayout(layout, hpjProject);
			}
		}
		#endregion

		#region Implementation

		// convert layout
		void ConvertLayout(RHLayout layout, HPJProject hpjProject)
		{
			int layoutId = layout.D2HId;
			// A layout whose database id is 0 is skipped completely, with no default topic and no
			// contents.
			if (layoutId == 0)
				return;

			// set default layout
			if (layout.DefaultTopic != String.Empty)
			{
				hpjProject.D2HProject.SetDefaultTopic(layoutId, hpjProject.TruncateForDB(layout.DefaultTopic));
			}

			// import manual contents
			if (layout.Type == RHLayoutType.Manual)
			{
				ConvertManualTOC(layout, hpjProject);
			}
		}

		// convert manual contents
		void ConvertManualTOC(RHLayout layout, HPJProject hpjProject)
		{
			StreamReader reader = null;
			try
			{
				if (!layout.Properties.ContainsKey("strlayoutxmlfilename"))
					return;
				string xmlFileName = hpjProject.RHProject.GetAbsolutePath(layout.Properties["strlayoutxmlfilename"]);
				if (!File.Exists(xmlFileName))
					return;
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				reader = new StreamReader(xmlFileName, System.Text.Encoding.Default); 
				// Loading from the raw stream lets XmlDocument detect the encoding itself, so the
				// reader's Default encoding is not applied to the parse.
				doc.Load(reader.BaseStream);
				XmlNode tocNode = doc.SelectSingleNode("rtfprintdoclayout//tocstructure");
				if (tocNode == null)
					return;
				TOCItem tocItem = new TOCItem(null, String.Empty, String.Empty);
				tocItem.ImportFromXml(tocNode, hpjProject.D2HProject);
				// if title page chm project contains toc identical to hpj, don't import; 
				// otherwise import manual toc
				if (hpjProject.Contents == null)
					hpjProject.D2HProject.ImportManualTOC(tocItem, layout.D2HId);
				else if (!tocItem.ChildrenSameAs(hpjProject.Contents.Items))
					hpjProject.D2HProject.ImportManualTOC(tocItem, layout.D2HId);
			}
			catch (Exception e)
			{
				// Any failure, whether a missing property, bad XML or an import error, only adds a
				// warning naming the layout, and the finally block still closes the file.
				hpjProject.AddWarning(string.Format(Const.ErrorConvertLayoutTOC, layout.Name, e.Message));
			}
			finally
			{
				if (reader != null)
					reader.Close();
			}
		}
		#endregion
	}
}
