// Stand-in for the word processor's automation library (Word's object model, which the converter
// also names D2H.Interop.Word and Calrezo.DocToHelpAddIn.Word). Word is a host that can't run here:
// the object model holds only the members the project calls, over a plain document model
// (Document.cs: text runs with their character formatting, paragraphs with their style, page breaks,
// footnotes, comments, styles and variables), read from and written as RTF (Rtf.cs) and Open XML
// (OpenXml.cs), saved as HTML (Html.cs). ApplicationClass is the word processor: it opens, adds, saves,
// compares and closes documents, copies styles between files and runs the one macro of the add-in that
// the project calls (Application.cs); the main program creates it by its program id and calls it by name.
using System;
using System.Collections;

namespace Microsoft.Office.Interop.Word
{
	/// <summary>
	/// Declares, with no implementation, the part of Word's automation object model that the
	/// program compiles against, as enums and interfaces only. Each enum keeps just a few of Word's
	/// members, and each interface just some of its members, so any other member of the object
	/// model is absent here. The types chain as in Word. Application gives Documents, whose Add and
	/// Open return a Document. A Document hands out Ranges directly or through StoryRanges, and a
	/// Range reaches its Font, Find, Paragraphs, Comments and Footnotes. Styles and Variables are
	/// looked up through Item(ref object). Optional arguments are passed as ref object, as in
	/// Word's interop assembly.
	/// </summary>
	public enum WdAnimation { wdAnimationNone = 0 }
	public enum WdBuiltinStyle { wdStyleNormal = -1, wdStyleHeading1 = -2, wdStyleHeading2 = -3, wdStyleHeading3 = -4, wdStyleHeading4 = -5, wdStyleHeading5 = -6, wdStyleDefaultParagraphFont = -66 }
	public enum WdCollapseDirection { wdCollapseEnd = 0, wdCollapseStart = 1 }
	public enum WdColor { wdColorBlack = 0 }
	public enum WdDefaultFilePath { wdUserTemplatesPath = 2 }
	public enum WdLineSpacing { wdLineSpaceSingle = 0 }
	public enum WdOrganizerObject { wdOrganizerObjectStyles = 0 }
	public enum WdOutlineLevel { wdOutlineLevelBodyText = 10 }
	public enum WdParagraphAlignment { wdAlignParagraphLeft = 0 }
	public enum WdReplace { wdReplaceAll = 2 }
	public enum WdSaveFormat { wdFormatDocument = 0, wdFormatXML = 11 }
	public enum WdSaveOptions { wdDoNotSaveChanges = 0 }
	public enum WdStoryType { wdMainTextStory = 1 }
	public enum WdStyleType { wdStyleTypeParagraph = 1, wdStyleTypeCharacter = 2 }
	public enum WdUnderline { wdUnderlineNone = 0, wdUnderlineSingle = 1, wdUnderlineDouble = 3 }
	public enum WdViewType { wdNormalView = 1 }
	public enum WdFindWrap { wdFindStop = 0 }

