/*
 * Walks the comments of a Word range and picks out those whose author and initials mark them as
 * conditional build tags, wrapping each one in an RHBuildTag. Converting a tag rewrites the
 * comment in place with a new author, new initials and attribute text. When no attributes remain,
 * it deletes the comment instead. Failures become project warnings instead of exceptions.
 */
using System.Collections;

using Word = Microsoft.Office.Interop.Word;

using C1.DocToHelp.Utils;


namespace C1.DocToHelp.RTFConverter
{
    internal class RHBuildTags : IEnumerable
    {
        private Word.Range _range;

        internal RHBuildTags(Word.Range range)
        {
            _range = range;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return new RHBuildTagEnumerator(_range);
        }
    }

    internal class RHBuildTagEnumerator : IEnumerator
    {
        private Word.Range _range;
        private RHBuildTag _buildTag;
        private IEnumerator _enumerator;

        internal RHBuildTagEnumerator(Word.Range range)
        {
            _range = range;
            _buildTag = null;
            // Enumerates every comment of the range's comment collection; the scope check in
            // MoveNext decides where to stop.
            _enumerator = _range.Comments.GetEnumerator();
        }

        object IEnumerator.Current
        {
            get
            {
                return _buildTag;
            }
        }

        /// <summary>
        /// Comments that do not match are skipped by calling MoveNext again, which adds one stack
        /// frame per skipped comment.
        /// </summary>
        bool IEnumerator.MoveNext()
        {
            if (!_enumerator.MoveNext())
            {
                return false;
            }

            Word.Comment comment = (Word.Comment)_enumerator.Current;

            // Enumeration ends at the first comment whose scope runs past the end of the range,
            // even if later comments would match.
            if (comment.Scope.End > _range.End)
            {
                return false;
            }

            if (!comment.Author.Equals("Conditional Build Tags"))
            {
                return ((IEnumerator)this).MoveNext();
            }
            if (!comment.Initial.Equals("RoboHelp"))
            {
                return ((IEnumerator)this).MoveNext();
            }

            _buildTag = new RHBuildTag(comment);
            return true;
        }

        void IEnumerator.Reset()
        {
            _buildTag = null;
            _enumerator.Reset();
        }
    }

    internal class RHBuildTag
    {
        private Word.Comment _comment;

        internal RHBuildTag(Word.Comment comment)
        {
            _comment = comment;
        }

        internal void Convert(HPJProject hpjProject)
        {
            try
            {
                string commentText = WordUtils.GetRangeText(_comment.Range);
                commentText = RTFConverter.ConvertAttributes(commentText);

                // An empty result after attribute conversion leaves nothing to keep, so the
                // comment is removed rather than rewritten.
                if (commentText == string.Empty)
                {
                    _comment.Delete();
                    return;
                }

                _comment.Author = "Doc-To-Help";
                _comment.Initial = "D2HML";
                WriteCommentText(_comment, "D2HML|C1H Conditional|attribute=" + commentText);
            }
            catch
            {
                // Any failure is reported with the commented text as context. If even reading that
                // text fails, the tag is left as it is without a warning. hpjProject is used only
                // on this path.
                try
                {
                    string scopeText = WordUtils.GetRangeText(_comment.Scope);
                    hpjProject.AddWarning(string.Format(RTFConst.Warning.ErrorConvertConditionalText, scopeText));
                }
                catch
                {
                }
            }
        }

        private void WriteCommentText(Word.Comment comment, string text)
        {
            Word.Range range = comment.Range;

            try
            {
                range.Text = text;
            }
            catch
            {
                // If direct assignment fails, the existing comment content is deleted and the
                // assignment is tried once more; a second failure propagates to Convert's catch.
                WordUtils.DeleteRange(range);
                range.Text = text;
            }
        }
    }
}
