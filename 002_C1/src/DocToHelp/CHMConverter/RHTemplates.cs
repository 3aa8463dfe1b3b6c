/*
 * Loads HTML template files from the project's HTML source directory and caches them by file name.
 * GetTemplate returns a cached RHTemplate, or builds one and runs Process on it. Process loads the
 * file into an HTMLDocument, passes it through the project's ProcessFile, and saves it back when
 * that call returns true. Callers then read the outer HTML of the template's header and footer
 * divs. Disposing the cache disposes every cached template, and each template releases its
 * document.
 */
using System;
using System.IO;
using System.Collections;
using static Native.Html.NativeMethods;

namespace C1.DocToHelp.CHMConverter
{

	#region class RHTemplates
	/// <summary>
	/// Represents a list of cached templates.
	/// </summary>
	internal class RHTemplates : IDisposable
	{
		private CHMProject _chmProject;
		/// <summary>
		/// The keys are upper-cased file names, so lookups ignore case. Only templates whose
		/// Process succeeded are stored here.
		/// </summary>
		private Hashtable _templates = new Hashtable();


		#region ** ctors

		internal RHTemplates(CHMProject chmProject)
		{
			_chmProject = chmProject;
		}

		#endregion

		#region ** IDisposable

		void IDisposable.Dispose()
		{
			foreach (RHTemplate template in _templates.Values)
			{
				((IDisposable)template).Dispose();
			}
		}

		#endregion

		#region ** methods

		internal RHTemplate GetTemplate(string fileName)
		{
			RHTemplate template = _templates[fileName.ToUpper()] as RHTemplate;
			if (template == null)
			{
				template = new RHTemplate(_chmProject, fileName);
				// A failed template is disposed and not cached, so a later call for the same name
				// tries again from scratch.
				if (!template.Process())
				{
					((IDisposable)template).Dispose();
					return null;
				}
				_templates.Add(fileName.ToUpper(), template);
			}
			return template;
		}


		#endregion

	}
	#endregion

	#region class RHTemplate
	/// <summary>
	/// Represents a cached template document.
	/// </summary>
	internal class RHTemplate : IDisposable
	{
		private CHMProject _chmProject;
		private HTMLDocument _doc;
		private string _fileName = string.Empty;
		private string _filePath = string.Empty;

		#region ** ctors

		internal RHTemplate(CHMProject chmProject, string fileName)
		{
			_chmProject = chmProject;
			_fileName = fileName;
		}

		#endregion

		#region ** IDisposable

		void IDisposable.Dispose()
		{
			if (_doc != null)
			{
				((IDisposable)_doc).Dispose();
			}
			_doc = null;
		}

		#endregion

		#region ** methods
		internal bool Process()
		{
			string sourceDir = _chmProject.D2HProject.HtmlSourceDir;
			FileInfo fi;
			try
			{
				// A bad path or a missing file makes Process return false before any document is
				// created.
				_filePath = Path.Combine(sourceDir, _fileName);
				fi = new FileInfo(_filePath);
				if (!fi.Exists) return false;
			}
			catch
			{
				return false;
			}
			// ProcessFile is keyed by the file name without its extension; e.g. "Topic.htm" gives
			// "Topic".
			string key2 = Path.ChangeExtension(_fileName, null);
			try
			{
				_doc = new HTMLDocument(_filePath, false, true, true, true);
			}
			catch
			{
				return false;
			}
			// The file on disk is overwritten only when ProcessFile returns true. In both cases
			// the template counts as processed.
			if (_chmProject.ProcessFile(null, key2, sourceDir, _doc))
			{
				_doc.SaveFile(_filePath);
			}

			return true;
		}

		internal string GetHeaderHtml()
		{
			return this.GetHtmlById("header");
		}

		internal string GetFooterHtml()
		{
			return this.GetHtmlById("footer");
		}

		private string GetHtmlById(string id)
		{
			try
			{
				// Takes the first div (index 0) that the collection returns for id. A missing div,
				// or _doc still null before Process, ends in an empty string.
				IHTMLElementCollection divs = _doc.Doc.GetAll().Tags("div") as IHTMLElementCollection;
				if (divs == null) return string.Empty;
				IHTMLElement divHeaderResults = divs.Item(id, 0) as IHTMLElement;
				if (divHeaderResults == null) return string.Empty;
				return divHeaderResults.GetOuterHTML();
			}
			catch
			{
				return string.Empty;
			}
		}

		#endregion

	}
	#endregion

}
