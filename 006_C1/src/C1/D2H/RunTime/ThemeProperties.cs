/*
 * Reads theme settings from the properties.xml file in the current theme's folder and caches them.
 * Each public getter calls ReadDataSet on first use and after Refresh. ReadDataSet reaches the
 * theme folder through the owning Target's bound project, loads the file into a Data set, and
 * fills the fields from four tables. The cache flag is set only after a successful read, so while
 * no theme or theme path is available, every getter call tries again and returns the defaults or
 * the values from earlier reads.
 */
using System;
using C1.Util;
using C1.D2H.Gui.Themes;
using DocToHelp;

namespace C1.D2H.RunTime
{
	using DocToHelp = global::DocToHelp; // the engine interop, not the namespace C1.DocToHelp
	#region ** ThemeProperties
	/// <summary>
	/// Summary description for ThemeProperties.
	/// </summary>
	public class ThemeProperties
	{
		/// <summary>
		/// The settings file name, expected directly inside the theme's folder.
		/// </summary>
		internal const string PropertiesFileName = "properties.xml";

		private Target _owner;
		private string _theme;

		/// <summary>
		/// Set true only after properties.xml has been read. While it is false, each getter
		/// triggers a new read.
		/// </summary>
		private bool _isCached;
        private string _version;
		private string _jumpTitle;
		private string _popupTitle;
		private string _expandingTextTitle;
		private string _dropdownTextTitle;
        private bool _useIndentation;
        private bool _breadcrumbsInheritLabel;
        private bool _breadcrumbsIncludeCurrentTopic;
        private string _breadcrumbsLabel;
        private string _breadcrumbsLinkSeparator;

		/// <summary>
		/// Sets the defaults that getters return when no file can be read: empty strings,
		/// indentation on, the breadcrumbs label inherited, and the current topic left out of the
		/// breadcrumbs.
		/// </summary>
		public ThemeProperties(Target owner, string theme)
		{
			_owner = owner;
			_theme = theme;
			_isCached = false;

            _version = "";
			_jumpTitle = "";
			_popupTitle = "";
			_expandingTextTitle = "";
			_dropdownTextTitle = "";
            _useIndentation = true;

            _breadcrumbsInheritLabel = true;
            _breadcrumbsIncludeCurrentTopic = false;
            _breadcrumbsLabel = "";
            _breadcrumbsLinkSeparator = "";
		}

        /// <summary>
        /// Like every getter below, loads the file on first access, so the first read of any
        /// property fills all of them.
        /// </summary>
        public string Version
        {
            get
            {
                if (!_isCached)
                {
                    this.ReadDataSet();
                }
                return _version;
            }
        }

        // Text for JUMP link.
		public string JumpTitle
		{
			get
			{
				if (!_isCached)
				{
					this.ReadDataSet();	
				}
				return _jumpTitle;
			}
		}

        // Text for POPUP link.
		public string PopupTitle
		{
			get
			{
				if (!_isCached)
				{
					this.ReadDataSet();	
				}
				return _popupTitle;
			}
		}

        // Text for EXPANDING TEXT link.
		public string ExpandingTextTitle
		{
			get
			{
				if (!_isCached)
				{
					this.ReadDataSet();	
				}
				return _expandingTextTitle;
			}
		}

        // Text for DROPDOWN TEXT link.
		public string DropdownTextTitle
		{
			get
			{
				if (!_isCached)
				{
					this.ReadDataSet();
				}
				return _dropdownTextTitle;
			}
		}

        // Use indentation for Topic Text or not.
        public bool UseIndentation
        {
            get
            {
                if (!_isCached)
                {
                    this.ReadDataSet();
                }
                return _useIndentation;
            }
        }

        // Inherit breadcrumbs label
        public bool BreadcrumbsInheritLabel
        {
            get
            {
                if (!_isCached)
                {
                    this.ReadDataSet();
                }
                return _breadcrumbsInheritLabel;
            }
        }
        
        // Include the label of the current topic as the last entry in the breadcrumbs
        public bool BreadcrumbsIncludeCurrentTopic
        {
            get
            {
                if (!_isCached)
                {
                    this.ReadDataSet();
                }
                return _breadcrumbsIncludeCurrentTopic;
            }
        }
        
        // Label of breadcrumbs
        public string BreadcrumbsLabel
        {
            get
            {
                if (!_isCached)
                {
                    this.ReadDataSet();
                }
                return _breadcrumbsLabel;
            }
        }
        
        // Link separator of breadcrumbs
        public string BreadcrumbsLinkSeparator
        {
            get
            {
                if (!_isCached)
                {
                    this.ReadDataSet();
                }
                return _breadcrumbsLinkSeparator;
            }
        }

