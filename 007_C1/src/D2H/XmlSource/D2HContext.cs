/*
 * Holds the folder paths, output type and Help3 settings that the XML source code reads, and
 * passes log messages and progress on to the host. Refresh() copies these values from the host's
 * current target when a host is attached, and falls back to fixed defaults otherwise. The
 * four-argument overload sets the folders directly. Both overloads raise OutputFolderChanged only
 * when the output folder actually changes. The logging calls do nothing while no host is attached.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DocToHelp;
using C1.D2H.XmlSource.Import.DOM;
using C1.D2H.Scripts;
using C1.Util;

namespace C1.D2H.XmlSource
{
	internal class D2HContext : IContext
	{
		private PluggableDocuments _manager;

		public D2HContext(PluggableDocuments manager)
		{
			_manager = manager;
		}

		#region refresh data
		public void Refresh()
		{
			string ofolder = string.Empty;

			if (_manager.D2H != null)
			{
				HelpTarget target = _manager.D2H.Target;
				ofolder = target.OutputDir;
				_tempFolder = target.TempPath;
				_projectDir = Path.GetDirectoryName(_manager.D2H.Path);
				// The platform value is converted to int and then to short before it becomes an
				// OutputType.
				_outputType = (OutputType)(short)(int)target.Platform;
				// Only Help3 output reads branding, topic version and TOC parent from target
				// properties. Other outputs get the same defaults used when no host is attached.
				if (_outputType == OutputType.Help3)
				{
					_selfBranded = Convert.ToBoolean(target.Properties(Help3Property.SelfBranded, 11));
					_topicVersion = (string)target.Properties(Help3Property.TopicVersion, 8);
					_tocParent = (string)target.Properties(Help3Property.TocParent, 8);
					_tocParentVersion = (string)target.Properties(Help3Property.TocParentVersion, 8);
				}
				else
				{
					_selfBranded = true;
					_topicVersion = "100";
					_tocParent = "-1";
					_tocParentVersion = "100";
				}
		
				// Every needed value has been copied out before the target reference is handed to
				// Com.ReleaseTarget.
				Com.ReleaseTarget(ref target);
			}
			else 
			{
				ofolder = string.Empty;
				_projectDir = string.Empty;
				_tempFolder = string.Empty;
				_outputType = OutputType.Help20;
				_selfBranded = true;
				_topicVersion = "100";
				_tocParent = "-1";
				_tocParentVersion = "100";
			}
			// The new folder is compared with the previous one so listeners are not notified when
			// a refresh keeps the same folder. Because the field starts as an empty string, a
			// refresh with no host attached does not fire the event.
			if (ofolder != _outputFolder)
			{
				_outputFolder = ofolder;
				if (OutputFolderChanged != null)
					OutputFolderChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Changes only the folders; the output type and Help3 settings keep their current values.
		/// </summary>
		public void Refresh(string projectFolder, string sourceFolder, string outputFolder, string tempFolder)
		{
			_tempFolder = tempFolder;
			_projectDir = projectFolder;
			_sourceFolder = sourceFolder;
			if (outputFolder != _outputFolder)
			{
				_outputFolder = outputFolder;
				if (OutputFolderChanged != null)
					OutputFolderChanged(this, EventArgs.Empty);
			}
		}
		#endregion

		public void RaiseAbortEvent()
		{
			// Raised with null event arguments.
			if (Aborted != null)
				Aborted(this, null);
		}

		#region properties

		private string _sourceFolder = string.Empty;

		/// <summary>
		/// When a host is attached, its XMLSourceFolder property is used; otherwise the source
		/// folder passed to Refresh. An empty value falls back to XMLDocuments. The result is
		/// combined with ProjectFolder, and Path.Combine returns a rooted folder unchanged.
		/// </summary>
		internal string XmlDocumentsFolder
		{
			get
			{
				string folder = null;
				if (_manager.D2H == null)
				{
					folder = _sourceFolder;
				}
				else
				{
					folder = _manager.D2H.Properties("XMLSourceFolder", 8) as string;
				}
				if (string.IsNullOrEmpty(folder)) 
					folder = "XMLDocuments";

				return Path.Combine(ProjectFolder, folder);
			}
		}

		private string _outputFolder = string.Empty;
		public string OutputFolder { get { return _outputFolder; } }

		#region TempFolder
		private string _tempFolder = string.Empty;
		public string TempFolder { get { return _tempFolder; } }
		#endregion

		#region D2H Project Folder
		private string _projectDir = string.Empty;
		public string ProjectFolder { get { return _projectDir; } }
		#endregion

		#region output type
		private OutputType _outputType = OutputType.Help20;
		public OutputType OutputType { get { return _outputType; } }
		#endregion

		#region SelfBranded in Help3
		private bool _selfBranded = true;
		public bool SelfBranded { get { return _selfBranded; } }
		#endregion

		#region TopicVersion in Help3
		private string _topicVersion = "100";
		public string TopicVersion { get { return _topicVersion; } }
		#endregion

		#region TocParent
		private string _tocParent = "-1";
		public string TocParent { get { return _tocParent; } }
		#endregion

		#region TocParentVersion
		private string _tocParentVersion = "100";
		public string TocParentVersion { get { return _tocParentVersion; } }
		#endregion

		#region Help3 property names
		private class Help3Property
		{
			public const string SelfBranded = "SelfBranded";
			public const string TopicVersion = "ProductVersion";
			public const string TocParent = "TocParent";
			public const string TocParentVersion = "TocParentVersion";
		}
		#endregion

		#endregion

		#region IContext
		public void WriteLogMessage(string msg, MessageType type)
		{
			if(_manager.D2H == null) return;
			// The host call runs between saving and restoring Cursor.Current, so the caller's
			// cursor is the one left in place afterwards.
			Cursor old = Cursor.Current;
			switch(type) 
			{
				case MessageType.Info:
					_manager.D2H.LogMessage(msg);
					break;
				case MessageType.Note:
					_manager.D2H.LogError(msg, ErrorTypeConstants.c1Info, Type.Missing);
					break;
				case MessageType.Warning:
					_manager.D2H.LogError(msg, ErrorTypeConstants.c1Warning, Type.Missing);
					break;
				// Any type other than Info, Note and Warning, including errors, is logged as
				// c1Error.
				default:
					_manager.D2H.LogError(msg, ErrorTypeConstants.c1Error, Type.Missing);
					break;
			}
			Cursor.Current = old;
		}

		public void WriteLogProgress(int count, int total)
		{
			if(_manager.D2H == null) return;
			_manager.D2H.LogProgress(count, total);
		}

		public event EventHandler OutputFolderChanged;

		public event EventHandler Aborted;
		#endregion
	}
}