	public interface Application
	{
		Documents Documents { get; }
		Options Options { get; }
		string UserName { get; set; }
		string UserInitials { get; set; }
		Selection Selection { get; }
		string CleanString(string String);
		void OrganizerCopy(string Source, string Destination, string Name, WdOrganizerObject Object);
		void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument);
		object Run(string MacroName, ref object varg1, ref object varg2, ref object varg3, ref object varg4, ref object varg5, ref object varg6, ref object varg7, ref object varg8, ref object varg9, ref object varg10, ref object varg11, ref object varg12, ref object varg13, ref object varg14, ref object varg15, ref object varg16, ref object varg17, ref object varg18, ref object varg19, ref object varg20, ref object varg21, ref object varg22, ref object varg23, ref object varg24, ref object varg25, ref object varg26, ref object varg27);
	}
	public interface Documents
	{
		Document Add(ref object Template, ref object NewTemplate, ref object DocumentType, ref object Visible);
		Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles, ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument, ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible, ref object OpenAndRepair, ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform);
	}
	public interface Options { string get_DefaultFilePath(WdDefaultFilePath Path); }
	public interface _Document { Range Range(ref object Start, ref object End); }
	public interface Selection { int Delete(ref object Unit, ref object Count); }
	public interface Document : _Document
	{
		string Name { get; }
		string FullName { get; }
		string Path { get; }
		Window ActiveWindow { get; }
		Endnotes Endnotes { get; }
		StoryRanges StoryRanges { get; }
		Styles Styles { get; }
		Variables Variables { get; }
		void SaveAs(ref object FileName, ref object FileFormat, ref object LockComments, ref object Password, ref object AddToRecentFiles, ref object WritePassword, ref object ReadOnlyRecommended, ref object EmbedTrueTypeFonts, ref object SaveNativePictureFormat, ref object SaveFormsData, ref object SaveAsAOCELetter);
		void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument);
	}
	public interface Window { View View { get; } }
	public interface View { WdViewType Type { get; set; } }
	public interface StoryRanges { Range Item(WdStoryType Index); }
	public interface Range
	{
		Application Application { get; }
		object Parent { get; }
		int Start { get; set; }
		int End { get; set; }
		string Text { get; set; }
		Range FormattedText { get; set; }
		Font Font { get; set; }
		Find Find { get; }
		Paragraphs Paragraphs { get; }
		ListParagraphs ListParagraphs { get; }
		ListFormat ListFormat { get; }
		Comments Comments { get; }
		Footnotes Footnotes { get; }
		TextRetrievalMode TextRetrievalMode { get; set; }
		Range Duplicate { get; }
		WdUnderline Underline { get; set; }
		object Style { get; set; }
		InlineShapes InlineShapes { get; }
		void InsertAfter(string Text);
		void InsertParagraphAfter();
		void Collapse(ref object Direction);
		int Delete(ref object Unit, ref object Count);
		void Select();
		void SetRange(int Start, int End);
	}
	public interface Paragraphs : IEnumerable
	{
		int Count { get; }
		Paragraph First { get; }
		Paragraph Last { get; }
		Paragraph this[int Index] { get; }
	}
	public interface ListParagraphs : IEnumerable { int Count { get; } }
	public interface ListFormat { string ListString { get; } }
	public interface Paragraph
	{
		Range Range { get; }
		ParagraphFormat Format { get; set; }
		object Parent { get; }
		object Style { get; set; }
	}
	public interface ParagraphFormat
	{
		WdParagraphAlignment Alignment { get; set; }
		float FirstLineIndent { get; set; }
		float LeftIndent { get; set; }
		float RightIndent { get; set; }
		float SpaceBefore { get; set; }
		float SpaceAfter { get; set; }
		float LineSpacing { get; set; }
		WdLineSpacing LineSpacingRule { get; set; }
		int KeepTogether { get; set; }
		int KeepWithNext { get; set; }
		int PageBreakBefore { get; set; }
		int WidowControl { get; set; }
		TabStops TabStops { get; set; }
		WdOutlineLevel OutlineLevel { get; set; }
	}
	public interface TabStops : IEnumerable { TabStop Add(float Position, ref object Alignment, ref object Leader); void ClearAll(); }
	public interface TabStop
	{
		float Position { get; }
		int Alignment { get; set; }
		int Leader { get; set; }
		bool CustomTab { get; }
		void Clear();
	}
	public interface Font
	{
		string Name { get; set; }
		float Size { get; set; }
		int Bold { get; set; }
		int Italic { get; set; }
		WdUnderline Underline { get; set; }
		WdColor Color { get; set; }
		int Hidden { get; set; }
		int SmallCaps { get; set; }
		int StrikeThrough { get; set; }
		int DoubleStrikeThrough { get; set; }
		int Outline { get; set; }
		WdAnimation Animation { get; set; }
		void Reset();
	}
	public interface Find
	{
		Font Font { get; set; }
		bool Format { get; set; }
		object Style { get; set; }
		string Text { get; set; }
		bool Forward { get; set; }
		WdFindWrap Wrap { get; set; }
		bool MatchWildcards { get; set; }
		void ClearFormatting();
		bool Execute(ref object FindText, ref object MatchCase, ref object MatchWholeWord, ref object MatchWildcards, ref object MatchSoundsLike, ref object MatchAllWordForms, ref object Forward, ref object Wrap, ref object Format, ref object ReplaceWith, ref object Replace, ref object MatchKashida, ref object MatchDiacritics, ref object MatchAlefHamza, ref object MatchControl);
	}
	public interface Styles : IEnumerable
	{
		int Count { get; }
		Style Item(ref object Index);
		Style Add(string Name, ref object Type);
	}
	public interface Style
	{
		string NameLocal { get; set; }
		bool BuiltIn { get; }
		WdStyleType Type { get; }
		Font Font { get; set; }
		ParagraphFormat ParagraphFormat { get; set; }
		object NextParagraphStyle { get; set; }
		object BaseStyle { get; set; }
		void LinkToListTemplate(object ListTemplate, ref object ListLevelNumber);
	}
	public interface Comments : IEnumerable { int Count { get; } Comment this[int Index] { get; } Comment Add(Range Range, ref object Text); }
	public interface Comment
	{
		string Author { get; set; }
		string Initial { get; set; }
		Range Range { get; }
		Range Scope { get; }
		void Delete();
	}
	public interface Footnotes : IEnumerable { int Count { get; } Footnote this[int Index] { get; } }
	public interface Footnote
	{
		Range Range { get; }
		Range Reference { get; }
		void Delete();
	}
	public interface Endnotes : IEnumerable { int Count { get; } void Convert(); }
	public interface TextRetrievalMode
	{
		bool IncludeFieldCodes { get; set; }
		bool IncludeHiddenText { get; set; }
	}
	public interface Variables : IEnumerable
	{
		int Count { get; }
		Variable Item(ref object Index);
		Variable Add(string Name, ref object Value);
	}
	public interface Variable
	{
		int Index { get; }
		string Value { get; set; }
		void Delete();
	}
	public interface Bookmark { }
	public interface InlineShapes { InlineShape AddPicture(string FileName, ref object LinkToFile, ref object SaveWithDocument, ref object Range); }
	public interface InlineShape { }
}
