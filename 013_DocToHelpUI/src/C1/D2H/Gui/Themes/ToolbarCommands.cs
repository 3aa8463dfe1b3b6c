/*
 * Turns command rows of a data table into toolbar button descriptions and the CSS that styles
 * them. ToolbarCommands walks the table once, on the first read of Commands. It wraps each row
 * that owns at least one button row in a ToolbarCommand and keeps only the commands marked valid;
 * CSS then joins the stylesheet text of every kept command. Each ToolbarCommand decides in its
 * constructor whether it is a built-in command with a fixed script call or a custom one pointing
 * at the row's Action, and derives its element ID, three class names, picture URIs and caption.
 * Its CSS is built lazily from the row's font settings, so the row is kept for that later read.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Drawing.Design;
using System.ComponentModel.Design;

using d2h = DocToHelpUI;
using dth = C1.D2H.Gui.Themes;

namespace C1.D2H.Gui.Themes
{
    /// <summary>
    /// Holds the table and two lazily filled caches; both are built once and are not rebuilt if the
    /// table changes later.
    /// </summary>
    internal class ToolbarCommands{
        Data.CommandDataTable _table;
        ArrayList _commands;
        string _css = null;
        public ToolbarCommands(Data.CommandDataTable table){
            _table = table;
            _commands = null;
            _css = null;
        }
        /// <summary>
        /// The first read builds the list; later reads return the same ArrayList instance.
        /// </summary>
        public ArrayList Commands{
            get{
                if (_commands == null)
                    InitCommands();
                return _commands;
            }
        }
        /// <summary>
        /// Reading CSS also forces Commands to be built, since GenerateCSS iterates the property
        /// rather than the field.
        /// </summary>
        public string CSS{
            get{
                if (_css == null)
                    GenerateCSS();
                return _css;
            }
        }
        void InitCommands(){
            _commands = new ArrayList();
            Data.ButtonRow[] brows;
            ToolbarCommand comm;
            // Rows without button rows are skipped before any ToolbarCommand is made, and commands
            // that fail their validity checks are dropped, so the list can be shorter than the
            // table or empty.
            foreach(Data.CommandRow rowCommand in _table){
                brows = rowCommand.GetButtonRows();
                if ((brows != null) && (brows.GetLength(0) > 0)){
                    comm = new ToolbarCommand(rowCommand);
                    if (comm.IsValid)
                        _commands.Add(comm);
                }
            }
        }
        void GenerateCSS(){
            // Starting from an empty string means a table with no usable commands yields "" rather
            // than null, which also stops the getter from regenerating.
            _css = "";
            foreach(ToolbarCommand comm in Commands)
                _css += comm.CSS;
        }
    }

    internal class ToolbarCommand{
        /// <summary>
        /// Names recognised as built-in commands; the constructor's switch compares the part of the
        /// node path after the navigator prefix against these, case-sensitively.
        /// </summary>
        internal class CommandName{
            //Built-in Commands
            internal const string Contents	= "Contents";
            internal const string Index	    = "Index";
            internal const string Search	= "Search";
            internal const string Previous	= "Previous";
            internal const string Next		= "Next";
            internal const string SyncTOC	= "SyncToc";
            internal const string EMail		= "Email";
            internal const string Print		= "Print";
            internal const string FavoritesAdd = "FavoritesAdd";
            internal const string Favorites = "Favorites";
            internal const string HideNavPanel = "HideNavigationPane";
        }

        /// <summary>
        /// Script calls attached to the matching built-in names.
        /// </summary>
        internal class CommandOnClick{
            //Built-in Commands
            internal const string Contents	            = "d2hCommand('D2HContents')";
            internal const string Index		            = "d2hCommand('D2HIndex')";
            internal const string Search	            = "d2hCommand('D2HSearch')";
            internal const string Previous	            = "d2hCommand('D2HPrevious')";
            internal const string Next		            = "d2hCommand('D2HNext')";
            internal const string SyncTOC	            = "d2hCommand('D2HSyncTOC')";
            internal const string EMail		            = "d2hCommand('D2HEmail')";
            internal const string Print		            = "d2hCommand('D2HPrint')";
            internal const string FavoritesAdd          = "d2hCommand('D2HFavoritesAdd')";
            internal const string Favorites	            = "d2hCommand('D2HFavorites')";
            /// <summary>
            /// This value is composed from CommandName.HideNavPanel at type initialisation, so it
            /// is a static readonly field rather than a const, and unlike the others it ends with a
            /// semicolon.
            /// </summary>
            internal static readonly string HideNavPanel = string.Format("d2hCommand('D2H{0}');", CommandName.HideNavPanel);
        }

        /// <summary>
        /// Kept for GenerateCSS, which reads font settings from the row after construction.
        /// </summary>
        Data.CommandRow _rowCommand = null;
        CommandStyle _style;
        bool _isValid = false;
        string _id;
        string _classEnabled;
        string _classDisabled;
        string _classRollover;
        string _url;
        string _onClick;
        bool _isCaption;
        bool _isBuiltIn;
        bool _isPreviousOrNext = false;
        string _activePicture;
        string _passivePicture;
        string _name;
        string _text;
        string _target;
        string _css = null;
        /// <summary>
        /// A null row leaves every field at its default, so IsValid is false and the string
        /// properties are null.
        /// </summary>
        public ToolbarCommand(Data.CommandRow rowCommand){
            if (rowCommand == null)
                return;
            _isValid = false;
            string nodeName = rowCommand.Node;
            // The node path must start exactly with the navigator commands prefix; a prefix found
            // later in the path, or not at all, leaves the command invalid with its other fields
            // unset.
            int indx = nodeName.IndexOf("Navigator\\Commands\\");
            if (indx != 0)
                return;
            _isValid = true;
            _isBuiltIn = true;
            _isPreviousOrNext = false;
            _css = null;
            _onClick = "";
            // Example: node "Navigator\\Commands\\Index" gives the name "Index", which the switch
            // maps to the index script call and which later yields the ID "D2HIndex".
            _name = nodeName.Remove(0, "Navigator\\Commands\\".Length);
            _style = (CommandStyle)rowCommand.Style;
            _url = "";
            _target = "";
            string text =  rowCommand.Name;
            switch(_name){
                case CommandName.Contents:
                    _onClick = CommandOnClick.Contents;
                    break;
                    //Index
                case CommandName.Index:
                    _onClick = CommandOnClick.Index;
                    break;
                    //Search
                case CommandName.Search:
                    _onClick = CommandOnClick.Search;
                    break;
                    //Previous
                case CommandName.Previous:
                    _onClick = CommandOnClick.Previous;
                    _isPreviousOrNext = true;
                    break;
                    //Next
                case CommandName.Next:
                    _onClick = CommandOnClick.Next;
                    _isPreviousOrNext = true;
                    break;
                    //SyncTOC
                case CommandName.SyncTOC:
                    _onClick = CommandOnClick.SyncTOC;
                    break;
                    //EMail
                case CommandName.EMail:
                    _onClick = CommandOnClick.EMail;
                    break;
                    //Print
                case CommandName.Print:
                    _onClick = CommandOnClick.Print;
                    break;
                    //FavoritesAdd
                case CommandName.FavoritesAdd:
                    _onClick = CommandOnClick.FavoritesAdd;
                    break;
                    //Favorites
                case CommandName.Favorites:
                    _onClick = CommandOnClick.Favorites;
                    break;
                    //Hide navigation panel
                case CommandName.HideNavPanel:
                    _onClick = CommandOnClick.HideNavPanel;
                    break;
                // Any name not listed is a custom command: it links to the row's Action opened in
                // the frame named "right" and gets no script call.
                default:
                    _url = rowCommand.Action;
                    _target = "right";
                    _isBuiltIn = false;
                    break;
            }
            
            // Both pictures go through the same conversion relative to the theme images folder; a
            // null column is passed on as null.
            _activePicture = C1.Util.FileWorks.MakeRelativeURI(rowCommand.IsOpenPictureNull() ? null : rowCommand.OpenPicture, "Images\\Theme");
            _passivePicture = C1.Util.FileWorks.MakeRelativeURI(rowCommand.IsClosePictureNull() ? null : rowCommand.ClosePicture, "Images\\Theme");
            
            _id = "D2H" + _name;
            // Previous and Next get the Enabled/Disabled class suffixes and all others get
            // Selected/Unselected, matching how ClassNormal picks between the two classes.
            _classEnabled = _id + (this._isPreviousOrNext ? ToolbarButtonClassPostfix.Enabled : ToolbarButtonClassPostfix.Selected);
            _classDisabled = _id + (this._isPreviousOrNext ? ToolbarButtonClassPostfix.Disabled : ToolbarButtonClassPostfix.Unselected);
            _classRollover = _id + ToolbarButtonClassPostfix.Rollover;

            // Built-in commands that inherit their name get a placeholder such as "%StringIndex%"
            // instead of the row's Name; custom commands use the row's Name.
            _text = (this._isBuiltIn && rowCommand.InheritName) ? String.Format("%String{0}%", _name):text;
            // Operator precedence makes this two alternatives: a command that shows text must have
            // non-empty text, and an image-only command must have at least one picture. For
            // example, an ImageOnly row with both pictures empty is invalid even if it has a name.
            if ((_text == "") && (rowCommand.Style != (int)CommandStyle.ImageOnly) || ((_activePicture == "" && _passivePicture == "") && rowCommand.Style == (int)CommandStyle.ImageOnly))
                _isValid = false;

            // A command with neither URL nor script call is a plain caption. Any other command
            // without a URL gets a do-nothing javascript href, so the link has an href while the
            // script call carries the action.
            _isCaption = (_url == "" && _onClick == "");
            if (_url == "" && !_isCaption)
                _url = "javascript:void(0);";

            this._rowCommand = rowCommand;
        }

        public string ID{
            get{
                return _id;
            }
        }
        /// <summary>
        /// Previous and Next start in their enabled class; every other command starts in its class
        /// with the Unselected suffix.
        /// </summary>
        public string ClassNormal{
            get{
                return (this.IsPreviousOrNext) ? ClassEnabled : ClassDisabled; 
            }
        }
        public string ClassEnabled{
            get{
                return _classEnabled;
            }
        }
        public string ClassDisabled{
            get{
                return _classDisabled;
            }
        }
        public string ClassRollover{
            get{
                return _classRollover;
            }
        }
        public string URL{
            get{
                return _url;
            }
        }
        public string OnClick{
            get{
                return _onClick;
            }
        }
        public bool IsValid{
            get{
                return _isValid;
            }
        }
        public bool IsCaption{
            get{
                return _isCaption;
            }
        }
        public bool IsPreviousOrNext{
            get{
                return _isPreviousOrNext;
            }
        }
        public bool IsBuiltIn{
            get{
                return _isBuiltIn;
            }
        }
        public string Target{
            get{
                return _target;
            }
        }
        public string Name{
            get{
                return _name;
            }
        }
        public string Text{
            get{
                return _text;
            }
        }
        public CommandStyle Style{
            get{
                return _style;
            }
        }
        public string ActivePicture{
            get{
                return _activePicture;
            }
        }
        public string PassivePicture{
            get{
                return _passivePicture;
            }
        }

        public string CSS{ 
            get{
                if (_css == null)
                    GenerateCSS();
                return _css;
            }
        }

        /// <summary>
        /// Writes three rules: the enabled class gets the visited font, the disabled class gets the
        /// unvisited font, and hover on either link plus the rollover span get the rollover font.
        /// With UseSystem set, every rule is emitted with an empty body. Doubled braces in the
        /// format strings produce literal CSS braces.
        /// </summary>
        void GenerateCSS(){
            _css = "";
            bool bUseSystem = _rowCommand.UseSystem;
            string visitedFont = (bUseSystem)?"":FormatCSSString(_rowCommand.Visited, _rowCommand.VisitedColor);
            string unvisitedFont = (bUseSystem)?"":FormatCSSString(_rowCommand.Unvisited, _rowCommand.UnvisitedColor);
            string rolloverFont = (bUseSystem)?"":FormatCSSString(_rowCommand.Rollover, _rowCommand.RolloverColor);
            _css += string.Format("a.{0}, span.{0}\r\n{{ {1} }}\r\n", ClassEnabled, visitedFont);
            _css += string.Format("a.{0}, span.{0}\r\n{{ {1} }}\r\n", ClassDisabled, unvisitedFont);
            _css += string.Format("a:hover.{0}, a:hover.{1}, span.{2}\r\n{{ {3} }}\r\n", 
                ClassEnabled, ClassDisabled, ClassRollover, rolloverFont);
        }

        string FormatCSSString(string fontValue, string fontColor){
            // Produces one CSS declaration list; the color value is inserted exactly as stored in
            // the row.
            string strFormat = "font-family: {0}; font-size: {1}pt; font-style: {2}; font-weight: {3}; text-decoration: {4}; color: {5}";
            // Parsing through the invariant-string conversion keeps font strings stored in the
            // data independent of the current culture.
            FontConverter conv = new CultureIndependentFontConverter();
            Font fnt = (Font)conv.ConvertFromInvariantString(fontValue);

            NumberFormatInfo invCI = CultureInfo.InvariantCulture.NumberFormat;

            // 1033 requests the US English family name, so the CSS does not vary with the user's
            // language.
            string fontFamilyName = fnt.FontFamily.GetName(1033);
            string fontStyleName = (fnt.Italic)?"italic":"normal";
            string fontWeightName = (fnt.Bold)?"bold":"normal";

            string fontSizeName;
            // Invariant formatting keeps a period as the decimal separator, so 8.5 is written as
            // "8.5" rather than "8,5".
            fontSizeName = fnt.SizeInPoints.ToString(invCI);
                
            string fontDecorationName;
            // Underline wins over strikeout when a font has both, because CSS gets only one
            // decoration value here.
            fontDecorationName = (fnt.Underline)?"underline":(fnt.Strikeout)?"line-through":"none";
            return string.Format(strFormat, fontFamilyName, fontSizeName, fontStyleName, fontWeightName, fontDecorationName, fontColor);
        }
    }
}
