/*
 * Exposes the assembly's embedded resource table as static, strongly typed properties. The first
 * read of ResourceManager builds one manager over the base name DocToHelpUI.Properties.Resources
 * in this assembly and keeps it in resourceMan. Every property after that passes its own literal
 * key and the shared resourceCulture to that manager. Text entries come back through GetString,
 * and image entries come back through GetObject cast to Bitmap, so both the key and the stored
 * type must match the resource file. Setting Culture changes the lookup culture for every property
 * at once, because the field is static and is read on each call.
 */
namespace DocToHelpUI.Properties {
    using System.Globalization;
    using System.Resources;

    /// <summary>
    ///   The resource manager part of the strongly-typed resource class (its properties are in the
    ///   Resources*.Designer.cs files): reads Resources.resx, embedded as DocToHelpUI.Properties.Resources.
    /// </summary>
    internal partial class Resources {

        /// <summary>
        /// Created on first use by the ResourceManager getter and then reused. Nothing in this
        /// class sets it back to null.
        /// </summary>
        private static ResourceManager resourceMan;

        /// <summary>
        /// Stays null until Culture is assigned. A null culture makes ResourceManager use the
        /// current thread's UI culture for each lookup.
        /// </summary>
        private static CultureInfo resourceCulture;

        /// <summary>
        /// Every lookup member is static, so no instance is needed to read resources. Internal
        /// access keeps the constructor inside this assembly.
        /// </summary>
        internal Resources() {
        }