		// Property to access to current theme.
		public string Theme
		{
			// Changing the theme does not clear the cache. Call Refresh so that the next getter
			// reads the new theme.
			get
			{
				return _theme;
			}
			set  
			{ 
				_theme = value;
			}
		}

		// Refresh current properties.
		public void Refresh()
		{
			// Only marks the cache stale. The file is read again lazily by the next getter call.
			_isCached = false;
		}

		// Read properties from properties.xml.
		private void ReadDataSet()
		{
			// Only the four hotspot titles are cleared before a read. The version, indentation and
			// breadcrumbs fields keep their previous values when the new file lacks those tables.
			_jumpTitle = "";
			_popupTitle = "";
			_expandingTextTitle = "";
			_dropdownTextTitle = "";
			
			// With no theme name, the method returns without setting _isCached, so the getters
			// return the current values and try again on their next call.
			if ( _theme == null || _theme == "" )
			{
				return;
			}
			//
			HelpTarget helpTarget = _owner.Project.Target;
			if ( helpTarget != null )
			{
				DocToHelp.Theme theme = helpTarget.Theme;
				if ( theme != null )
				{
					string themePath = theme.Path;
					if ( themePath != null && themePath != "" )
					{
						Data dataSet = new Data();
						// The path is the theme folder followed by a backslash and properties.xml.
						// ReadXml throws if the file is missing, and the exception reaches the
						// getter's caller.
						dataSet.ReadXml(themePath+"\\"+PropertiesFileName);
                        this.ReadVersion(dataSet);
						this.ReadHotSpotTitles(dataSet);
                        this.ReadTopicProperties( dataSet );
                        this.ReadBreadcrumbs(dataSet);
						_isCached = true;
					}
					// The theme and help-target COM objects are released whether or not the file
					// was read.
					Utils.ReleaseCom(theme);
				}
				Utils.ReleaseCom(helpTarget);
			}
		}

        // Read Version value.
        private void ReadVersion(Data dataSet)
        {
            System.Data.DataTable tbl = dataSet.Tables["Properties"];
            if (tbl != null && tbl.Rows.Count > 0)
            {
                foreach (Data.PropertiesRow row in tbl.Rows)
                {
                    // Takes the value of the first row whose name is exactly "Version", using a
                    // case-sensitive comparison. _version keeps its old value if no such row
                    // exists.
                    if (row.Name == "Version")  // Dev00000210
                    {
                        _version = row.Value;
                        break;
                    }
                }
            }
        }

		// Read titles for hotspots from properties.xml
		private void ReadHotSpotTitles(Data dataSet)
		{
			System.Data.DataTable tbl = dataSet.Tables["HotSpotTitles"];
			if ( tbl != null && tbl.Rows.Count > 0 )
			{
				// Only the first row is used. Double quotes in each title become single quotes, so
				// the stored titles never contain a double-quote character.
				Data.HotSpotTitlesRow row = (Data.HotSpotTitlesRow)tbl.Rows[0];
				if ( row != null )
				{
					_jumpTitle = row.Jump.Replace( "\"", "'" );
					_popupTitle = row.Popup.Replace( "\"", "'" );
					_expandingTextTitle = row.ExpandingText.Replace( "\"", "'" );
					_dropdownTextTitle = row.DropdownText.Replace( "\"", "'" );
				}
			}
		}

        // read TopicTextLayout node
        private void ReadTopicProperties(
            Data dataSet)
        {
            System.Data.DataTable tbl = dataSet.Tables["TopicTextLayout"];
            if (tbl != null && tbl.Rows.Count > 0)
            {
                // Only the first TopicTextLayout row matters. Its ShowIndent sets whether topic
                // text is indented.
                Data.TopicTextLayoutRow row = (Data.TopicTextLayoutRow)tbl.Rows[0];
                if (row != null)
                {
                    _useIndentation = row.ShowIndent;
                }
            }
        }

        // Read Breadcrumbs node
        private void ReadBreadcrumbs(
            Data dataSet)
        {
            System.Data.DataTable tbl = dataSet.Tables["Breadcrumbs"];
            if (tbl != null && tbl.Rows.Count > 0)
            {
                // The four breadcrumb settings all come from the first Breadcrumbs row.
                Data.BreadcrumbsRow row = (Data.BreadcrumbsRow)tbl.Rows[0];
                if (row != null)
                {
                    _breadcrumbsInheritLabel = row.InheritLabel;
                    _breadcrumbsIncludeCurrentTopic = row.IncludeCurrentTopic;
                    _breadcrumbsLabel = row.Label;
                    _breadcrumbsLinkSeparator = row.LinkSeparator;
                }
            }
        }

	}
	#endregion
}
