/*
 * Wraps one style record of a help-authoring project. Most of its meaning comes from a single
 * integer, Level: zero or negative means a character style, 1 to 11 a paragraph style, and 99 a
 * topic type, and negative values also carry the link kind of a character style. A paragraph style
 * that points at a topic type reads its topic settings (window, script and the Auto… flags) from
 * that topic type and refuses to set them itself. CreateHtmlName and GetHtmlName work out an HTML
 * tag or class name that no other style in the project uses. ToXml and FromXml move the record to
 * and from XML through D2HExporter and D2HImporter, and Delete detaches topics and targets before
 * the record is removed.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Xml;

namespace DocToHelpUI
{
    #region D2HWindow Style

    /// <summary>
    /// A style record shown in property grids through D2HStyleConverter and exported under the
    /// element name "style". Every value lives either in the wrapped data row, through GetValue and
    /// SetValue, or in extender values.
    /// </summary>
    [TypeConverter(typeof(D2HStyleConverter))]
    [D2HExportClass("style")]
    public class D2HStyle : DataRowWrapper, IComparable
    {
        #region Construct Methods

        /// <summary>
        /// Creates the style through the base wrapper's parameterless constructor.
        /// </summary>
        public D2HStyle()
            : base()
        { }

        /// <summary>
        /// Wraps an existing row, so every property read and write goes to that row.
        /// </summary>
        public D2HStyle(SmartDataRow dr)
            : base(dr)
        { }

        #endregion
        #region Public Methods
        /// <summary>
        /// Returnt der zugewiesene Name
        /// </summary>
        public override string ToString()
        {
            // Returns Name so that lists and grids show the style by its name.
            return Name;
        }

        /// <summary>
        /// Lets the style level decide between a heading tag and a class name rather than forcing
        /// the class-name form; see the overload.
        /// </summary>
        public void CreateHtmlName()
        {
            CreateHtmlName(false);
        }

        /// <summary>
        /// Gives the style an HTML name only when it has none; a non-empty HtmlName is kept
        /// unchanged. Candidates from GetHtmlName are tried with counters 0, 1, 2 and so on until
        /// the style collection's Contains check reports the candidate unused, and the loop has no
        /// other exit. Example: a built-in heading at level 2 tries "H2", then "H2.1", then "H2.2",
        /// and takes the first one not found.
        /// </summary>
        public void CreateHtmlName(bool byName)
        {
            if (!String.IsNullOrEmpty(HtmlName))
                return;

            // Style aufbereiten;
            for (int nCount = 0; true; nCount++)
            {
                // Counter 0 yields the plain name, and each later counter adds a numeric suffix.
                string strHtmlName = GetHtmlName(this, nCount, byName);
                if (!Project.Styles.Contains(strHtmlName, true))
                {
                    HtmlName = strHtmlName;
                    break;
                }
            }
        }

        /// <summary>
        /// Builds the candidate HTML name for one style and counter. Character styles, non-built-in
        /// styles, levels 7 to 11 and any call with byName get a class selector made from the style
        /// name. Built-in styles at levels 1 to 6 get a heading tag. Built-in styles above level
        /// 11, such as topic types at 99, match neither branch and get String.Empty.
        /// </summary>
        public static string GetHtmlName(D2HStyle style, int original, bool byName)
        {
            string  strStyleName = String.Empty,
                    strCount  = String.Empty;

            // Counter 0 adds no suffix, so the first candidate is always the bare name.
            if (original != 0)
                strCount = original.ToString();

            // Level <= 0 covers every character style, so character styles always take the
            // class-name path.
            if ((style.BuiltIn == 0 || style.Level <= 0 || (style.Level > 6 && style.Level <= 11) || byName))
            {
                // The style name passes through MakeLinkTag and then GetAscii, and underscores are
                // removed from the result.
                strStyleName = C1.Util.Decoder.MakeLinkTag(style.Name);
                strStyleName = C1.Util.Decoder.GetAscii(strStyleName);
                strStyleName = strStyleName.Replace("_", "");

                // A name that cleans down to nothing still gets a usable selector: ".a", or ".a1"
                // with counter 1.
                if (String.IsNullOrEmpty(strStyleName))
                    strStyleName = "a";

                // Example: if the cleaned name is "Note" and the counter is 2, the result is
                // ".Note2". The leading dot leaves the tag part empty (see TagName).
                strStyleName = "." + strStyleName + strCount;
            }
            else if (style.Level <= 6)
            {
                // Built-in heading levels map to heading tags: level 3 with counter 0 gives "H3".
                strStyleName = String.Format("H{0}", style.Level);

                // With a counter, the suffix becomes the class part: level 3 with counter 1 gives
                // "H3.1", whose TagName is "H3" and whose ClassName is "1".
                if (original != 0)
                    strStyleName += "." + strCount;
            }

            return strStyleName;
        }

        /// <summary>
        /// ÃœberprÃ¼ft auf gÃ¼ltigen Stylename
        /// </summary>
        public bool IsValidDocumentStyle()
        {
            int     nLevel  = Level;

            // A style can start a document topic when it is not mid-topic and its level is an
            // outline level from 1 to 9 or the heading-text level 11. Body text (10), character
            // styles and topic types fail the test. MidTopic may be inherited from the topic type.
            return (MidTopic == false &&(nLevel > 0 &&
                                        nLevel < 10 ||
                                        nLevel == 11));
        }

        /// <summary>
        /// Checks the style against one document. Its level must equal the document's level, or it
        /// must be heading text (11) when the caller passes true for HeadingTextIsValid. Mid-topic
        /// styles never qualify.
        /// </summary>
        public bool IsValidDocumentStyle(D2HDocument doc, bool HeadingTextIsValid)
        {
            return (MidTopic == false && (Level == doc.Level ||
                                          HeadingTextIsValid && Level == 11));
        }

        public bool IsLink()
        {
            // True for the character behaviours that produce a link or inline content: group,
            // keyword and topic links, and the inline dropdown, expand and popup kinds. InlineText
            // and every other behaviour return false.
            switch ( Behavior )
            {
                case CharacterStyleBehavior.GroupLink:
                case CharacterStyleBehavior.InlineDropdown:
                case CharacterStyleBehavior.InlineExpand:
                case CharacterStyleBehavior.InlinePopup:
                case CharacterStyleBehavior.KeywordLink:
                case CharacterStyleBehavior.TopicLink:
                    return true;

                default:
                    return false;
            }
        }

        public bool IsInlineText()
        {
            // True only for the InlineText behaviour, which IsLink does not count as a link.
            CharacterStyleBehavior    tsb = Behavior;

            switch (tsb)
            {
                case CharacterStyleBehavior.InlineText:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Maps a stored level to its paragraph kind: 1 to 9 are outline levels, 10 is body text
        /// and 11 is heading text. Anything else, including character levels and 99, becomes Other.
        /// ConvertParagraphType2Level is the reverse mapping.
        /// </summary>
        public static ParagraphStyleType ConvertLevel2ParagraphType(int level)
        {
            switch (level)
            {
                case 1:
                    return ParagraphStyleType.Level1;

                case 2:
                    return ParagraphStyleType.Level2;

                case 3:
                    return ParagraphStyleType.Level3;

                case 4:
                    return ParagraphStyleType.Level4;

                case 5:
                    return ParagraphStyleType.Level5;

                case 6:
                    return ParagraphStyleType.Level6;

                case 7:
                    return ParagraphStyleType.Level7;

                case 8:
                    return ParagraphStyleType.Level8;

                case 9:
                    return ParagraphStyleType.Level9;

                case 10:
                    return ParagraphStyleType.BodyText;

                case 11:
                    return ParagraphStyleType.HeadingText;

                default:
                    return ParagraphStyleType.Other;
            }
        }

        /// <summary>
        /// Inverse of ConvertLevel2ParagraphType. Other and any unlisted value give 99, the
        /// topic-type level, so setting ParagraphType to Other turns the style's Type into
        /// TopicType.
        /// </summary>
        public static int ConvertParagraphType2Level(ParagraphStyleType pst)
        {
            switch (pst)
            {
                case ParagraphStyleType.Level1:
                    return 1;

                case ParagraphStyleType.Level2:
                    return 2;

                case ParagraphStyleType.Level3:
                    return 3;

                case ParagraphStyleType.Level4:
                    return 4;

                case ParagraphStyleType.Level5:
                    return 5;

                case ParagraphStyleType.Level6:
                    return 6;

                case ParagraphStyleType.Level7:
                    return 7;

                case ParagraphStyleType.Level8:
                    return 8;

                case ParagraphStyleType.Level9:
                    return 9;

                case ParagraphStyleType.BodyText:
                    return 10;

                case ParagraphStyleType.HeadingText:
                    return 11;

                default:
                    return 99;
            }
        }

        /// <summary>
        /// Copies this style's settings onto another style, which may belong to another project.
        /// Topic type, window and script references are not copied as objects; they are looked up
        /// by name in the target style's own project. A null target is ignored.
        /// </summary>
        public void CopyTo(D2HStyle style)
        {
            if (style == null)
                return;

            string sWord = string.Empty;
            // A built-in Word style takes the name MSWordUtils.LookupStyle reports for its Word
            // identifier. When the identifier is 0 or the lookup fails, the source name is used.
            if (WordBuiltIn != 0 && MSWordUtils.LookupStyle(WordBuiltIn, ref sWord))
            {
                style.Name = sWord;
            }
            else
            {
                style.Name = this.Name;
            }

            // Type, ParagraphType and Level all write the same stored level. Level is assigned
            // last, so the target ends with exactly the source's level.
            style.Type = this.Type;
            style.Private = this.Private;
            // An empty HtmlName is copied as null rather than as an empty string.
            style.HtmlName = String.IsNullOrEmpty(HtmlName) ? null : HtmlName;
            style.ParagraphType = this.ParagraphType;
            style.Behavior = this.Behavior;
            style.LinkType = this.LinkType;
            style.Level = this.Level;
            style.BuiltIn = this.BuiltIn;
            style.WordBuiltIn = this.WordBuiltIn;
            style.Hidden = this.Hidden;
            style.AutoGlossaryLinks = this.AutoGlossaryLinks;
            style.OnlineOnly = this.OnlineOnly;
            style.Preformatted = this.Preformatted;
            // Setting TopicType on the target also reassigns the Style of matching topics in the
            // target's project (see the TopicType setter). It must come before the topic settings
            // below, because their setters check it.
            style.TopicType = TopicType != null ? style.Project.Styles.FindByName(TopicType.Name) : null;

            // Topic settings are copied only when the source is not a paragraph bound to a topic
            // type. In that case the target's TopicType has just been set to null, or its copied
            // level makes it a non-paragraph, so the setters below do not throw
            // PropertyReadOnlyException. A bound paragraph inherits these values from its topic
            // type instead.
            if (Type != StyleType.Paragraph || TopicType == null )
            {
                style.AutoButtons = AutoButtons;
                style.AutoLink = AutoLink;
                style.AutoNavigate = AutoNavigate;
                style.AutoNext = AutoNext;
                style.ExplicitAccess = ExplicitAccess;
                style.MidTopic = MidTopic;
                style.ContentsOnly = ContentsOnly;
                style.NonScrolling = NonScrolling;
                style.Popup = Popup;
                style.SuppressEmptyTopics = SuppressEmptyTopics;
                style.Untitled = Untitled;
                // Window and Script are resolved by name in the target project, just as TopicType
                // is.
                style.Window = Window != null ? style.Project.Windows.FindByName(Window.Name) : null;
                style.AutoContextId = AutoContextId;
                style.AutoKeyword = AutoKeyword;
                style.Script = Script != null ? style.Project.Scripts.FindByName(Script.Name) : null;
            }

            // The character and behaviour settings are copied for every style type, without the
            // topic-type guard.
            style.AffectsAppearance = AffectsAppearance;
            style.PageRef = PageRef;
            style.Hidden = Hidden;
            style.Replacement = Replacement;
            style.AutoIndex = AutoIndex;
            style.MultiLink = MultiLink;
            style.Condition = Condition;
        }
        #endregion
        #region Public Properties

        #region General

        [D2HExport(ExportMode.None, PropertyOrder = 0, SpecialName = ExportSpecialName.Key1)]
        public string Name
        {
            // Name is the export key (Key1). Its export mode is None, so ToXml writes it directly
            // instead of leaving it to the generic exporter.
            get { return (string)GetValue("name"); }
            set { SetValue("name", value); }
        }

        public string HtmlName
        {
            // Reads as an empty string when unset. Otherwise it holds a heading tag such as "H2",
            // a tag with a class such as "H2.1", or a class selector such as ".Note".
            get { return (string)GetValue("htmlname", String.Empty); }
            set { SetValue("htmlname", value); }
        }

        public string TagName
        {
            get
            {
                // Takes the part before the first dot, trimmed: "H2.1" gives "H2", and ".Note"
                // gives an empty tag.
                string[] arString = HtmlName.Split(new char[] { '.' }, 2);
                return arString[0].Trim();
            }
        }

        public string ClassName
        {
            get
            {
                // Takes the part after the first dot, trimmed, or String.Empty when there is no
                // dot: "H2.1" gives "1", ".Note" gives "Note", and "H2" gives "".
                string[] arString = HtmlName.Split(new char[] { '.' }, 2);
                if (arString.Length == 1)
                    return String.Empty;
                else
                    return arString[1].Trim();
            }
        }

        [D2HExport(ExportMode.Internal)]
        public int Level
        {
            // Stored as a short, and the setter narrows the int before storing. Type, ExportType,
            // ParagraphType, Behavior and LinkType all read or write this one value.
            get { return (short)GetValue("level"); }
            set { SetValue("level", (short)value); }
        }

        [D2HExport(ExportMode.None)]
        public StyleType Type
        {
            get
            {
                // Character for 0 and below, Paragraph for 1 to 11, TopicType for 99, and Unknown
                // for 12 to 98 and above 99.
                if (Level <= 0)
                    return StyleType.Character;

                switch (Level)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                    case 7:
                    case 8:
                    case 9:
                    case 10:
                    case 11:
                        return StyleType.Paragraph;

                    case 99:
                        return StyleType.TopicType;

                    default:
                        return StyleType.Unknown;
                }
            }
            set
            {
                // Setting Paragraph always picks level 1, so assigning Paragraph to a level-5
                // style resets it to 1. Assigning Unknown leaves Level unchanged.
                switch (value)
                {
                    case StyleType.Character:
                        Level = 0;
                        break;

                    case StyleType.Paragraph:
                        Level = 1;
                        break;

                    case StyleType.TopicType:
                        Level = 99;
                        break;
                }
            }
        }

        /// <summary>
        /// The export form of Level, written as the "type" attribute. Reading it for an unmapped
        /// level such as 12 or 100 throws InvalidConstraintException. All levels at or below 0 read
        /// as Character, and setting Character stores 0, so a negative link level is restored only
        /// by Behavior and LinkType, which carry PropertyOrder 3 and 4 against this property's 1.
        /// </summary>
        [D2HExport(PropertyOrder = 1, AttributeName = "type", SpecialName = ExportSpecialName.ExportType)]
        public ExportStyleType ExportType
        {
            get
            {
                if (Level <= 0)
                    return ExportStyleType.Character;

                switch (Level)
                {
                    case 1:
                        return ExportStyleType.Level1;

                    case 2:
                        return ExportStyleType.Level2;

                    case 3:
                        return ExportStyleType.Level3;

                    case 4:
                        return ExportStyleType.Level4;

                    case 5:
                        return ExportStyleType.Level5;

                    case 6:
                        return ExportStyleType.Level6;

                    case 7:
                        return ExportStyleType.Level7;

                    case 8:
                        return ExportStyleType.Level8;

                    case 9:
                        return ExportStyleType.Level9;

                    case 10:
                        return ExportStyleType.BodyText;

                    case 11:
                        return ExportStyleType.HeadingText;

                    case 99:
                        return ExportStyleType.TopicType;

                    default:
                        throw new InvalidConstraintException();
                }
            }
            set
            {
                switch (value)
                {
                    case ExportStyleType.Character:
                        Level = 0;
                        break;

                    case ExportStyleType.Level1:
                        Level = 1;
                        break;

                    case ExportStyleType.Level2:
                        Level = 2;
                        break;

                    case ExportStyleType.Level3:
                        Level = 3;
                        break;

                    case ExportStyleType.Level4:
                        Level = 4;
                        break;

                    case ExportStyleType.Level5:
                        Level = 5;
                        break;

                    case ExportStyleType.Level6:
                        Level = 6;
                        break;

                    case ExportStyleType.Level7:
                        Level = 7;
                        break;

                    case ExportStyleType.Level8:
                        Level = 8;
                        break;

                    case ExportStyleType.Level9:
                        Level = 9;
                        break;

                    case ExportStyleType.BodyText:
                        Level = 10;
                        break;

                    case ExportStyleType.HeadingText:
                        Level = 11;
                        break;

                    case ExportStyleType.TopicType:
                        Level = 99;
                        break;
                }
            }
        }

        [D2HExport(ExportMode.Internal)]
        public ParagraphStyleType ParagraphType
        {
            // A derived view of Level through the two static conversion methods. Setting Other
            // therefore stores 99.
            get { return ConvertLevel2ParagraphType(Level); }
            set { Level = ConvertParagraphType2Level(value); }
        }

        [D2HExport(ExportMode.ForTeamAuthoringOnly, SpecialName = ExportSpecialName.BuiltIn)]
        public int BuiltIn
        {
            // A value above zero marks a built-in style in GetImageKey, and zero sends GetHtmlName
            // down the class-name path.
            get { return (int)GetValue("builtin", 0); }
            set { SetValue("builtin", value); }
        }

        [D2HExport(ExportMode.None, SpecialName = ExportSpecialName.WordBuiltIn)]
        public int WordBuiltIn
        {
            get { return (int)GetValue("wordbuiltin", 0); }
            // Zero is stored as DBNull, so an unset value and 0 both read back as 0. ToXml writes
            // this value only when it is non-zero.
            set { SetValue("wordbuiltin", value == 0 ? DBNull.Value : (object)value); }
        }

        [D2HExport(ExportMode.Internal)]
        public bool Private
        {
            // ToXml leaves private styles out except in internal export mode, and FromXml makes
            // every imported topic type private.
            get { return (bool)GetValue("private", false); }
            set { SetValue("private", value); }
        }

        #endregion

        #region TopicType dependant

        [D2HExport(ErrorMessage = "sImportErrorWindow")]
        public D2HWindow Window
        {
            // A paragraph style with a topic type takes its window from the topic type. Otherwise
            // the stored window ID (0 when unset) is looked up in the project's windows. The
            // setter throws PropertyReadOnlyException in the inherited case. Script and every flag
            // in this region follow the same get and set pattern.
            get
            {
                if ( Type == StyleType.Paragraph )
                {
                    // The topic type itself sits at level 99, not Paragraph, so the delegated read
                    // uses the topic type's own stored value and goes no deeper.
                    D2HStyle styleTopicType = TopicType;
                    if ( styleTopicType != null )
                        return styleTopicType.Window;
                }

                int nWindow = (int)GetValue("window", 0);

                return Project.Windows.Find(nWindow);
            }
            set
            {
                if ( Type == StyleType.Paragraph && TopicType != null )
                {
                    PropertyReadOnly("Window");
                    return;
                }

                SetValue("window", value != null ? value.ID : 0);
            }
        }

        [D2HExport(PropertyOrder = 2, ErrorMessage = "sImportErrorTopicType")]
        public D2HStyle TopicType
        {
            get
            {
                // Stored as an extender value. An invalid ID, or one that points back at this
                // style, reads as null.
                int nStyle = GetExtenderValue("topictype", 0);
                if ( IsValidID(nStyle) == false || nStyle == ID )
                    return null;

                return Project.Styles.Find(nStyle);
            }
            set
            {
                // Any style that is not a topic type is treated as null, which clears the link.
                if ( value != null && value.Type != StyleType.TopicType )
                    value = null;

                D2HStyle styleOldTopicType = TopicType;

                // An unchanged value causes no write and no topic updates.
                if ( value == styleOldTopicType )
                    return;

                // Stores the new ID, with 0 meaning none. Then every topic returned by FindAll for
                // this style and the old topic type (or this style again, when there was none)
                // gets its Style set to the new value, which is null when the link is cleared.
                SetExtenderValue("topictype", (value == null) ? 0 : value.ID, 0);

                // Alle alten und neuen topics der Styles updaten
                foreach ( D2HTopic topic in Project.Topics.FindAll(this, styleOldTopicType != null ? styleOldTopicType : this) )
                    topic.Style = value;
            }
        }

        public bool AutoContextId
        {
            get
            {
                if ( Type == StyleType.Paragraph )
                {
                    D2HStyle styleTopicType = TopicType;
                    if ( styleTopicType != null )
                        return styleTopicType.AutoContextId;
                }

                // Stored under the key "automap".
                return (bool)GetValue("automap", false);
            }
            set
            {
                if ( Type == StyleType.Paragraph && TopicType != null )
                {
                    PropertyReadOnly("AutoContextId");
                    return;
                }

                SetValue("automap", value);
            }
        }

        public bool AutoButtons
        {
            get
            {
                if ( Type == StyleType.Paragraph )
                {
                    D2HStyle styleTopicType = TopicType;
                    if ( styleTopicType != null )
                        return styleTopicType.AutoButtons;
                }

                // Stored under "autobuttons". A paragraph bound to a topic type returns the topic
                // type's value.
                return (bool)GetValue("autobuttons", false);
            }
            set
            {
                if ( Type == StyleType.Paragraph && TopicType != null )
                {
                    PropertyReadOnly("AutoButtons");
                    return;
                }

                SetValue("autobuttons", value);
            }
        }

        public bool AutoKeyword
        {
            get
            {
                if ( Type == StyleType.Paragraph )
                {
                    D2HStyle styleTopicType = TopicType;
                    if ( styleTopicType != null )
                        return styleTopicType.AutoKeyword;
                }

                // Stored under "autokeyword". CopyTo copies it only when the source is not a bound
                // paragraph.
                return (bool)GetValue("autokeyword", false );
            }
            set
            {
                if ( Type == StyleType.Paragraph && TopicType != null )
                {
                    PropertyReadOnly("AutoKeyword");
                    return;
                }

                SetValue("autokeyword", value);
            }
        }

        public bool AutoLink
        {
            get
            {
                if ( Type == StyleType.Paragraph )
                {
                    D2HStyle styleTopicType = TopicType;
                    if ( styleTopicType != null )
                        return styleTopicType.AutoLink;
                }

                // Stored under the key "autojump", not under the property name.
                return (bool)GetValue("autojump", false);
            }
            set
            {
                if ( Type == StyleType.Paragraph && TopicType != null )
                {
                    PropertyReadOnly("AutoLink");
                    return;
                }

                SetValue("autojump", value);
            }
        }

        public bool AutoNavigate
        {
            get
            {
                if ( Type == StyleType.Paragraph )
                {
                    D2HStyle styleTopicType = TopicType;
                    if ( styleTopicType != null )
                        return styleTopicType.AutoNavigate;
                }

                // Stored under the key "autobrowse".
                return (bool)GetValue("autobrowse", false);
            }
            set
            {
                if ( Type == StyleType.Paragraph && TopicType != null )
                {
                    PropertyReadOnly("AutoNavigate");
                    return;
                }

                SetValue("autobrowse", value);
            }
        }

        public bool AutoNext
        {
            get
            {
                if ( Type == StyleType.Paragraph )
                {
                    D2HStyle styleTopicType = TopicType;
                    if ( styleTopicType != null )
                        return styleTopicType.AutoNext;
                }

                return (bool)GetValue("autonext", false);
            }
            set
            {
                if ( Type == StyleType.Paragraph && TopicType != null )
                {
                    PropertyReadOnly("AutoNext");
                    return;
                }

                SetValue("autonext", value);
            }
        }

        public bool ContentsOnly
        {
            get
            {
                if ( Type == StyleType.Paragraph )
                {
                    D2HStyle styleTopicType = TopicType;
                    if ( styleTopicType != null )
                        return styleTopicType.ContentsOnly;
                }

                // Stored under "contentsonly"; the topic type's value wins for bound paragraphs.
                return (bool)GetValue("contentsonly", false);
            }
            set
            {
                if ( Type == StyleType.Paragraph && TopicType != null )
                {
                    PropertyReadOnly("ContentsOnly");
                    return;
                }

                SetValue("contentsonly", value);
            }
        }

        public bool SuppressEmptyTopics
        {
            get
            {
                if ( Type == StyleType.Paragraph )
                {
                    D2HStyle styleTopicType = TopicType;
                    if ( styleTopicType != null )
                        return styleTopicType.SuppressEmptyTopics;
                }

                return (bool)GetValue("suppressemptytopics", false);
            }
            set
            {
                if ( Type == StyleType.Paragraph && TopicType != null )
                {
                    PropertyReadOnly("SuppressEmptyTopics");
                    return;
                }

                SetValue("suppressemptytopics", value);
            }
        }

        public bool Untitled
        {
            get
            {
                if ( Type == StyleType.Paragraph )
                {
                    D2HStyle styleTopicType = TopicType;
                    if ( styleTopicType != null )
                        return styleTopicType.Untitled;
                }

                return (bool)GetValue("untitled", false);
            }
            set
            {
                if ( Type == StyleType.Paragraph && TopicType != null )
                {
                    PropertyReadOnly("Untitled");
                    return;
                }

                SetValue("untitled", value);
            }
        }

        public bool MidTopic
        {
            get
            {
                if ( Type == StyleType.Paragraph )
                {
                    D2HStyle styleTopicType = TopicType;
                    if ( styleTopicType != null )
                        return styleTopicType.MidTopic;
                }

                // IsValidDocumentStyle reads this value, so a paragraph whose topic type is
                // mid-topic is never a valid document style.
                return (bool)GetValue("midtopic", false);
            }
            set
            {
                if ( Type == StyleType.Paragraph && TopicType != null )
                {
                    PropertyReadOnly("MidTopic");
                    return;
                }

                SetValue("midtopic", value);
            }
        }

        public bool ExplicitAccess
        {
            get
            {
                if ( Type == StyleType.Paragraph )
                {
                    D2HStyle styleTopicType = TopicType;
                    if ( styleTopicType != null )
                        return styleTopicType.ExplicitAccess;
                }

                // Stored under the key "explicit".
                return (bool)GetValue("explicit", false);
            }
            set
            {
                if ( Type == StyleType.Paragraph && TopicType != null )
                {
                    PropertyReadOnly("ExplicitAccess");
                    return;
                }

                SetValue("explicit", value);
            }
        }

        public bool NonScrolling
        {
            get
            {
                if ( Type == StyleType.Paragraph )
                {
                    D2HStyle styleTopicType = TopicType;
                    if ( styleTopicType != null )
                        return styleTopicType.NonScrolling;
                }

                return (bool)GetValue("nonscrolling", false);
            }
            set
            {
                if ( Type == StyleType.Paragraph && TopicType != null )
                {
                    PropertyReadOnly("NonScrolling");
                    return;
                }

                SetValue("nonscrolling", value);
            }
        }

        public bool Popup
        {
            get
            {
                if (Type == StyleType.Paragraph)
                {
                    D2HStyle styleTopicType = TopicType;
                    if (styleTopicType != null)
                        return styleTopicType.Popup;
                }

                // Stored under "popup". This flag is separate from the Popup link type, which
                // lives in Level.
                return (bool)GetValue("popup", false);
            }
            set
            {
                if (Type == StyleType.Paragraph && TopicType != null)
                {
                    PropertyReadOnly("Popup");
                    return;
                }

                SetValue("popup", value);
            }
        }
        #endregion

        #region Character Style dependant
        public bool AffectsAppearance
        {
            // The character flags in this region have no topic-type inheritance, and CopyTo copies
            // them for every style.
            get { return (bool)GetValue("affectsappearance", false); }
            set { SetValue("affectsappearance", value); }
        }

        public bool Hidden
        {
            get { return (bool)GetValue("hidden", false); }
            set { SetValue("hidden", value); }
        }

        public bool PageRef
        {
            get { return (bool)GetValue("pageref", false); }
            set { SetValue("pageref", value); }
        }
        #endregion

        #region Behavior

        public bool AutoIndex
        {
            get { return (bool)GetValue("autoindex", false); }
            set { SetValue("autoindex", value); }
        }

        public bool MultiLink
        {
            // Defaults to true when unset, unlike the other flags.
            get { return (bool)GetValue("multilink", true); }
            set { SetValue("multilink", value); }
        }
        #endregion

        #region Character Style: LinkType

        [D2HExport(PropertyOrder = 3)]
        public CharacterStyleBehavior Behavior
        {
            // Stored as a short and cast to the enum; it reads as 0 when unset.
            get { return (CharacterStyleBehavior)(short)GetValue("behavior", (short)0); }
            set
            {
                // Storing the behaviour also moves Level for group links (-3) and keyword links
                // (-4), which makes the style a character style. Other behaviours keep the current
                // Level, so a TopicLink depends on LinkType to set -1 or -2.
                SetValue("behavior", (short)value);

                switch ( value )
                {
                    case CharacterStyleBehavior.GroupLink:
                        Level = -3;
                        break;

                    case CharacterStyleBehavior.KeywordLink:
                        Level = -4;
                        break;
                }
            }
        }

        [D2HExport(PropertyOrder = 4)]
        public LinkType LinkType
        {
            get
            {
                // Jump and Popup are reported only for TopicLink styles at level -1 or -2. Every
                // other combination, including a TopicLink still at level 0, reads as None.
                CharacterStyleBehavior  tsb = Behavior;

                switch ( tsb )
                {
                    case CharacterStyleBehavior.TopicLink:
                        switch ( Level )
                        {
                            case -1:
                                return LinkType.Jump;

                            case -2:
                                return LinkType.Popup;
                        }
                        break;
                }
                return LinkType.None;
            }
            set
            {
                // Set Behavior before this property. A TopicLink accepts only Jump or Popup and
                // throws InvalidOperationException for None, while every other behaviour accepts
                // only None and throws for Jump or Popup.
                CharacterStyleBehavior  tsb = Behavior;

                switch ( tsb )
                {
                    case CharacterStyleBehavior.TopicLink:
                
                        switch ( value )
                        {
                            case LinkType.None:
                                throw new InvalidOperationException();

                            case LinkType.Jump:
                                Level = -1;
                                break;

                            case LinkType.Popup:
                                Level = -2;
                                break;
                        }
                        break;

                    default:
                        if ( value != LinkType.None )
                            throw new InvalidOperationException();

                        break;
                }
            }
        }
        #endregion

        public bool Preformatted
        {
            get { return (bool)GetValue("preformatted", false);}
            set { SetValue("preformatted", value); }
        }

        public string Replacement
        {
            // Reads as an empty string when unset. CopyTo copies it for every style type.
            get { return (string)GetValue("replacement", String.Empty);}
            set { SetValue("replacement", value); }
        }

        #region Script

        [D2HExport(ErrorMessage = "sImportErrorScript")]
        public D2HScript Script
        {
            get
            {
                // Same inheritance rule as Window. The stored script ID (0 when unset) is resolved
                // through Project.Scripts.Find.
                if ( Type == StyleType.Paragraph )
                {
                    D2HStyle styleTopicType = TopicType;
                    if ( styleTopicType != null )
                        return styleTopicType.Script;
                }

                int nScript = (int)GetValue("script", 0);

                return Project.Scripts.Find(nScript);
            }
            set
            {
                if ( Type == StyleType.Paragraph && TopicType != null )
                {
                    PropertyReadOnly("Script");
                    return;
                }

                SetValue("script", value != null ? value.ID : 0);
            }
        }
        #endregion

        #region Extenders

        #region General

        public bool OnlineOnly
        {
            // An extender value whose default comes from DefaultValues. The same default is passed
            // to both the read and the write.
            get { return GetExtenderValue("onlineonly", DefaultValues.OnlineOnly); }
            set { SetExtenderValue("onlineonly", value, DefaultValues.OnlineOnly); }
        }

        public bool AutoGlossaryLinks
        {
            // An extender value like OnlineOnly, with its own default from DefaultValues.
            get { return GetExtenderValue("autoglossarylinks", DefaultValues.AutoGlossaryLinks); }
            set { SetExtenderValue("autoglossarylinks", value, DefaultValues.AutoGlossaryLinks); }
        }

        #endregion

        #region HTML

        public string Condition
        {
            // Reads as an empty string when unset. CopyTo copies it for every style type.
            get { return (string)GetValue("condition", String.Empty); }
            set { SetValue("condition", value); }
        }

        public bool IsOutline
        {
            get
            {
                // True only for outline levels 1 to 9; body text (10) and heading text (11) are
                // not outline levels.
                return (Level > 0 && Level < 10);
            }
        }

        #region D2HML

        public string DefaultD2HMLAttribute
        {
            get
            {
                // Gives a character style's D2HML attribute by behaviour: "group" for group and
                // group link, "keyword" for keyword and keyword link, "linktag" for LinkTag, and
                // "tag" for TopicLink. Paragraph styles, topic types and all other behaviours get
                // "".
                switch (Type)
                {
                    case StyleType.Character:
                        switch (Behavior)
                        {
                            case CharacterStyleBehavior.Group:
                            case CharacterStyleBehavior.GroupLink:
                                return "group";

                            case CharacterStyleBehavior.KeywordLink:
                            case CharacterStyleBehavior.Keyword:
                                return "keyword";

                            case CharacterStyleBehavior.LinkTag:
                                return "linktag";

                            case CharacterStyleBehavior.TopicLink:
                                return "tag";
                        }
                        break;
                }

                return "";
            }
        }

        #endregion

        #endregion

        #region WebWorks

        [D2HExport(ExportMode.Internal)]
        public DisplayLevelType DisplayLevel
        {
            // Stored as an int (0 when unset) and cast to DisplayLevelType on read.
            get { return (DisplayLevelType)GetValue("displaylevel", 0); }
            set { SetValue("displaylevel", (int)value); }
        }
        #endregion

        #endregion

        #endregion
        #region Delete

        public override void Delete( bool withExtender )
        {
            // Before the record goes, each topic using this style falls back to its document
            // style, and each target drops this style as its button or button-label style. This
            // leaves no reference to the deleted style; base.Delete then removes it, passing
            // withExtender through.
            D2HTopicCollection  topics = Project.Topics;

            // Alle Topics mit diesem Style ändern
            D2HTopic[] arTopics = topics.FindAllByStyle(this);
            foreach (D2HTopic topic in arTopics)
            {
                topic.Style = topic.DocumentStyle;
            }

            // Evtl. im Ziel hinterlegt
            D2HTargetCollection targets = Project.Targets;

            foreach (D2HTarget target in targets)
            {
                if (target.ButtonLabelStyle == this)
                    target.ButtonLabelStyle = null;

                if (target.ButtonStyle == this)
                    target.ButtonStyle = null;
            }

            base.Delete(withExtender);
        }

        #endregion
        #region ToXml

        public override void ToXml(XmlWriter writer)
        {
            // A style is written in internal mode, whenever it is not private, and always when it
            // is a topic type. Otherwise private character and paragraph styles are left out of
            // the export.
            if (D2HExporter.Mode == ExportMode.Internal || this.Private == false || Type == StyleType.TopicType)
            {
                writer.WriteStartElement(D2HExporter.CreateElementName(GetType()));
                // The name goes out as the key attribute by hand because Name's export mode is
                // None.
                writer.WriteAttributeString(D2HExporter.CreatePropertyName(GetType(), ExportSpecialName.Key1), Name);

                // The generic exporter writes the remaining properties of this style.
                D2HExporter.ToXml(this, writer, null);

                // WordBuiltIn is also excluded from generic export. It is written here only when
                // non-zero, so ordinary styles carry no such attribute.
                if (WordBuiltIn != 0)
                    writer.WriteAttributeString(D2HExporter.CreatePropertyName(GetType(), ExportSpecialName.WordBuiltIn), WordBuiltIn.ToString());

                writer.WriteEndElement();
            }
        }
        #endregion
        #region FromXML

        public override void FromXml(D2HImporter importer, XmlNode node)
        {
            // The base import fills the row first; the steps below then settle the privacy flag
            // and the HTML name.
            base.FromXml(importer, node);

            // An empty imported name is normalised to null.
            if (String.IsNullOrEmpty(HtmlName))
                HtmlName = null;

            // Imported topic types are always made private, and ToXml still writes them out.
            if (Type == StyleType.TopicType)
                this.Private = true;

            if (Type == StyleType.Character || Type == StyleType.Paragraph)
            {
                // The imported name is set aside and HtmlName is cleared, so that CreateHtmlName,
                // which returns early whenever HtmlName is set, will actually generate a name.
                string strHtmlName = HtmlName;

                HtmlName = null;
                // An empty name, or one the collection already contains, is replaced by a
                // generated class-name form (byName is true), for example ".Note" or ".Note1". An
                // unused imported name is put back unchanged.
                if (String.IsNullOrEmpty(strHtmlName) || Project.Styles.Contains(strHtmlName, true))
                {
                    CreateHtmlName(true);
                }
                else
                {
                    HtmlName = strHtmlName;
                }
            }
        }
        private void PropertyReadOnly(string propertyName)
        {
            // Builds the message naming the property and throws PropertyReadOnlyException. The
            // setters for inherited topic settings call this.
            string      strText = string.Format("The property \"{0}\" is read-only.", propertyName);
            
            throw new PropertyReadOnlyException( strText );
        }
		#endregion

        #region UI Support

        /// <summary>
        /// Created on the first call to GetImageList and shared by every caller after that.
        /// </summary>
        private static ImageList _images = null;
        public static ImageList GetImageList()
        {
            if (_images == null)
            {
                _images = new ImageList();
                // Depth32Bit keeps the alpha channel of the icons.
                _images.ColorDepth = ColorDepth.Depth32Bit;

                ImageList.ImageCollection imagesCollection = _images.Images;

                imagesCollection.Add("Folder",          Properties.Resources.Folder);
                imagesCollection.Add("Character",       Properties.Resources.StyleCharacter);
                imagesCollection.Add("Paragraph",       Properties.Resources.StyleParagraph);
                imagesCollection.Add("TopicType",       Properties.Resources.StyleTopicType);
                // The built-in variants combine each base icon with the lock image through
                // Util.CombineImages.
                imagesCollection.Add("CharacterBuiltin", Util.CombineImages(Properties.Resources.StyleCharacter, Properties.Resources.Locked));
                imagesCollection.Add("ParagraphBuiltin", Util.CombineImages(Properties.Resources.StyleParagraph, Properties.Resources.Locked));
                imagesCollection.Add("TopicTypeBuiltin", Util.CombineImages(Properties.Resources.StyleTopicType, Properties.Resources.Locked));
            }

            return _images;
        }

        public string GetImageKey()
        {
            // The key starts from the Type enum name, such as "Paragraph" or "TopicType", and gets
            // a suffix appended when BuiltIn is above zero.
            string strImageKey = Type.ToString();

            if (BuiltIn > 0)
                strImageKey += "BuiltIn";

            return strImageKey;
        }

        #endregion
    }
    #endregion
}