        /// <summary>
        /// Every accessor below reads this getter, so whichever property is read first triggers
        /// creation of the manager.
        /// </summary>
        internal static ResourceManager ResourceManager {
            get {
                // ReferenceEquals tests the field reference itself for null, independent of any
                // equality operator on the type.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must equal the embedded resource name. The constructor does
                    // not check it; a lookup that finds no resource set throws
                    // MissingManifestResourceException.
                    resourceMan = new ResourceManager("DocToHelpUI.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   The minimal source style sheet (StyleSheetManager.RefreshMinStyleSheet writes it to Paths.SourceMinCSS):
        ///   plain rules for the common tags, whose styles every sheet offers.
        /// </summary>
        internal static string C1H_Source_min {
            get {
                // Passing resourceCulture lets an earlier Culture assignment select a localized
                // variant. A satellite that lacks the key falls back to the neutral resources.
                return ResourceManager.GetString("C1H_Source_min", resourceCulture);
            }
        }

        /// <summary>
        /// This value is shared by all callers and applies to every accessor until it is set again.
        /// Assigning null returns lookups to the current UI culture.
        /// </summary>
        internal static CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
    
        // Resources the Designer pieces lack: strings as their names and uses read, images blank placeholders.
        internal static System.Drawing.Bitmap Add { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Add", resourceCulture); } }
        /// <summary>
        /// Each image accessor follows one pattern: GetObject with a literal key, then a direct
        /// cast to Bitmap. A missing key yields null without an exception. An entry stored as
        /// another type throws InvalidCastException at the cast.
        /// </summary>
        internal static System.Drawing.Bitmap AddCss { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AddCss", resourceCulture); } }
        internal static System.Drawing.Bitmap AddExisting { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AddExisting", resourceCulture); } }
        internal static System.Drawing.Bitmap AddNew { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AddNew", resourceCulture); } }
        /// <summary>
        /// The lookup uses the string literal, not the property name. Renaming the property leaves
        /// its lookup unchanged. Changing only the literal makes the property return null unless an
        /// entry with the new key exists.
        /// </summary>
        internal static System.Drawing.Bitmap AddTargetTemplate_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AddTargetTemplate_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap AddTemplate { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AddTemplate", resourceCulture); } }
        internal static System.Drawing.Bitmap AdjustHeight { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AdjustHeight", resourceCulture); } }
        internal static System.Drawing.Bitmap AdjustWidth { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AdjustWidth", resourceCulture); } }
        /// <summary>
        /// The AlignText accessors read four independent keys. Nothing here relates them or checks
        /// that all of them are present.
        /// </summary>
        internal static System.Drawing.Bitmap AlignTextCenter_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AlignTextCenter_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap AlignTextJustify_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AlignTextJustify_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap AlignTextLeft_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AlignTextLeft_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap AlignTextRight_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AlignTextRight_16x16", resourceCulture); } }
        /// <summary>
        /// Lookups are case-sensitive because the manager keeps the default IgnoreCase of false.
        /// Each Assoc key must match its entry exactly, letter case included.
        /// </summary>
        internal static System.Drawing.Bitmap AssocParagraphStyle { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AssocParagraphStyle", resourceCulture); } }
        internal static System.Drawing.Bitmap AssocScript { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AssocScript", resourceCulture); } }
        internal static System.Drawing.Bitmap AssocUser { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AssocUser", resourceCulture); } }
        internal static System.Drawing.Bitmap AssocXEField { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AssocXEField", resourceCulture); } }
        /// <summary>
        /// AttributeName and AttributeValue are two separate entries, each fetched by its own call.
        /// </summary>
        internal static System.Drawing.Bitmap AttributeName { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AttributeName", resourceCulture); } }
        internal static System.Drawing.Bitmap AttributeValue { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AttributeValue", resourceCulture); } }
        internal static System.Drawing.Bitmap Bold { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Bold", resourceCulture); } }
        /// <summary>
        /// BookClosed and BookOpen are two keys read by two separate lookups. A caller that toggles
        /// between them makes one call per switch.
        /// </summary>
        internal static System.Drawing.Bitmap BookClosed { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("BookClosed", resourceCulture); } }
        internal static System.Drawing.Bitmap BookOpen { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("BookOpen", resourceCulture); } }
        internal static System.Drawing.Bitmap BuildLogPage { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("BuildLogPage", resourceCulture); } }
        /// <summary>
        /// The Green and Red variants are separate keys. Neither accessor falls back to the other
        /// when its own entry is absent.
        /// </summary>
        internal static System.Drawing.Bitmap BuildLogTotalGreen { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("BuildLogTotalGreen", resourceCulture); } }
        internal static System.Drawing.Bitmap BuildLogTotalRed { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("BuildLogTotalRed", resourceCulture); } }
        internal static System.Drawing.Bitmap Bullets { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Bullets", resourceCulture); } }
        internal static System.Drawing.Bitmap CancelBuild { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("CancelBuild", resourceCulture); } }
        internal static System.Drawing.Bitmap CloseApplication { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("CloseApplication", resourceCulture); } }
        internal static System.Drawing.Bitmap CollapseAll { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("CollapseAll", resourceCulture); } }
        internal static System.Drawing.Bitmap ContextId { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ContextId", resourceCulture); } }
        /// <summary>
        /// Keys that differ only by a suffix, such as Convert_16x16 and Convert_32x32, are distinct
        /// entries. The cast does not inspect the image's dimensions.
        /// </summary>
        internal static System.Drawing.Bitmap Convert_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Convert_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap Convert_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Convert_32x32", resourceCulture); } }
        internal static System.Drawing.Bitmap Copy { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Copy", resourceCulture); } }
        internal static System.Drawing.Bitmap Cut { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Cut", resourceCulture); } }
        internal static System.Drawing.Bitmap DecreaseIndent { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("DecreaseIndent", resourceCulture); } }
        /// <summary>
        /// InsertRowAfter and InsertRowBefore are unrelated to insertrowbelow_32x32 further down.
        /// Each of the three reads only its own key.
        /// </summary>
        internal static System.Drawing.Bitmap InsertRowAfter { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("InsertRowAfter", resourceCulture); } }
        internal static System.Drawing.Bitmap InsertRowBefore { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("InsertRowBefore", resourceCulture); } }
        internal static System.Drawing.Bitmap Italic { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Italic", resourceCulture); } }
        /// <summary>
        /// Locked and locked_16x16 further down differ in letter case and suffix. Under
        /// case-sensitive lookup they are two keys and may hold different images.
        /// </summary>
        internal static System.Drawing.Bitmap Locked { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Locked", resourceCulture); } }
        internal static System.Drawing.Bitmap Modify { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Modify", resourceCulture); } }
        internal static System.Drawing.Bitmap MoveDown { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("MoveDown", resourceCulture); } }
        internal static System.Drawing.Bitmap MoveLeft { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("MoveLeft", resourceCulture); } }
        internal static System.Drawing.Bitmap MoveRight { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("MoveRight", resourceCulture); } }
        internal static System.Drawing.Bitmap MoveUp { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("MoveUp", resourceCulture); } }
        /// <summary>
        /// MultiTopic is an image key. The string accessors after it use similar names but read
        /// different entries through GetString.
        /// </summary>
        internal static System.Drawing.Bitmap MultiTopic { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("MultiTopic", resourceCulture); } }
        /// <summary>
        /// GetString returns the stored text. It returns null when no resource set along the
        /// culture fallback chain has the key. It throws InvalidOperationException when the entry
        /// exists but is not a string.
        /// </summary>
        internal static string NewDocumentMultiTopicHtml { get { return ResourceManager.GetString("NewDocumentMultiTopicHtml", resourceCulture); } }
        /// <summary>
        /// Each Html entry has an XHtml twin under its own key. These accessors do nothing to
        /// choose between the two; that choice belongs to the caller.
        /// </summary>
        internal static string NewDocumentMultiTopicXHtml { get { return ResourceManager.GetString("NewDocumentMultiTopicXHtml", resourceCulture); } }
        internal static string NewDocumentSingleTopicHtml { get { return ResourceManager.GetString("NewDocumentSingleTopicHtml", resourceCulture); } }
        internal static string NewDocumentSingleTopicXHtml { get { return ResourceManager.GetString("NewDocumentSingleTopicXHtml", resourceCulture); } }
        /// <summary>
        /// NewGlossaryHtml and NewGlossaryXHtml follow the same rule as the NewDocument pair. Each
        /// returns only its own entry's text, or null when the key is absent.
        /// </summary>
        internal static string NewGlossaryHtml { get { return ResourceManager.GetString("NewGlossaryHtml", resourceCulture); } }
        internal static string NewGlossaryXHtml { get { return ResourceManager.GetString("NewGlossaryXHtml", resourceCulture); } }
        /// <summary>
        /// NewScript returns to the image pattern between two groups of string accessors. The
        /// property's return type, not its position in the list, decides whether GetObject or
        /// GetString is used.
        /// </summary>
        internal static System.Drawing.Bitmap NewScript { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("NewScript", resourceCulture); } }
        /// <summary>
        /// The variable pair is looked up with the shared culture like every other string, so a
        /// satellite assembly can supply different text per culture.
        /// </summary>
        internal static string NewVariableHtml { get { return ResourceManager.GetString("NewVariableHtml", resourceCulture); } }
        internal static string NewVariableXHtml { get { return ResourceManager.GetString("NewVariableXHtml", resourceCulture); } }
        internal static System.Drawing.Bitmap NewWindow { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("NewWindow", resourceCulture); } }
        internal static System.Drawing.Bitmap Note { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Note", resourceCulture); } }
        internal static System.Drawing.Bitmap Numbering { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Numbering", resourceCulture); } }
        internal static System.Drawing.Bitmap OpenDoc { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("OpenDoc", resourceCulture); } }
        internal static System.Drawing.Bitmap OpenTopic16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("OpenTopic16", resourceCulture); } }
        internal static System.Drawing.Bitmap OpenTopic32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("OpenTopic32", resourceCulture); } }
        internal static System.Drawing.Bitmap OutputPageIcon { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("OutputPageIcon", resourceCulture); } }
        internal static System.Drawing.Bitmap Picture16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Picture16", resourceCulture); } }
        internal static System.Drawing.Bitmap Picture32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Picture32", resourceCulture); } }
        internal static System.Drawing.Bitmap Platform { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Platform", resourceCulture); } }
        /// <summary>
        /// Inside this class, the simple name Properties binds to this member before it binds to
        /// the enclosing namespace. Code in Resources that refers to the namespace has to qualify
        /// it.
        /// </summary>
        internal static System.Drawing.Bitmap Properties { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Properties", resourceCulture); } }
        internal static System.Drawing.Bitmap Redo { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Redo", resourceCulture); } }
        internal static System.Drawing.Bitmap Remove { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Remove", resourceCulture); } }
        /// <summary>
        /// ReportDefinitions is returned as a single string. Any structure inside it is parsed by
        /// whoever calls this accessor, not here.
        /// </summary>
        internal static string ReportDefinitions { get { return ResourceManager.GetString("ReportDefinitions", resourceCulture); } }
        /// <summary>
        /// Report_16x16 sorts before Reports_16x16 because underscore has a lower ordinal value
        /// than a lower-case letter. The two keys are unrelated.
        /// </summary>
        internal static System.Drawing.Bitmap Report_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Report_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap Report_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Report_32x32", resourceCulture); } }
        internal static System.Drawing.Bitmap Reports_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Reports_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap Reports_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Reports_32x32", resourceCulture); } }
        /// <summary>
        /// Each of these paired accessors reads two keys, and neither size falls back to the other.
        /// </summary>
        internal static System.Drawing.Bitmap RoboHelp_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("RoboHelp_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap RoboHelp_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("RoboHelp_32x32", resourceCulture); } }
        internal static System.Drawing.Bitmap RoboHtml_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("RoboHtml_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap RoboHtml_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("RoboHtml_32x32", resourceCulture); } }
        internal static System.Drawing.Bitmap SyncTOC16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("SyncTOC16", resourceCulture); } }
        internal static System.Drawing.Bitmap SyncTOC32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("SyncTOC32", resourceCulture); } }
        /// <summary>
        /// The TMPL keys are upper case and are matched exactly, so a lower-case spelling of the
        /// same letters would return null.
        /// </summary>
        internal static System.Drawing.Bitmap TMPLNOMARGIN { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TMPLNOMARGIN", resourceCulture); } }
        internal static System.Drawing.Bitmap TMPLNORM { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TMPLNORM", resourceCulture); } }
        internal static System.Drawing.Bitmap TMPLSIDE { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TMPLSIDE", resourceCulture); } }
        internal static System.Drawing.Bitmap TMPLSMLL { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TMPLSMLL", resourceCulture); } }
        /// <summary>
        /// TOC16 and toc_24x24 further down are different keys. Their letter case alone would
        /// already keep them apart.
        /// </summary>
        internal static System.Drawing.Bitmap TOC16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TOC16", resourceCulture); } }
        /// <summary>
        /// Team_32x32 here and team_16x16 further down differ in case as well as suffix, which is
        /// why ordinal order places them far apart.
        /// </summary>
        internal static System.Drawing.Bitmap Team_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Team_32x32", resourceCulture); } }
        internal static System.Drawing.Bitmap ThemeEdit { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ThemeEdit", resourceCulture); } }
        internal static System.Drawing.Bitmap ThemeNew { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ThemeNew", resourceCulture); } }
        internal static System.Drawing.Bitmap Tools_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Tools_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap Tools_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Tools_32x32", resourceCulture); } }
        /// <summary>
        /// Topic, TopicWithRelations and the lower-case topic entries further down are five or more
        /// independent keys. None of these accessors derives one image from another.
        /// </summary>
        internal static System.Drawing.Bitmap Topic { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Topic", resourceCulture); } }
        internal static System.Drawing.Bitmap TopicWithRelations { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TopicWithRelations", resourceCulture); } }
        internal static System.Drawing.Bitmap Unauto { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Unauto", resourceCulture); } }
        internal static System.Drawing.Bitmap Underline_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Underline_16x16", resourceCulture); } }
        /// <summary>
        /// Undo and undo_32x32 further down are separate entries under case-sensitive lookup.
        /// </summary>
        internal static System.Drawing.Bitmap Undo { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Undo", resourceCulture); } }
        /// <summary>
        /// A string entry placed among the images by key order. Its text is returned as stored,
        /// with no path or file handling in this class.
        /// </summary>
        internal static string VelteNor_Doc_To_Help_chm { get { return ResourceManager.GetString("VelteNor_Doc_To_Help_chm", resourceCulture); } }
        internal static System.Drawing.Bitmap ViewRelations { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ViewRelations", resourceCulture); } }
        internal static System.Drawing.Bitmap ViewRelations32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ViewRelations32", resourceCulture); } }
        /// <summary>
        /// Warning and warning_16x16 near the end are two keys. A caller wanting either image must
        /// use the matching property.
        /// </summary>
        internal static System.Drawing.Bitmap Warning { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Warning", resourceCulture); } }
        internal static System.Drawing.Bitmap WexTech_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("WexTech_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap WexTech_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("WexTech_32x32", resourceCulture); } }
        internal static System.Drawing.Bitmap Window { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Window", resourceCulture); } }
        internal static System.Drawing.Bitmap WordDocs { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("WordDocs", resourceCulture); } }
        /// <summary>
        /// From here on the keys begin with lower-case letters. This listing follows ordinal key
        /// order, in which every upper-case initial sorts before every lower-case one.
        /// </summary>
        internal static System.Drawing.Bitmap addglossaryterm_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("addglossaryterm_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap addplugin16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("addplugin16", resourceCulture); } }
        internal static System.Drawing.Bitmap addstyles_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("addstyles_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap addtargetcss_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("addtargetcss_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap addtargets_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("addtargets_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap addtogallery_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("addtogallery_16x16", resourceCulture); } }
        /// <summary>
        /// The align group reads nine separate keys. Nothing groups or validates them as a set.
        /// </summary>
        internal static System.Drawing.Bitmap alignbottomcenter_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("alignbottomcenter_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap alignbottomleft_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("alignbottomleft_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap alignbottomright_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("alignbottomright_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap aligncenter_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("aligncenter_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap aligncenterleft_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("aligncenterleft_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap aligncenterright_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("aligncenterright_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap alignment_group_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("alignment_group_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap aligntopcenter_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("aligntopcenter_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap aligntopleft_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("aligntopleft_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap aligntopright_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("aligntopright_16x16", resourceCulture); } }
        /// <summary>
        /// The assoc deleted keys are distinct from the Assoc keys above. Both letter case and
        /// suffix differ, so each pair is looked up independently.
        /// </summary>
        internal static System.Drawing.Bitmap assoc_char_style_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("assoc_char_style_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap assoc_char_style_deleted_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("assoc_char_style_deleted_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap assoc_paragraph_style_deleted_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("assoc_paragraph_style_deleted_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap assoc_script_deleted_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("assoc_script_deleted_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap assoc_user_deleted_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("assoc_user_deleted_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap assoc_xefield_deleted_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("assoc_xefield_deleted_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap attributes_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("attributes_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap attributes_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("attributes_32x32", resourceCulture); } }
        internal static System.Drawing.Bitmap autoindex_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("autoindex_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap autoindex_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("autoindex_32x32", resourceCulture); } }
        /// <summary>
        /// back_16x16 and the navigation keys later in the list are independent lookups with no
        /// shared logic.
        /// </summary>
        internal static System.Drawing.Bitmap back_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("back_16x16", resourceCulture); } }
        /// <summary>
        /// bigClose and bigClose_16x16 are separate entries, as are bigSave and bigSave_16x16. An
        /// accessor without a suffix does not return the suffixed image.
        /// </summary>
        internal static System.Drawing.Bitmap bigClose { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("bigClose", resourceCulture); } }
        internal static System.Drawing.Bitmap bigClose_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("bigClose_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap bigSave { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("bigSave", resourceCulture); } }
        internal static System.Drawing.Bitmap bigSave_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("bigSave_16x16", resourceCulture); } }
        /// <summary>
        /// bigfont_16x16 sorts after bigSave because upper-case S has a lower ordinal value than
        /// lower-case f.
        /// </summary>
        internal static System.Drawing.Bitmap bigfont_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("bigfont_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap bookmark_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("bookmark_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap bookmark_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("bookmark_32x32", resourceCulture); } }
        internal static System.Drawing.Bitmap build_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("build_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap build_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("build_32x32", resourceCulture); } }
        internal static System.Drawing.Bitmap cellproperties_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("cellproperties_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap changecase_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("changecase_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap changestyles_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("changestyles_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap changestyles_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("changestyles_32x32", resourceCulture); } }
        /// <summary>
        /// These keys end in _16 and _32 rather than the longer suffix used elsewhere. The literal
        /// must match the entry's key character for character.
        /// </summary>
        internal static System.Drawing.Bitmap checkforupdates_16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("checkforupdates_16", resourceCulture); } }
        internal static System.Drawing.Bitmap checkforupdates_32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("checkforupdates_32", resourceCulture); } }
        internal static System.Drawing.Bitmap checkin_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("checkin_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap checkin_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("checkin_32x32", resourceCulture); } }
        internal static System.Drawing.Bitmap checkout_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("checkout_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap checkout_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("checkout_32x32", resourceCulture); } }
        internal static System.Drawing.Bitmap clearcondition_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("clearcondition_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap clearcondition_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("clearcondition_32x32", resourceCulture); } }
        internal static System.Drawing.Bitmap clearformatting_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("clearformatting_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap clearformatting_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("clearformatting_32x32", resourceCulture); } }
        /// <summary>
        /// clipboard_group_16x16 is one of several group keys. Like the others, it is a plain image
        /// lookup with no link to the keys it sits beside.
        /// </summary>
        internal static System.Drawing.Bitmap clipboard_group_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("clipboard_group_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap closefolder_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("closefolder_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap collapsiblesection_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("collapsiblesection_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap collapsiblesection_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("collapsiblesection_32x32", resourceCulture); } }
        internal static System.Drawing.Bitmap columnheader_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("columnheader_32x32", resourceCulture); } }
        internal static System.Drawing.Bitmap columnproperties_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("columnproperties_16x16", resourceCulture); } }
        /// <summary>
        /// compactproject uses the short suffix form as well. A caller must use the exact property,
        /// since no accessor tries alternative keys.
        /// </summary>
        internal static System.Drawing.Bitmap compactproject_16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("compactproject_16", resourceCulture); } }
        internal static System.Drawing.Bitmap compactproject_32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("compactproject_32", resourceCulture); } }
        internal static System.Drawing.Bitmap compare_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("compare_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap compare_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("compare_32x32", resourceCulture); } }
        internal static System.Drawing.Bitmap conditional_group_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("conditional_group_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap conditionaltext_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("conditionaltext_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap conditionaltext_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("conditionaltext_32x32", resourceCulture); } }
        internal static System.Drawing.Bitmap continue_numbering_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("continue_numbering_16x16", resourceCulture); } }
        /// <summary>
        /// The key is read as written. An accessor whose literal has no matching entry returns null
        /// rather than throwing.
        /// </summary>
        internal static System.Drawing.Bitmap convertoxhtmlwithoutglobe_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("convertoxhtmlwithoutglobe_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap css_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("css_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap customvalue_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("customvalue_16x16", resourceCulture); } }
        /// <summary>
        /// d2h_16x16 sorts before d2h_ball_32 because the digit 1 has a lower ordinal value than
        /// the letter b.
        /// </summary>
        internal static System.Drawing.Bitmap d2h_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("d2h_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap d2h_ball_32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("d2h_ball_32", resourceCulture); } }
        internal static System.Drawing.Bitmap d2h_gettingstarted_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("d2h_gettingstarted_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap d2hmlstyles_group_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("d2hmlstyles_group_16x16", resourceCulture); } }
        /// <summary>
        /// Both keys are used exactly as spelled here. The lookup performs no normalization of
        /// spelling or case.
        /// </summary>
        internal static System.Drawing.Bitmap deavtivate_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("deavtivate_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap deavtivate_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("deavtivate_32x32", resourceCulture); } }
        /// <summary>
        /// insertrowbelow_32x32 has only this one size among these accessors, and no other property
        /// reads the same key.
        /// </summary>
        internal static System.Drawing.Bitmap insertrowbelow_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("insertrowbelow_32x32", resourceCulture); } }
        internal static System.Drawing.Bitmap invisiblegroup_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("invisiblegroup_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap invisiblekeyword_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("invisiblekeyword_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap invisiblelinktag_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("invisiblelinktag_16x16", resourceCulture); } }
        /// <summary>
        /// Each target image key in this region is a separate lookup. Supplying one size does not
        /// make another size available.
        /// </summary>
        internal static System.Drawing.Bitmap javahelp_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("javahelp_16x16", resourceCulture); } }
        /// <summary>
        /// keyword_16x16 and keyword_32x32 head several related keys, such as keywordlink and
        /// keywordui. Each of them reads only its own entry.
        /// </summary>
        internal static System.Drawing.Bitmap keyword_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("keyword_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap keyword_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("keyword_32x32", resourceCulture); } }
        internal static System.Drawing.Bitmap keywordlink_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("keywordlink_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap keywordui_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("keywordui_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap last_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("last_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap link_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("link_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap link_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("link_32x32", resourceCulture); } }
        internal static System.Drawing.Bitmap links_group_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("links_group_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap linktag_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("linktag_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap linktag_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("linktag_32x32", resourceCulture); } }
        internal static System.Drawing.Bitmap local_formatting_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("local_formatting_32x32", resourceCulture); } }
        /// <summary>
        /// locked_16x16 is independent of Locked above and of unlocked_16x16 further down.
        /// </summary>
        internal static System.Drawing.Bitmap locked_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("locked_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap merge_group_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("merge_group_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap mergecells_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("mergecells_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap mergecells_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("mergecells_32x32", resourceCulture); } }
        internal static System.Drawing.Bitmap movedownlast_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("movedownlast_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap moveupfirst_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("moveupfirst_16x16", resourceCulture); } }
        /// <summary>
        /// newProject_16x16 sorts before newgroup_16x16 because the upper-case P precedes every
        /// lower-case letter in ordinal order.
        /// </summary>
        internal static System.Drawing.Bitmap nethelp_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("nethelp_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap newProject_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("newProject_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap newgroup_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("newgroup_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap newkeyword_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("newkeyword_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap newlinktag_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("newlinktag_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap newplugin_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("newplugin_16x16", resourceCulture); } }
        /// <summary>
        /// newproject_32x32 differs from newProject_16x16 in the case of one letter besides its
        /// suffix. With case-sensitive lookup, each literal must keep its own casing.
        /// </summary>
        internal static System.Drawing.Bitmap newproject_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("newproject_32x32", resourceCulture); } }
        internal static System.Drawing.Bitmap newsubkeyword_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("newsubkeyword_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap next_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("next_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap openfile_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("openfile_32x32", resourceCulture); } }
        internal static System.Drawing.Bitmap openfolder_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("openfolder_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap openproject_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("openproject_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap openproject_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("openproject_32x32", resourceCulture); } }
        internal static System.Drawing.Bitmap options_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("options_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap options_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("options_32x32", resourceCulture); } }
        internal static System.Drawing.Bitmap paste_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("paste_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap paste_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("paste_32x32", resourceCulture); } }
        internal static System.Drawing.Bitmap pdf_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("pdf_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap pdf_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("pdf_32x32", resourceCulture); } }
        /// <summary>
        /// pinned and unpinned are two separate keys. A caller toggling a pin state reads one or
        /// the other on each change.
        /// </summary>
        internal static System.Drawing.Bitmap pinned { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("pinned", resourceCulture); } }
        internal static System.Drawing.Bitmap plugins_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("plugins_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap plugins_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("plugins_32x32", resourceCulture); } }
        internal static System.Drawing.Bitmap plugins_group_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("plugins_group_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap popuplink_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("popuplink_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap popuptext_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("popuptext_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap previous_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("previous_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap print_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("print_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap print_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("print_32x32", resourceCulture); } }
        /// <summary>
        /// print_preview and quick_print each come in two sizes, giving four independent lookups.
        /// </summary>
        internal static System.Drawing.Bitmap print_preview_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("print_preview_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap print_preview_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("print_preview_32x32", resourceCulture); } }
        internal static System.Drawing.Bitmap printedmanual_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("printedmanual_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap project_group_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("project_group_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap project_on_page_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("project_on_page_32x32", resourceCulture); } }
        internal static System.Drawing.Bitmap properties_group_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("properties_group_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap purgedeletedtopics_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("purgedeletedtopics_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap quick_print_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("quick_print_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap quick_print_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("quick_print_32x32", resourceCulture); } }
        /// <summary>
        /// rebuidtoc_16x16, rebuild_16x16 and rebuild_32x32 are three distinct keys, each matched
        /// exactly as written.
        /// </summary>
        internal static System.Drawing.Bitmap rebuidtoc_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("rebuidtoc_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap rebuild_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("rebuild_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap rebuild_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("rebuild_32x32", resourceCulture); } }
        internal static System.Drawing.Bitmap refresh_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("refresh_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap relatedtopics_group_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("relatedtopics_group_16x16", resourceCulture); } }
        /// <summary>
        /// relations_24x24 has a suffix not used by the neighbouring keys. The cast does not depend
        /// on the image's size.
        /// </summary>
        internal static System.Drawing.Bitmap relations_24x24 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("relations_24x24", resourceCulture); } }
        internal static System.Drawing.Bitmap removecss_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("removecss_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap removefromgallery_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("removefromgallery_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap removetargetcss_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("removetargetcss_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap removetargettemplate_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("removetargettemplate_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap removetemplate_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("removetemplate_16x16", resourceCulture); } }
        /// <summary>
        /// replace_16x16 is an image key. It has no connection to the replace actions of the find
        /// dialog beyond any caller that chooses to use it.
        /// </summary>
        internal static System.Drawing.Bitmap replace_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("replace_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap restart_numbering_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("restart_numbering_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap rowheader_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("rowheader_32x32", resourceCulture); } }
        internal static System.Drawing.Bitmap rowproperties_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("rowproperties_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap rows_columns_group_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("rows_columns_group_16x16", resourceCulture); } }
        /// <summary>
        /// The s-prefixed accessors are strings. Like the NewDocument entries, they use GetString
        /// with the shared culture, so they return localized text when a satellite holds the key.
        /// </summary>
        internal static string sAdd { get { return ResourceManager.GetString("sAdd", resourceCulture); } }
        /// <summary>
        /// sAddDocumentTitle sorts before sAddDocumentsAs because upper-case T precedes lower-case
        /// s in ordinal order.
        /// </summary>
        internal static string sAddDocumentTitle { get { return ResourceManager.GetString("sAddDocumentTitle", resourceCulture); } }
        internal static string sAddDocumentsAs { get { return ResourceManager.GetString("sAddDocumentsAs", resourceCulture); } }
        internal static string sAddExistingDocuments { get { return ResourceManager.GetString("sAddExistingDocuments", resourceCulture); } }
        internal static string sAddExistingVarDoc { get { return ResourceManager.GetString("sAddExistingVarDoc", resourceCulture); } }
        internal static string sAddFilesForImportTitle { get { return ResourceManager.GetString("sAddFilesForImportTitle", resourceCulture); } }
        internal static string sAddFolderForImportDesc { get { return ResourceManager.GetString("sAddFolderForImportDesc", resourceCulture); } }
        /// <summary>
        /// sUser and the accessors that follow return text as stored. Any placeholder substitution
        /// happens in the code that uses the string.
        /// </summary>
        internal static string sUser { get { return ResourceManager.GetString("sUser", resourceCulture); } }
        /// <summary>
        /// The sVariable keys are separate entries. A null from one of them does not affect the
        /// others.
        /// </summary>
        internal static string sVariableExists { get { return ResourceManager.GetString("sVariableExists", resourceCulture); } }
        internal static string sVariableNameEmpty { get { return ResourceManager.GetString("sVariableNameEmpty", resourceCulture); } }
        internal static string sVariableNameExists { get { return ResourceManager.GetString("sVariableNameExists", resourceCulture); } }
        internal static string sVariableTextEmpty { get { return ResourceManager.GetString("sVariableTextEmpty", resourceCulture); } }
        internal static string sVariables { get { return ResourceManager.GetString("sVariables", resourceCulture); } }
        internal static string sVariablesToolTip { get { return ResourceManager.GetString("sVariablesToolTip", resourceCulture); } }
        /// <summary>
        /// The sView strings are distinct from the image keys ViewRelations and ViewRelations32. A
        /// string key and an image key never share an entry here.
        /// </summary>
        internal static string sViewFile { get { return ResourceManager.GetString("sViewFile", resourceCulture); } }
        internal static string sViewHistory { get { return ResourceManager.GetString("sViewHistory", resourceCulture); } }
        internal static string sViewPendingChanges { get { return ResourceManager.GetString("sViewPendingChanges", resourceCulture); } }
        /// <summary>
        /// sViewRelations returns text, while ViewRelations above returns a Bitmap. Using the wrong
        /// property gives either a different resource or null.
        /// </summary>
        internal static string sViewRelations { get { return ResourceManager.GetString("sViewRelations", resourceCulture); } }
        internal static string sViewReport { get { return ResourceManager.GetString("sViewReport", resourceCulture); } }
        internal static string sWaitingWord { get { return ResourceManager.GetString("sWaitingWord", resourceCulture); } }
        internal static string sWarnings { get { return ResourceManager.GetString("sWarnings", resourceCulture); } }
        internal static string sWebRepository { get { return ResourceManager.GetString("sWebRepository", resourceCulture); } }
        /// <summary>
        /// The two filter strings are returned unchanged. Any format inside them is interpreted by
        /// their caller.
        /// </summary>
        internal static string sWinHelpMergeContentsFileFilter { get { return ResourceManager.GetString("sWinHelpMergeContentsFileFilter", resourceCulture); } }
        internal static string sWinHelpMergeFileFilter { get { return ResourceManager.GetString("sWinHelpMergeFileFilter", resourceCulture); } }
        /// <summary>
        /// Each of these message strings is fetched fresh through the manager on every read, using
        /// whatever culture is current at that moment.
        /// </summary>
        internal static string sWindowMustBeUnique { get { return ResourceManager.GetString("sWindowMustBeUnique", resourceCulture); } }
        internal static string sWordDocument { get { return ResourceManager.GetString("sWordDocument", resourceCulture); } }
        internal static string sWordIsRunning { get { return ResourceManager.GetString("sWordIsRunning", resourceCulture); } }
        /// <summary>
        /// The key is used exactly as written here, and the lookup matches it character for
        /// character.
        /// </summary>
        internal static string sWordStillRinning { get { return ResourceManager.GetString("sWordStillRinning", resourceCulture); } }
        internal static string sWrongDocumentsStylePrompt { get { return ResourceManager.GetString("sWrongDocumentsStylePrompt", resourceCulture); } }
        /// <summary>
        /// The sXHTML keys use an upper-case HTML, while sXHtmlDocument further down does not. Both
        /// forms are distinct keys under case-sensitive lookup.
        /// </summary>
        internal static string sXHTMLCannotConvertFromWord { get { return ResourceManager.GetString("sXHTMLCannotConvertFromWord", resourceCulture); } }
        internal static string sXHTMLConvertCloseWordDocument { get { return ResourceManager.GetString("sXHTMLConvertCloseWordDocument", resourceCulture); } }
        internal static string sXHTMLConverting { get { return ResourceManager.GetString("sXHTMLConverting", resourceCulture); } }
        internal static string sXHTMLConvertingDocument { get { return ResourceManager.GetString("sXHTMLConvertingDocument", resourceCulture); } }
        internal static string sXHTMLFixSource { get { return ResourceManager.GetString("sXHTMLFixSource", resourceCulture); } }
        internal static string sXHTMLFixSourceTooltip { get { return ResourceManager.GetString("sXHTMLFixSourceTooltip", resourceCulture); } }
        internal static string sXHTMLMapFileNotExists { get { return ResourceManager.GetString("sXHTMLMapFileNotExists", resourceCulture); } }
        /// <summary>
        /// The preview messages are plain strings. Each call returns the text for the culture in
        /// effect when it is read.
        /// </summary>
        internal static string sXHTMLPreviewDeadCycleVariable { get { return ResourceManager.GetString("sXHTMLPreviewDeadCycleVariable", resourceCulture); } }
        internal static string sXHTMLPreviewError { get { return ResourceManager.GetString("sXHTMLPreviewError", resourceCulture); } }
        internal static string sXHTMLPreviewErrorElement { get { return ResourceManager.GetString("sXHTMLPreviewErrorElement", resourceCulture); } }
        internal static string sXHTMLPreviewNoVariable { get { return ResourceManager.GetString("sXHTMLPreviewNoVariable", resourceCulture); } }
        internal static string sXHTMLPreviewPreparing { get { return ResourceManager.GetString("sXHTMLPreviewPreparing", resourceCulture); } }
        internal static string sXHTMLValidateSource { get { return ResourceManager.GetString("sXHTMLValidateSource", resourceCulture); } }
        internal static string sXHTMLValidateSourceTooltip { get { return ResourceManager.GetString("sXHTMLValidateSourceTooltip", resourceCulture); } }
        /// <summary>
        /// sXHtmlDocument sorts after every sXHTML key because lower-case t follows upper-case T in
        /// ordinal order.
        /// </summary>
        internal static string sXHtmlDocument { get { return ResourceManager.GetString("sXHtmlDocument", resourceCulture); } }
        internal static string sXHtmlDocumentsCannotBeOpened { get { return ResourceManager.GetString("sXHtmlDocumentsCannotBeOpened", resourceCulture); } }
        /// <summary>
        /// sXmlFilesFilter sorts after the sXHtml keys because H precedes m in ordinal order.
        /// </summary>
        internal static string sXmlFilesFilter { get { return ResourceManager.GetString("sXmlFilesFilter", resourceCulture); } }
        /// <summary>
        /// sYes is the last string accessor. Every accessor after it is an image lookup cast to
        /// Bitmap.
        /// </summary>
        internal static string sYes { get { return ResourceManager.GetString("sYes", resourceCulture); } }
        /// <summary>
        /// The table group returns images for several related keys. Each property performs its own
        /// lookup and cast.
        /// </summary>
        internal static System.Drawing.Bitmap table_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("table_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap table_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("table_32x32", resourceCulture); } }
        internal static System.Drawing.Bitmap table_group_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("table_group_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap tableproperties_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("tableproperties_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap tableproperties_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("tableproperties_32x32", resourceCulture); } }
        /// <summary>
        /// targetcss_16x16 and targettemplate_16x16 are independent of addtargetcss_16x16 and
        /// removetargetcss_16x16 above.
        /// </summary>
        internal static System.Drawing.Bitmap targetcss_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("targetcss_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap targetdesign_group_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("targetdesign_group_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap targets_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("targets_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap targets_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("targets_32x32", resourceCulture); } }
        internal static System.Drawing.Bitmap targets_group_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("targets_group_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap targettemplate_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("targettemplate_16x16", resourceCulture); } }
        /// <summary>
        /// team_16x16 is separate from Team_32x32 above, and the team keys that follow each read
        /// their own entry.
        /// </summary>
        internal static System.Drawing.Bitmap team_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("team_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap teamconnect_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("teamconnect_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap teamconnect_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("teamconnect_32x32", resourceCulture); } }
        internal static System.Drawing.Bitmap teamrefresh_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("teamrefresh_32x32", resourceCulture); } }
        internal static System.Drawing.Bitmap teamremove_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("teamremove_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap teamremove_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("teamremove_32x32", resourceCulture); } }
        internal static System.Drawing.Bitmap teamshare_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("teamshare_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap teamshare_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("teamshare_32x32", resourceCulture); } }
        internal static System.Drawing.Bitmap template_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("template_16x16", resourceCulture); } }
        /// <summary>
        /// text_file_16x16 keeps its underscores in the key. The lookup neither strips nor adds
        /// separators.
        /// </summary>
        internal static System.Drawing.Bitmap text_file_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("text_file_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap toc_24x24 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("toc_24x24", resourceCulture); } }
        internal static System.Drawing.Bitmap toctopic_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("toctopic_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap tools_group_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("tools_group_16x16", resourceCulture); } }
        /// <summary>
        /// topic_with_relations_deleted_16x16 and topicdeleted_16x16 are two separate keys despite
        /// their similar names.
        /// </summary>
        internal static System.Drawing.Bitmap topic_with_relations_deleted_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("topic_with_relations_deleted_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap topicdeleted_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("topicdeleted_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap topiclink_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("topiclink_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap topicproperties_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("topicproperties_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap topicproperties_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("topicproperties_32x32", resourceCulture); } }
        internal static System.Drawing.Bitmap topictobook_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("topictobook_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap topictypes_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("topictypes_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap topictypes_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("topictypes_32x32", resourceCulture); } }
        internal static System.Drawing.Bitmap twocolumns_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("twocolumns_16x16", resourceCulture); } }
        /// <summary>
        /// undo_32x32 complements Undo above only by name. No accessor links the two, and each can
        /// be absent independently.
        /// </summary>
        internal static System.Drawing.Bitmap undo_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("undo_32x32", resourceCulture); } }
        internal static System.Drawing.Bitmap unlocked_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("unlocked_16x16", resourceCulture); } }
        /// <summary>
        /// unpinned returns its own entry and does not derive anything from pinned.
        /// </summary>
        internal static System.Drawing.Bitmap unpinned { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("unpinned", resourceCulture); } }
        internal static System.Drawing.Bitmap validate_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("validate_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap variable_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("variable_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap variable_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("variable_32x32", resourceCulture); } }
        internal static System.Drawing.Bitmap view_group_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("view_group_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap viewpendingchanges_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("viewpendingchanges_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap viewtarget_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("viewtarget_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap viewtarget_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("viewtarget_32x32", resourceCulture); } }
        /// <summary>
        /// warning_16x16 is a different key from Warning above. Case and suffix both take part in
        /// the match.
        /// </summary>
        internal static System.Drawing.Bitmap warning_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("warning_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap webrepository_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("webrepository_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap webrepository_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("webrepository_32x32", resourceCulture); } }
        internal static System.Drawing.Bitmap windows_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("windows_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap windows_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("windows_32x32", resourceCulture); } }
        internal static System.Drawing.Bitmap winhelp_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("winhelp_16x16", resourceCulture); } }
        internal static System.Drawing.Bitmap winhelp_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("winhelp_32x32", resourceCulture); } }
        /// <summary>
        /// xhtmldocs_48x48 is the only key with this suffix in the list, and the cast accepts
        /// whatever size the stored image has.
        /// </summary>
        internal static System.Drawing.Bitmap xhtmldocs_48x48 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("xhtmldocs_48x48", resourceCulture); } }
        internal static System.Drawing.Bitmap xml_32x32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("xml_32x32", resourceCulture); } }
        /// <summary>
        /// The last accessor in this listing. A key without a property here can still be read by
        /// calling ResourceManager.GetObject or GetString directly.
        /// </summary>
        internal static System.Drawing.Bitmap zoom_16x16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("zoom_16x16", resourceCulture); } }
    }
}
