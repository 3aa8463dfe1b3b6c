/*
 * Exposes NetHelp build steps to COM callers by wrapping a NetHelpProject and its Builder and
 * Creator helpers. Init must run first: it attaches the DocToHelp project that every other method
 * reaches through _prj, and that the error log is written to. Each public step runs inside
 * try/catch, so exceptions never reach the caller. They are written to the DocToHelp log through
 * ShowUnknownError, and the method returns false, an empty string or nothing.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using DocToHelp;
using C1.D2H;
using C1.D2H.NetHelp;
using C1.D2H.NetHelp.HtmlHelp;
using C1.D2H.NetHelp.Search;

namespace C1.D2H.RunTime
{
	using DocToHelp = global::DocToHelp;

	#region ** NetHelp
	[ComVisible(true)]
	public class NetHelp
	{
		/// <summary>
		/// Stays null until Init runs, so calling any other member before Init dereferences null.
		/// </summary>
		private NetHelpProject _prj;

		public NetHelp()
		{
			_prj = null;
		}

		/// <summary>
		/// Accepts the DocToHelp project as an object so that COM clients can pass it. Repeated
		/// calls reuse the same NetHelpProject and only swap its D2H reference.
		/// </summary>
		public void Init(
			object project)
		{
			try
			{
				if (_prj == null)
				{
					_prj = new NetHelpProject();
				}
				// The previous COM project is detached and released before the new one is
				// attached, so replacing it does not leave the old reference held.
				DocToHelp.Project _d2hPrj = _prj.D2H;
				_prj.D2H = null;
				if (_d2hPrj != null)
				{
					Utils.ReleaseCom(_d2hPrj);
					_d2hPrj = null;
				}

				// The cast throws if the argument is not a DocToHelp.Project.
				_prj.D2H = (DocToHelp.Project)project;
			}
			catch (Exception e)
			{
				ShowUnknownError(e);
			}
		}

		/// <summary>
		/// Returns true only when Create and then Save both complete. If either throws, the result
		/// stays false.
		/// </summary>
		public bool CreateProject()
		{
			bool result = false;

			try
			{
				// initialize helper class 
				_prj.Creator.Create();
				// Create project and compiler (hxp) file
				_prj.Creator.Save();
				result = true;
			}
			catch (Exception e)
			{
				ShowUnknownError(e);
			}
			// Runs on both success and failure, after the project files have been saved (Mono keeps no such cache).
			try { System.Runtime.InteropServices.Marshal.ReleaseThreadCache(); } catch (NotImplementedException) { }
			return result;
		}

		public void BuildTOC(string filename, bool isDynamic, string tocHeader, string bookImage, string topicImage)
		{
			try
			{
				this._prj.Builder.BuildTOC(filename, isDynamic, 
					tocHeader, bookImage, topicImage);
			}
			catch (Exception e)
			{
				ShowUnknownError(e);
			}
		}

		public void BuildIndex()
		{
			try
			{
				// Builds the index first and then the AK links, in that order.
				this._prj.Builder.BuildIndex();
				this._prj.Builder.BuildAKLinks();
			}
			catch (Exception e)
			{
				ShowUnknownError(e);
			}
		}

		/// <summary>
		/// The ref argument is assigned only after BuildSearchConfigFile returns. If it throws, the
		/// caller's value stays unchanged and the result is false.
		/// </summary>
		public bool BuildSearchConfig(string mainWindowName, ref string secondaryWindowByTopics)
		{
			bool res = false;
			try
			{
				res = this._prj.Builder.BuildSearchConfigFile(mainWindowName);
				secondaryWindowByTopics = this._prj.Builder.SecondaryWindowByTopics;
			}
			catch (Exception e)
			{
				ShowUnknownError(e);
			}
			return res;
		}

		public void PreBuild()
		{
			try
			{
				this._prj.Builder.CopyModules();
			}
			catch (Exception e)
			{
				ShowUnknownError(e);
			}
		}

		public void Build()
		{
			try
			{
                // Runs the four output steps in a fixed sequence, and the first exception stops
                // the rest.
                NetHelpBuilder builder = this._prj.Builder;
                builder.BuildWindowsFile();
                builder.BuildContextIDsFile();
                builder.CoupleHubAndModules();
                builder.BuildGlossaryTerms();
			}
			catch (Exception e)
			{
				ShowUnknownError(e);
			}
		}

		public string GetDefaultTopicURL()
		{
			try
			{
				return this._prj.Builder.GetDefaultTopicURL();
			}
			catch (Exception e)
			{
				ShowUnknownError(e);
				// An empty string tells the caller that no default topic URL was obtained.
				return String.Empty;
			}
		}

		// write an unexpected error to log file
		internal void ShowUnknownError(Exception e)
		{
			// Logs the exception message inside the Const.ErrorMessage format as an error, with -1
			// as the topic id because no single topic applies.
			_prj.D2H.LogError(
				string.Format(Const.ErrorMessage, e.Message), 
				ErrorTypeConstants.mtError, -1);
		}

		// write an error message to log file
		internal void Write2Log(
			string msg,
			ErrorTypeConstants msgType,
			int topicId)
		{
 			this._prj.D2H.LogError(msg, msgType, topicId);
		}

		/// <summary>
		/// Runs the JavaScript search indexer from workingDir and returns whether Invoke succeeded.
		/// </summary>
		public bool BuildSearchIndex(string cfg, string searchIndex, string workingDir)
		{
			bool res = false;
			string currentDir = Directory.GetCurrentDirectory();
			try
			{				
				// set current directory to target directory 
				// because JSIndexer use Help3 with platform defaults
				Directory.SetCurrentDirectory(workingDir);
				JSIndexer indexer = new JSIndexer(this, cfg, searchIndex, this._prj.Builder.TargetCodePage);
				res = indexer.Invoke();
			}
			catch (Exception e)
			{
				ShowUnknownError(e);
			}
			finally
			{
				// The original working directory is restored in finally, so it comes back after
				// both success and failure.
				Directory.SetCurrentDirectory(currentDir);
			}
			return res;
		}
	}
	#endregion
}
