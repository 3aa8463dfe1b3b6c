/*
 * Moves an RH project's layouts into the D2H project. First the RH project converts itself against
 * the D2H database. Then each layout sets its default topic and, if the layout is manual, imports
 * a table of contents parsed from its layout XML file. Any failure during that import becomes a
 * project warning and is not thrown.
 */
using System;
using System.IO;
using System.Xml;
using System.CodeDom.Compiler;

namespace C1.DocToHelp.CHMConverter
{
	internal class RHConverter
	{
		internal RHConverter()
		{
		}

		internal void Convert(CHMProject chmProject)
		{
			chmProject.RHProject.Convert(chmProject.D2HProject.Database);

			foreach (RHLayout layout in chmProject.RHProject.Layouts.Values)
			{
				ConvertLayout(layout, chmProject);
			}
		}
		
		private void ConvertLayout(RHLayout layout, CHMProject chmProject)
		{
			int layoutId = layout.D2HId;
			// A layout whose D2H id is 0 is skipped entirely. Its default topic and its TOC are
			// both ignored.
			if (layoutId == 0)
			{
				return;
			}

			if (layout.DefaultTopic != string.Empty)
			{
				chmProject.D2HProject.SetDefaultTopic(layout.DefaultTopic, layoutId);
			}

			switch (layout.Type)
			{
				case RHLayoutType.Manual:
					ConvertManualTOC(layout, chmProject);
					break;
			}
		}
		
		private void ConvertManualTOC(RHLayout layout, CHMProject chmProject)
		{
			StreamReader reader = null;
			try
			{
				if (!layout.Properties.ContainsKey("strlayoutxmlfilename"))
				{
					return;
				}
				string tocPath = chmProject.RHProject.GetAbsolutePath(layout.Properties["strlayoutxmlfilename"]);
				if (!File.Exists(tocPath))
				{
					return;
				}
				XmlDocument doc = new XmlDocument();
				reader = new StreamReader(tocPath, System.Text.Encoding.Default);
				doc.Load(reader.BaseStream);
				// The "//" finds tocstructure at any depth under the printdoclayout root. A file
				// without one is ignored silently.
				XmlNode node = doc.SelectSingleNode("printdoclayout//tocstructure");
				if (node == null)
				{
					return;
				}
				TOCItem tocItem = new TOCItem(null);
				tocItem.ImportFromXml(node, chmProject.D2HProject);
				// The TOC is imported when none exists yet, or when the parsed tree differs from
				// the existing one.
				if (chmProject.TOC == null)
				{
					chmProject.D2HProject.ImportManualTOC(tocItem, layout.D2HId);
				}
				else if (!tocItem.SameAs(chmProject.TOC))
				{
					chmProject.D2HProject.ImportManualTOC(tocItem, layout.D2HId);
				}
			}
			catch (Exception exception)
			{
				chmProject.AddWarning(String.Format(Const.ErrorConvertLayoutTOC, layout.Name, exception.Message));
			}
			finally
			{
				if (reader != null)
					reader.Close();
			}
		}
	}
}
