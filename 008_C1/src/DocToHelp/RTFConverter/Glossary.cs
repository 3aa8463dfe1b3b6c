/*
 * Builds a glossary Word document from a text file that shares the project's path but has a .glo
 * extension, where each "name = term" line is followed by a definition line. Convert picks a free
 * document name and registers it with both projects, then reads the file term by term. It creates
 * the Word document only when the first usable term appears and writes each term into it. At the
 * end it adds the collected topics to the project, then saves and closes the document. Any
 * exception along the way becomes a single project warning, so a bad glossary does not stop the
 * rest of the conversion.
 */
using System;
using System.IO;

using Word = Microsoft.Office.Interop.Word;


using RHBuildTag = C1.DocToHelp.RTFConverter.RHBuildTag;

using C1.DocToHelp.Utils;



namespace C1.DocToHelp.RTFConverter
{
    internal partial class Glossary
    {
        private HPJProject _hpjProject;
        private D2HProject _d2hProject;
        private Word.Document _document;
        private Word.Range _range;
        private RTFFile _rtfFile;
        /// <summary>
        /// Next topic order value: each header or term topic takes it and then increments it, so
        /// topics get sequential order numbers.
        /// </summary>
        private int _order;

        /// <summary>
        /// Topics gathered while terms are written; they are handed to the project in one AddTopics
        /// call after the whole file has been read.
        /// </summary>
        private RTFTopics _rtfTopics = new RTFTopics();

        internal Glossary(HPJProject hpjProject)
        {
            _hpjProject = hpjProject;
            _d2hProject = _hpjProject.D2HProject;
        }

        internal void Convert(Word.Application word)
        {
            try
            {
                string glsFileName = System.IO.Path.ChangeExtension(_hpjProject.FullName, ".glo");
                if (!System.IO.File.Exists(glsFileName))
                {
                    return; // if the glossary file does not exist -> we should not convert it
                }

                // create Glossary.doc
                object glossaryPath = CreateGlossary();
                // The path is held as an object because Word's SaveAs takes it by reference. This
                // finally saves and closes the document even when reading the file throws.
                try
                {
                    // term regex
                    System.Text.RegularExpressions.Regex termRegex =
                        new System.Text.RegularExpressions.Regex(@"^\s*name\s*=\s*(?<name>.{1,})",
                        System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled);

                    System.IO.StreamReader glsFile = null;
                    try
                    {
                        glsFile = new System.IO.StreamReader(glsFileName, System.Text.Encoding.Default);
                        // write all terms to the Glossary.doc
                        while (true)
                        {
                            string term = glsFile.ReadLine();
                            if (term == null)
                            {
                                break;
                            }
                            // Only lines matching "name = ..." start a term, and every other line
                            // is ignored. The match ignores case and allows spaces around the
                            // equals sign: "  NAME = Widget " captures "Widget ", which is trimmed
                            // to "Widget".
                            System.Text.RegularExpressions.Match match = termRegex.Match(term);
                            if (match.Success)
                            {
                                string termName = match.Groups["name"].Captures[0].Value;
                                // The line right after a name line is always taken as the
                                // definition, even if it is blank or itself looks like a name
                                // line. A name line at the end of the file ends the loop without
                                // writing that term.
                                string termDefinition = glsFile.ReadLine(); // read definition
                                if (termDefinition == null)
                                {
                                    break;
                                }
                                termName = termName.Trim();
                                // A name made only of spaces is dropped, but its definition line
                                // has already been consumed.
                                if (termName.Length == 0)
                                {
                                    continue;
                                }
                                // create the Document here, only when the first term has been extracted
                                if (_document == null)
                                {
                                    // Because the document is created only here, a glossary file
                                    // with no usable terms leaves _document null, and
                                    // CloseGlossaryDoc then saves nothing.
                                    CreateGlossaryDoc(word);
                                }
                                // write glossary term
                                WriteTerm(termName, termDefinition);
                            }
                        }

                        // add Glossary.rtf file to the TOPICS collection
                        _d2hProject.AddTopics(_rtfTopics, _rtfFile.Id);
                    }
                    finally
                    {
                        if (glsFile != null) glsFile.Close();
                    }
                }
                finally
                {
                    // close
                    CloseGlossaryDoc(glossaryPath);
                }
            }
            catch (Exception e)
            {
                // The exception message is put into the warning; by this point the finally blocks
                // have already run.
                _hpjProject.AddWarning(string.Format(RTFConst.Warning.ErrorConvertGlossary, e.Message));
            }
        }

        /// <summary>
        /// Tries Glossary.doc, then Glossary_1.doc, Glossary_2.doc and so on, and stops at the
        /// first name with no existing file in the Word source folder.
        /// </summary>
        private string CreateGlossary()
        {
            string file;
            int i = 0;

            while (true)
            {
                file = "Glossary" + (i == 0 ? string.Empty : "_" + i.ToString()) + ".doc";
                string acceptedPath = _d2hProject.GetAbsPathInWordSource(file);
                if (!File.Exists(acceptedPath))
                {
                    break;
                }

                ++i;
            }

            // The file is registered before any term is read, so it is added to the project even
            // when the glossary turns out to hold no terms. A failed AddGlossary only adds a
            // warning, and the method still returns the destination used as the save path.
            _rtfFile = _hpjProject.Files.Add(file, System.IO.Path.Combine(_d2hProject.WordSourceDir, file));
            if (!_d2hProject.AddGlossary(_rtfFile))
            {
                _hpjProject.AddWarning(RTFConst.Warning.ErrorCreateGlossary);
            }

            return _rtfFile.Destination;
        }

