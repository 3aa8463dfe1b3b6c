/*
 * A WinForms user control for viewing and editing one AssemblyEntry. The upper area shows the
 * assembly's name, full name and version, plus the file path for path-located entries, in a
 * property grid; an error label takes its place when the entry is empty. The bottom panel edits
 * the path of the comment XML file. Setting Value rebuilds the whole view. Typing a path or
 * browsing for one writes the comment file back into the entry and raises ValueChanged. Paths are
 * shown relative to InitialFolder and resolved against it when typed.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;
using System.IO;

using static C1.D2H.Sandcastle.GUI.GuiUtils;

using C1.D2H.Sandcastle.Generation;
using C1.D2H.XmlSource.Utils;

namespace C1.D2H.Sandcastle.GUI.Controls
{
  public class AssemblyEntryBox : System.Windows.Forms.UserControl
  {
    private System.ComponentModel.IContainer components = null;

    private Label label3;
    private Button _btnBrowse;
    private TextBox _txtboxComment;

    private PropertyGrid _propertyGrid;
    private Label _errorLabel;
    private Label label2;
    private Panel bottomPanel;
    private Panel _panelComment;
    
    /// <summary>
    /// Set while code writes the text box itself, so OnTextChanged ignores that write and does not
    /// treat the relative display text as a user edit.
    /// </summary>
    private bool _txtboxCommentIsSet = false;
    private bool _commentFilesUse = true;

    string _initialFolder = string.Empty;
    AssemblyEntry _value;
    AssemblyView _assemblyView;
    FilePathErrorProvider _pathErrorProvider;

    public AssemblyEntryBox()
    {
      InitializeComponent();

      _txtboxComment.TextChanged += new EventHandler(OnTextChanged);
      _btnBrowse.Click += new EventHandler(OnBrowseClick);

      _propertyGrid = new PropertyGrid();
      _propertyGrid.TabIndex = 1;
      _propertyGrid.HelpVisible = false;
      _propertyGrid.ToolbarVisible = false;
      _propertyGrid.CommandsVisibleIfAvailable = false;
      _propertyGrid.PropertySort = PropertySort.Alphabetical;      
      _propertyGrid.Dock = DockStyle.Fill;
      _panelComment.Controls.Add(_propertyGrid);

      // Not added to any panel here; UpdateView swaps it in place of the property grid when there
      // is an error to show.
      _errorLabel = new Label();
      _errorLabel.Dock = DockStyle.Fill;
      _errorLabel.AutoSize = false;
      _errorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

      _pathErrorProvider = new FilePathErrorProvider(_txtboxComment);
    }

    protected override void OnResize(EventArgs e)
    {
      // Keeps the Browse button's right edge aligned with the text box's right edge when the
      // control is resized.
      _btnBrowse.Left = _txtboxComment.Right - _btnBrowse.Width;
      base.OnResize(e);
    }

    void UpdateView()
    {
      UpdateTextBoxComment();

      // Reset on each update; it stays null for an empty entry.
      _assemblyView = null;
      if (!_value.IsEmptyAssembly)
      {
        AssemblyLocationType locationType = _value.LocationType;
        // Entries located by path get the subclass that also shows FullPath in the grid.
        if (locationType == AssemblyLocationType.Path)
          _assemblyView = new AssemblyFromFileView();
        else
          _assemblyView = new AssemblyView();
        _assemblyView.Entry = _value;
      }

      string errorMesage = null;
      if (_value.IsEmptyAssembly)
        errorMesage = "Assembly file does not exist";

      if (errorMesage == null)
      {
        // The Contains check avoids clearing and re-adding the grid when it is already the panel's
        // content, which would otherwise make it flicker.
        if (!_panelComment.Controls.Contains(_propertyGrid))
        {
          _panelComment.Controls.Clear();
          _panelComment.Controls.Add(_propertyGrid);
        }
        _propertyGrid.SelectedObject = _assemblyView;
      }
      else
      {        
        _errorLabel.Text = errorMesage;
        if (!_panelComment.Controls.Contains(_errorLabel))
        {
          _panelComment.Controls.Clear();
          _panelComment.Controls.Add(_errorLabel);
        }
      }
    }

    void UpdateTextBoxComment()
    {
      // UpdateTextBoxComment reads _value, so Value must be set before this method runs, including
      // through the InitialFolder setter.
      _txtboxCommentIsSet = true;
      if (string.IsNullOrEmpty(_value.CommentFile))
        _txtboxComment.Text = string.Empty;
      else
        _txtboxComment.Text = IO.GetRelativePath(_value.CommentFile, _initialFolder);
      _txtboxCommentIsSet = false;

      _pathErrorProvider.Validate(_value.CommentFile);
    }

    private void OnTextChanged(object sender, EventArgs e)
    {
      if (_txtboxCommentIsSet) return;

      string path = _txtboxComment.Text;      
      // Relative text is resolved against InitialFolder. For example, with InitialFolder
      // "C:\proj", typing "..\doc\a.xml" is combined to "C:\proj\..\doc\a.xml", and GetFullPath
      // normalizes that to "C:\doc\a.xml". Rooted or empty text is used as typed.
      if (!string.IsNullOrEmpty(path) && !Path.IsPathRooted(path))
      {
        path = Path.Combine(_initialFolder, path);
        path = Path.GetFullPath(path);
      }

      // The event fires only when the resolved path differs from the stored one, so retyping an
      // equivalent relative path does not raise it.
      if (path != _value.CommentFile)
      {
        _value.CommentFile = path;
        if (ValueChanged != null)
          ValueChanged(this, null);
        _pathErrorProvider.Validate(path);
      }
    }

    void OnAssemblyOpen(object sender, EventArgs e)
    {
      AssemblyEntry[] list = GuiManager.SelectAssembliesFiles(null);
      if (list == null) return;

      // Only the first selected entry is kept, and it replaces the current entry entirely.
      _value = list[0];
      UpdateView();
      if (this.ValueChanged != null)
        ValueChanged(this, System.EventArgs.Empty);
    }

    void OnBrowseClick(object sender, EventArgs e)
    {
      string[] selectedList = GuiManager.SelectCommentFile(null);
      if (selectedList == null) return;

      // The browsed path is stored as returned. UpdateView then refreshes the text box under the
      // guard flag and revalidates the path.
      _value.CommentFile = selectedList[0];
      UpdateView();
      if (this.ValueChanged != null)
        ValueChanged(this, System.EventArgs.Empty);
    }    

    public string InitialFolder
    {
      get { return _initialFolder; }
      set
      {
        // An unchanged folder skips the text box refresh.
        if (_initialFolder == value)
          return;

        _initialFolder = value;
        UpdateTextBoxComment();
      }
    }

    public AssemblyEntry Value
    {
      get { return _value; }
      set
      {
        // Assigning Value does not raise ValueChanged; only user actions in this control do.
        _value = value;
        UpdateView();
      }
    }

    public bool CommentFilesUse
    {
      get { return _commentFilesUse; }
      set
      {
        if (_commentFilesUse == value) return;
        _commentFilesUse = value;
        // Hides or shows the whole comment-file area.
        bottomPanel.Visible = _commentFilesUse;
      }
    }

    /// <summary>
    /// Exposes parts of the assembly name as get-only properties, so the grid shows them read-only.
    /// Each returns null when no name could be read.
    /// </summary>
    private class AssemblyView
    {
      AssemblyName _assemblyName;
      AssemblyEntry _entry;

      public string Name
      {
        get 
        {
          if (_assemblyName == null)
            return null;
          return _assemblyName.Name; 
        }
      }

      public string FullName
      {
        get 
        {
          if (_assemblyName == null)
            return null;
          return _assemblyName.FullName;
        }
      }

      public Version Version
      {
        get
        {
          if (_assemblyName == null)
            return null;
          return _assemblyName.Version;
        }
      }

      /// <summary>
      /// Hidden from the grid. Setting it reads the assembly name once and caches it.
      /// </summary>
      [Browsable(false)]
      public AssemblyEntry Entry
      {
        get { return _entry; }
        set
        {
          _entry = value;
          try
          {
            // Any exception while reading the name leaves it null, so the grid shows empty values
            // instead of failing.
            _assemblyName = _entry.GetAssemblyNameInstance();
          }
          catch (Exception)
          {
            _assemblyName = null;
          }
        }
      }
    }   

    private class AssemblyFromFileView : AssemblyView
    {
      public string FullPath
      {
        get { return this.Entry.AssemblyFile; }
      }
    }

    /// <summary>
    /// Raised after the comment file is edited or a new entry or file is picked through this
    /// control.
    /// </summary>
    public event EventHandler ValueChanged;

    #region Designer
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing && (components != null) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.label3 = new System.Windows.Forms.Label();
      this._btnBrowse = new System.Windows.Forms.Button();
      this._txtboxComment = new System.Windows.Forms.TextBox();
      this.label2 = new System.Windows.Forms.Label();
      this.bottomPanel = new System.Windows.Forms.Panel();
      this._panelComment = new System.Windows.Forms.Panel();
      this.bottomPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Dock = System.Windows.Forms.DockStyle.Top;
      this.label3.Location = new System.Drawing.Point(0, 0);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(74, 13);
      this.label3.TabIndex = 0;
      this.label3.Text = "Assembly info:";
      // 
      // _btnBrowse
      // 
      this._btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this._btnBrowse.Location = new System.Drawing.Point(271, 57);
      this._btnBrowse.Name = "_btnBrowse";
      this._btnBrowse.Size = new System.Drawing.Size(75, 23);
      this._btnBrowse.TabIndex = 5;
      this._btnBrowse.Text = "&Browse...";
      this._btnBrowse.UseVisualStyleBackColor = true;
      // 
      // _txtboxComment
      // 
      this._txtboxComment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this._txtboxComment.Location = new System.Drawing.Point(0, 31);
      this._txtboxComment.Name = "_txtboxComment";
      this._txtboxComment.Size = new System.Drawing.Size(346, 20);
      this._txtboxComment.TabIndex = 4;
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(0, 15);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(168, 13);
      this.label2.TabIndex = 3;
      this.label2.Text = "Source Code Comments XML File:";
      // 
      // bottomPanel
      // 
      this.bottomPanel.Controls.Add(this._txtboxComment);
      this.bottomPanel.Controls.Add(this._btnBrowse);
      this.bottomPanel.Controls.Add(this.label2);
      this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.bottomPanel.Location = new System.Drawing.Point(0, 183);
      this.bottomPanel.Name = "bottomPanel";
      this.bottomPanel.Size = new System.Drawing.Size(346, 86);
      this.bottomPanel.TabIndex = 4;
      // 
      // _panelComment
      // 
      this._panelComment.Dock = System.Windows.Forms.DockStyle.Fill;
      this._panelComment.Location = new System.Drawing.Point(0, 13);
      this._panelComment.Name = "_panelComment";
      this._panelComment.Size = new System.Drawing.Size(346, 170);
      this._panelComment.TabIndex = 5;
      // 
      // AssemblyEntryBox
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this._panelComment);
      this.Controls.Add(this.bottomPanel);
      this.Controls.Add(this.label3);
      this.Name = "AssemblyEntryBox";
      this.Size = new System.Drawing.Size(346, 269);
      this.bottomPanel.ResumeLayout(false);
      this.bottomPanel.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
    #endregion
  }
}
