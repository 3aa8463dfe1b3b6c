/*
 * Turns command rows from a theme's command table into toolbar commands and a style sheet for
 * them. ToolbarCommands builds its command list lazily from the table, then joins each command's
 * CSS into one string. Each ToolbarCommand works out its name, click script or URL, picture paths,
 * CSS class names and caption text once, in its constructor. Later reads only return those
 * results. The CSS is built on first read and then cached. Rows that do not yield a valid command
 * are dropped when the list is built, so they never reach the output.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using C1.Util;
using static C1.D2H.Gui.Themes.Data;
using Microsoft.Win32;

namespace C1.D2H.Gui.Themes
{
  /// <summary>
  /// Summary description for ToolbarCommands.
  /// </summary>
  internal class ToolbarCommands
  {
    /// <summary>
    /// Source rows; they are read only when Commands is first read, not in the constructor.
    /// </summary>
    private CommandDataTable _table;
    /// <summary>
    /// Null means "not built yet"; InitCommands fills it on first access and the result is reused
    /// afterwards.
    /// </summary>
    private ArrayList _commands;
    /// <summary>
    /// Null means "not generated"; an empty string is a valid generated result, so the two must
    /// stay distinct.
    /// </summary>
    private string _css = null;

    public ToolbarCommands(CommandDataTable table)
    {
      _table = table;
      _commands = null;
      _css = null;
    }
    
    /// <summary>
    /// Built on first read, so later changes to the table are not seen once the list exists.
    /// </summary>
    public ArrayList Commands
    {
      get 
      { 
        if (_commands == null)
          InitCommands();

        return _commands; 
      }
    }

    public string CSS
    {
      get 
      {
        if (_css == null)
          GenerateCSS();
                
        return _css; 
      }
    }

    /// <summary>
    /// Keeps only rows that have at least one button row and whose ToolbarCommand reports IsValid;
    /// the table's order is kept.
    /// </summary>
    private void InitCommands()
    {
      _commands = new ArrayList();

      foreach (CommandRow rowCommand in _table)
      {
        ButtonRow[] buttons = rowCommand.GetButtonRows();
        // A command with no buttons placed on any toolbar is not emitted at all.
        if (buttons == null || buttons.GetLength(0) == 0)
          continue;

        ToolbarCommand command = new ToolbarCommand(rowCommand);
        if (command.IsValid)
          _commands.Add(command);
      }
    }

    /// <summary>
    /// Concatenates every valid command's CSS in command order; reading Commands here builds the
    /// list if needed.
    /// </summary>
    private void GenerateCSS()
    {
      _css = "";

      foreach (ToolbarCommand command in Commands)
        _css += command.CSS;
    }
  }

  /// <summary>
  /// Class represents single toolbar command.
  /// </summary>
  internal class ToolbarCommand
  {
    private Data.CommandRow _rowCommand;

    private CommandStyle _style;
    private bool _isValid;
    private bool _isCaption;
    private bool _isBuiltIn;
    private bool _isPreviousOrNext;

    private string _id;
    private string _classEnabled;
    private string _classDisabled;
    private string _classRollover;
    private string _url;
    private string _onClick;
    private string _activePicture;
    private string _passivePicture;
    private string _name;
    private string _text;
    private string _target;
    private string _css=null;

    /// <summary>
    /// Every derived field is computed here; a null row or a node outside the commands branch
    /// leaves the object invalid with other fields unset.
    /// </summary>
    public ToolbarCommand(Data.CommandRow rowCommand)
    {
      _isValid = false;
      if (rowCommand == null)
        return;

      string node = rowCommand.Node;
      // The node must start with "Navigator\Commands\" (using the platform separator). IndexOf
      // gives -1 when the prefix is missing and a positive value when it appears later; either
      // case is rejected.
      int commandPos = node.IndexOf(System.IO.Path.Combine("Navigator", "Commands") + System.IO.Path.DirectorySeparatorChar);
      if (commandPos != 0)
        return;

      _isValid = true;
      _isBuiltIn = true;
      _isPreviousOrNext = false;
      _css = null;

      _onClick = "";
      // Strips the prefix, e.g. "Navigator\Commands\Print" gives "Print", which is then matched
      // against CommandName.
      _name = node.Remove(0, (System.IO.Path.Combine("Navigator", "Commands") + System.IO.Path.DirectorySeparatorChar).Length);
      _style = (CommandStyle)rowCommand.Style;
      _url = "";
      _target = "";
      string name = rowCommand.Name;
      // Matching is case-sensitive against the CommandName constants. A known name gets a
      // d2hCommand script, and Previous/Next are flagged because they use the enabled/disabled
      // class pair.
      switch (_name)
      {
        case CommandName.Contents: 
          _onClick = CommandOnClick.Contents; 
          break;

        case CommandName.Index: 
          _onClick = CommandOnClick.Index; 
          break;

        case CommandName.Search: 
          _onClick = CommandOnClick.Search; 
          break;

        case CommandName.Previous: 
          _onClick = CommandOnClick.Previous; 
          _isPreviousOrNext = true;
          break;

        case CommandName.Next: 
          _onClick = CommandOnClick.Next; 
          _isPreviousOrNext = true;
          break;

        case CommandName.SyncTOC: 
          _onClick = CommandOnClick.SyncTOC; 
          break;

        case CommandName.EMail: 
          _onClick = CommandOnClick.EMail; 
          break;

        case CommandName.Print: 
          _onClick = CommandOnClick.Print; 
          break;

        case CommandName.FavoritesAdd: 
          _onClick = CommandOnClick.FavoritesAdd; 
          break;

        case CommandName.Favorites: 
          _onClick = CommandOnClick.Favorites; 
          break;
        case CommandName.HideNavPanel: 
                    _onClick = CommandOnClick.HideNavPanel; 
                    break;
        // Any other name is a custom command. It links to the row's Action and opens in the
        // "right" frame, and is not built-in.
        default:
          _url = rowCommand.Action;
          _target = "right";
          _isBuiltIn = false;
          break;
      }

      _activePicture = FileWorks.MakeRelativeURI(rowCommand.IsOpenPictureNull() ? null : rowCommand.OpenPicture, "Images\\Theme");
      _passivePicture = FileWorks.MakeRelativeURI(rowCommand.IsClosePictureNull() ? null : rowCommand.ClosePicture, "Images\\Theme");

      _id = "D2H" + _name;
      // For example, "Print" gets id "D2HPrint" plus the Selected/Unselected postfixes, while
      // "Next" uses the Enabled/Disabled ones.
      _classEnabled = _id + (_isPreviousOrNext ? ToolbarButtonClassPostfix.Enabled : ToolbarButtonClassPostfix.Selected);
      _classDisabled = _id + (_isPreviousOrNext ? ToolbarButtonClassPostfix.Disabled : ToolbarButtonClassPostfix.Unselected);
      _classRollover = _id + ToolbarButtonClassPostfix.Rollover;

      // A built-in command that inherits its name gets a placeholder such as "%StringPrint%"
      // instead of the row's own name.
      _text = (_isBuiltIn && rowCommand.InheritName) ? String.Format("%String{0}%", _name) : name;

      // A text style needs non-empty text and a Bitmap style needs at least one picture; otherwise
      // the command is dropped from ToolbarCommands.
      if ((_text == "" && rowCommand.Style != (int)CommandStyle.Bitmap) || 
          (_activePicture == "" && _passivePicture == "" && rowCommand.Style == (int)CommandStyle.Bitmap))
        _isValid = false;

      // Only a custom command with an empty Action can become a caption. A built-in command has an
      // onclick script, so it gets the no-op javascript URL.
      _isCaption = (_url == "" && _onClick == "");
      if (_url == "" && !_isCaption)
        _url = "javascript:void(0);";

      _rowCommand = rowCommand;
    }

    public string ID
    {
      get {return _id;}
    }

    /// <summary>
    /// Previous/Next start in their enabled class; other commands start in their "unselected"
    /// class.
    /// </summary>
    public string ClassNormal
    {
      get 
      { 
        return IsPreviousOrNext ? ClassEnabled : ClassDisabled; 
      }
    }
    
    public string ClassEnabled
    {
      get {return _classEnabled;}
    }
   
    public string ClassDisabled
    {
      get {return _classDisabled;}
    }

    public string ClassRollover
    {
      get {return _classRollover;}
    }

    public string URL
    {
      get {return _url;}
    }
    
    public string OnClick
    {
      get {return _onClick;}
    }

    public bool IsValid
    {
      get {return _isValid;}
    }

    public bool IsCaption
    {
      get {return _isCaption;}
    }

    public bool IsPreviousOrNext
    {
      get { return _isPreviousOrNext; }
    }

    public bool IsBuiltIn
    {
      get { return _isBuiltIn; }
    }

    public string Target
    {
      get {return _target;}
    }

    public string Name
    {
      get {return _name;}
    }

    public string Text
    {
      get {return _text;}
    }

    public CommandStyle Style
    {
      get {return _style;}
    }

    public string ActivePicture
    {
      get {return _activePicture;}
    }
    
    public string PassivePicture
    {
      get {return _passivePicture;}
    }

    public string CSS
    {
      get
      {
        if (_css == null)
          GenerateCSS();
        return _css;
      }
    }

    /// <summary>
    /// Emits three rules: the enabled class uses the Visited font, the disabled class uses the
    /// Unvisited font, and hover plus the rollover span use the Rollover font. With UseSystem the
    /// declaration blocks are left empty.
    /// </summary>
    private void GenerateCSS()
    {
      _css = "";

      bool useSystem = _rowCommand.UseSystem;

      string cssVisited   = useSystem ? "" : FormatCSSString(_rowCommand.Visited,   _rowCommand.VisitedColor  );
      string cssUnvisited = useSystem ? "" : FormatCSSString(_rowCommand.Unvisited, _rowCommand.UnvisitedColor);
      string cssRollover  = useSystem ? "" : FormatCSSString(_rowCommand.Rollover,  _rowCommand.RolloverColor );

      // Doubled braces in the format string produce literal CSS braces, e.g. "a.X, span.X\r\n{ ...
      // }\r\n".
      _css += String.Format(
        "a.{0}, span.{0}\r\n" + 
        "{{ {1} }}\r\n",
        ClassEnabled, 
        cssVisited);
      _css += String.Format(
        "a.{0}, span.{0}\r\n" + 
        "{{ {1} }}\r\n",
        ClassDisabled, 
        cssUnvisited);
      _css += String.Format(
        "a:hover.{0}, a:hover.{1}, span.{2}\r\n" + 
        "{{ {3} }}\r\n",
        ClassEnabled, 
        ClassDisabled, 
        ClassRollover, 
        cssRollover);
    }

    /// <summary>
    /// Parses the stored font string culture-independently and maps it to CSS properties. For
    /// example, a bold 10pt font gives "font-size: 10pt; font-style: normal; font-weight: bold;
    /// text-decoration: none".
    /// </summary>
    private string FormatCSSString(string fontValue, string fontColor)
    {
      string templ = "font-family: {0}; font-size: {1}pt; font-style: {2}; font-weight: {3}; text-decoration: {4}; color: {5}";

      FontConverter fontConverter = new CultureIndependentFontConverter();      
      Font font = (Font)fontConverter.ConvertFromInvariantString(fontValue);
      NumberFormatInfo nfi = CultureInfo.InvariantCulture.NumberFormat;

      string fontFamily = font.FontFamily.GetName(1033);            
      string fontStyle  = (font.Italic   ? "italic"       : "normal" );
      string fontWeight = (font.Bold     ? "bold"         : "normal" );
      // Invariant formatting keeps a point as the decimal separator, e.g. "8.25", whatever the
      // current culture.
      string fontSize   = (font.SizeInPoints).ToString(nfi);
      // Underline wins over strikeout when both are set, since CSS gets only one value here.
      string fontDecor  = (font.Underline   ? "underline" : 
                          (font.Strikeout ? "line-through": "none"));

      return String.Format(templ, fontFamily, fontSize, fontStyle, fontWeight, fontDecor, fontColor);
    }

    /// <summary>
    /// Node names as they appear after the commands prefix; the switch in the constructor compares
    /// against these exactly.
    /// </summary>
    internal class CommandName
    {
      internal const string Contents     = "Contents";
      internal const string Index        = "Index";
      internal const string Search       = "Search";
      internal const string Previous     = "Previous";
      internal const string Next         = "Next";
      internal const string SyncTOC      = "SyncToc";
      internal const string EMail        = "Email";
      internal const string Print        = "Print";
      internal const string FavoritesAdd = "FavoritesAdd";
      internal const string Favorites    = "Favorites";
            internal const string HideNavPanel = "HideNavigationPane";
    }

    /// <summary>
    /// Script put in the onclick of each built-in command; the names passed do not always match
    /// CommandName's casing (SyncToc vs SyncTOC).
    /// </summary>
    internal class CommandOnClick
    {
      internal const string Contents     = "d2hCommand('D2HContents')";
      internal const string Index        = "d2hCommand('D2HIndex')";
      internal const string Search       = "d2hCommand('D2HSearch')";
      internal const string Previous     = "d2hCommand('D2HPrevious')";
      internal const string Next         = "d2hCommand('D2HNext')";
      internal const string SyncTOC      = "d2hCommand('D2HSyncTOC')";
      internal const string EMail        = "d2hCommand('D2HEmail')";
      internal const string Print        = "d2hCommand('D2HPrint')";
      internal const string FavoritesAdd = "d2hCommand('D2HFavoritesAdd')";
      internal const string Favorites    = "d2hCommand('D2HFavorites')";
      /// <summary>
      /// Built with String.Format, so it cannot be const. It yields
      /// "d2hCommand('D2HHideNavigationPane');", the only value here with a trailing semicolon.
      /// </summary>
      internal  static readonly string HideNavPanel = String.Format("d2hCommand('D2H{0}');", CommandName.HideNavPanel);
    }
  }
}