        private void CloseGlossaryDoc(object glossPath)
        {
            // No document means no term was written, so there is nothing to save.
            if (_document == null)
            {
                return;
            }

            // Saves in the format given by RTFConst.DocFormat, then closes without saving again,
            // since the changes were just written.
            _document.SaveAs(
                ref glossPath, ref RTFConst.DocFormat, ref RTFConst.Optional, ref RTFConst.Optional, ref RTFConst.False, ref RTFConst.Optional,
                ref RTFConst.Optional, ref RTFConst.Optional, ref RTFConst.Optional, ref RTFConst.Optional, ref RTFConst.Optional);
            _document.Close(ref RTFConst.False, ref RTFConst.Optional, ref RTFConst.Optional);
        }

        /// <summary>
        /// Heading styles get a 5.75 point left indent, 6 points after and bold on (-1 is Word's
        /// true). Body styles get a 6 point indent, no space after, bold off and a single tab stop
        /// at 6 points.
        /// </summary>
        private void FormatGlossaryStyles()
        {
            FormatStyle(_document.Styles.Item(ref RTFConst.Style.Heading1), 5.75f, 6f, -1);
            FormatStyle(_document.Styles.Item(ref RTFConst.Style.GlossaryHeading), 5.75f, 6f, -1);
            FormatStyle(_document.Styles.Item(ref RTFConst.Style.GlossaryHeadingNoAuto), 5.75f, 6f, -1);
            FormatStyle(_document.Styles.Item(ref RTFConst.Style.Normal), 6, 0, 0, 6f);
            FormatStyle(_document.Styles.Item(ref RTFConst.Style.C1HPopupTopicText), 6, 0, 0, 6f);
        }

        /// <summary>
        /// Resets a style to a fixed look: left-aligned, single-spaced, 8 point black Arial,
        /// first-line indent 0, right indent 6.5 and 4 points before. The tab stops are cleared and
        /// replaced by those passed in. Any failure while setting these properties is ignored,
        /// which can leave the style only partly formatted.
        /// </summary>
        private void FormatStyle(Word.Style style, float leftIndent, float spaceAfter, int bold, params float[] tabs)
        {
            try
            {
                Word.ParagraphFormat pf = style.ParagraphFormat;
                pf.LeftIndent = leftIndent;
                pf.SpaceAfter = spaceAfter;
                pf.Alignment = Word.WdParagraphAlignment.wdAlignParagraphLeft;
                pf.LineSpacingRule = Word.WdLineSpacing.wdLineSpaceSingle;
                pf.FirstLineIndent = 0.0f;
                pf.RightIndent = 6.5f;
                pf.SpaceBefore = 4;
                pf.PageBreakBefore = 0;
                pf.KeepTogether = 0;
                pf.KeepWithNext = 0;
                pf.WidowControl = 0;
                pf.TabStops.ClearAll();
                foreach (float tab in tabs)
                {
                    pf.TabStops.Add(tab, ref RTFConst.Optional, ref RTFConst.Optional);
                }

                Word.Font font = style.Font;
                font.Bold = bold;
                font.Animation = Word.WdAnimation.wdAnimationNone;
                font.Underline = Word.WdUnderline.wdUnderlineNone;
                font.Color = Word.WdColor.wdColorBlack;
                font.Name = "Arial";
                font.Size = 8;
                font.Hidden = 0;
                font.Italic = 0;
                font.Outline = 0;
                font.SmallCaps = 0;
                font.StrikeThrough = 0;
                font.DoubleStrikeThrough = 0;

                // Passing null unlinks the style from any list template.
                style.LinkToListTemplate(null, ref RTFConst.Optional);
            }
            catch
            {
            }
        }

        private RTFTopic CreateHeaderTopic()
        {
            // The topic is built from the first paragraph of _range, so _range must sit on the
            // heading paragraph before this is called.
            RTFTopic topic = new RTFTopic(_range.Paragraphs.First, _hpjProject);
            topic.Convert(null);
            // Swaps in the project's style entry with the same name; the lookup ignores case and
            // gives null when the project has no such style.
            topic.Style = _d2hProject.Styles[topic.Style.Name];
            topic.TopicType = _d2hProject.SpecialTypes["Glossary of Terms"];
            topic.LinkTags.Add(D2HProject.ToLinkTag("Glossary of Terms"));
            topic.Order = _order++;
            return topic;
        }

        private RTFTopic CreateTermTopic(string term)
        {
            RTFTopic topic = new RTFTopic(_range.Paragraphs.First, _hpjProject);
            topic.Convert(null);
            // Term topics always use the no-auto glossary heading style, whatever style the
            // paragraph itself carries.
            topic.Style = _d2hProject.Styles[(string)RTFConst.Style.GlossaryHeadingNoAuto];
            topic.TopicType = _d2hProject.SpecialTypes["Glossary Term Definition"];
            topic.AddLinkTag(GetLinkTag(term));
            topic.Order = _order++;
            return topic;
        }

        /// <summary>
        /// Keeps letters and digits and replaces every other character with its lowercase hex code:
        /// "Foo bar-1" gives "RhGlossDef_Foo20bar2d1".
        /// </summary>
        private string GetLinkTag(string term)
        {
            string linkTag = "RhGlossDef_";
            foreach (char ch in term)
            {
                if (char.IsLetterOrDigit(ch))
                {
                    linkTag += ch;
                }
                else
                {
                    linkTag += ((uint)ch).ToString("x");
                }
            }

            return linkTag;            
        }
    }
}
