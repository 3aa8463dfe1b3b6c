using Word = Microsoft.Office.Interop.Word;
using C1.DocToHelp.Utils;

namespace C1.DocToHelp.RTFConverter
{
    internal partial class Glossary
    {
        /// <summary>
        /// Starts the glossary document: D2HML styles, the glossary styles and the "Glossary of
        /// Terms" heading topic.
        /// </summary>
        private void CreateGlossaryDoc(Word.Application word)
        {
            object visible = false;
            _document = word.Documents.Add(ref RTFConst.Optional, ref RTFConst.False, ref RTFConst.Optional, ref visible);
            RTFConverter.CreateD2HStyles(_document, _hpjProject);
            FormatGlossaryStyles();

            _range = _document.Range(ref RTFConst.Optional, ref RTFConst.Optional);
            _range.Text = RTFConst.TopicType.GlossaryOfTerms;
            WordUtils.ChangeParagraphStyle(_range, RTFConst.Style.Heading1);
            _rtfTopics.Add(CreateHeaderTopic());
        }

        /// <summary>
        /// Adds a term: its heading (a topic) and its definition below it.
        /// </summary>
        private void WriteTerm(string name, string definition)
        {
            _range = NewParagraph(name, RTFConst.Style.GlossaryHeadingNoAuto);
            _rtfTopics.Add(CreateTermTopic(name));
            NewParagraph(definition.Trim(), RTFConst.Style.C1HPopupTopicText);
        }

        private Word.Range NewParagraph(string text, object style)
        {
            Word.Range range = _document.Range(ref RTFConst.Optional, ref RTFConst.Optional);
            range.InsertParagraphAfter();
            range.Collapse(ref RTFConst.CollapseEnd);
            range.InsertAfter(text);
            WordUtils.ChangeParagraphStyle(range, style);
            return range;
        }
    }
}
