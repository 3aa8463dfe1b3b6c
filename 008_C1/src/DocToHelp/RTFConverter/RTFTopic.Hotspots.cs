using Word = Microsoft.Office.Interop.Word;

namespace C1.DocToHelp.RTFConverter
{
    internal partial class RTFTopic
    {
        /// <summary>
        /// Writes a topic property ("|keyword=...", "|contextid=..." ...) into the heading
        /// paragraph, just before its paragraph mark, in the given (hidden) character style.
        /// </summary>
        private void AddHotspot(string text, object style)
        {
            Word.Range range = _paragraph.Range.Duplicate;
            int end = range.End - 1;
            range.SetRange(end, end);
            range.InsertAfter(text);
            range.Style = style;
        }

        /// <summary>
        /// A heading without visible text takes the topic's display title, else its first link
        /// tag, as its text.
        /// </summary>
        private string CreateTitle(Word.Range range)
        {
            string title = _displayTitle;
            if (title == string.Empty && _linkTags.Count != 0)
            {
                title = _linkTags[0];
            }
            if (title == string.Empty)
            {
                title = RTFConst.TopicType.UntitledMidTopic;
            }

            Word.Range titleRange = range.Duplicate;
            titleRange.Collapse(ref RTFConst.CollapseStart);
            titleRange.InsertAfter(title);
            return title;
        }
    }
}
