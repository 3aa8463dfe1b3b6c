using System;
using System.Collections;
using C1.Util;
using C1.Util.Collections;
using C1.DocToHelp.CHMConverter;
using C1.DocToHelp.Utils;
using Word = Microsoft.Office.Interop.Word;

namespace C1.DocToHelp.RTFConverter
{
    /// <summary>
    /// Topic for RTFConverter
    /// </summary>
    internal partial class RTFTopic
    {
        /// <summary>
        /// Length limit checked for the title, display title, contents title and condition string.
        /// Longer values are warned about and cut.
        /// </summary>
        private const int MaxTextLength = 255;
        /// <summary>
        /// Style type given to body-text topics in ConvertTitle. It must match the value RTFTopics
        /// tests when picking a parent.
        /// </summary>
        private const int NonScrolling = 11;

        private int           _id;
        private int           _order;
        private D2HStyle      _style;
        private RTFTopic      _parent;
        /// <summary>
        /// Set by RTFTopics.Add when the following topic is added. ConvertRange uses it as the end
        /// of this topic's range.
        /// </summary>
        private RTFTopic      _next;
        private IFeedback     _feedback;
        private bool          _isDefault;
        private Word.Paragraph _paragraph;

        private string  _title         = string.Empty;
        private string  _displayTitle  = string.Empty;
        private string  _contentsTitle = string.Empty;

        private Macros      _macros      = new Macros();	
        private ArrayList   _groups      = new ArrayList();
        private ArrayList   _keywords    = new ArrayList();
        private StringList  _linkTags    = new StringList();
        private StringList  _userTags    = new StringList();
        private ArrayList   _contextIds  = new ArrayList();
        private ArrayList   _attributes  = new ArrayList();
        private TopicType   _topicType   = new TopicType();

        internal RTFTopic(Word.Paragraph paragraph, IFeedback feedback) 
        {
            _feedback  = feedback;
            _paragraph = paragraph;
        }

		#region Internal Properties

        internal string Title 
        {
			get 
            {
                return _title;
			}
		}

        internal bool IsDefault 
        {
            get 
            {
                return _isDefault;
			}
		}

        internal Macros Macros 
        {
            get 
            {
                return _macros;
			}
		}

        internal ArrayList Groups 
        {
            get 
            {
                return _groups;
			}
		}

        internal ArrayList Keywords 
        {
            get 
            {
                return _keywords;
			}
		}

        internal StringList LinkTags 
        {
			get 
            {
                return _linkTags;
			}
		}

        internal StringList UserTags 
        {
			get 
            {
                return _userTags;
			}
		}

        internal ArrayList ConextIds 
        {
            get 
            {
                return _contextIds;
			}
		}

        internal ArrayList Attributes 
        {
            get 
            {
                return _attributes;
			}
		}

        internal IFeedback Feedback 
        {
            get 
            {
                return _feedback;
			}
		}

        internal Word.Paragraph Paragraph 
        {
            get 
            {
                return _paragraph;
			}
		}

        /// <summary>
        /// Character offset where this topic's paragraph begins in the document.
        /// </summary>
        internal int Start 
        {
            get 
            {
                return _paragraph.Range.Start;
			}
		}
        
		internal int Id 
		{
			get 
			{
				return _id;
			}
			set 
			{
				_id = value;
			}
		}

        internal int Order 
        {
			get 
            {
                return _order;
			}
			set 
            {
                _order = value;
			}
		}

        internal D2HStyle Style 
        {
			get 
            {
                return _style;
			}
			set 
            {
                _style = value;
			}
		}

        internal RTFTopic Next 
        {
			get 
            {
                return _next;
			}
			set 
            {
                _next = value;
			}
		}

        internal RTFTopic Parent 
        {
			get 
            {
                return _parent;
			}
			set 
            {
                _parent = value;
			}
		}

        internal TopicType TopicType 
        {
			get 
            {
                return _topicType;
			}
			set 
            {
                _topicType = value;
			}
		}

        /// <summary>
        /// Reading this property can shrink _attributes. While the prefixed string is longer than
        /// 255 characters, it drops the last attribute and rebuilds the string, warning only once.
        /// For example, a 300-character result loses attributes from the end until it fits.
        /// </summary>
        internal string Condition 
        {
            get 
            {
                bool warned = false;
                string result = string.Empty;
                while (true) 
                {
                    result = RTFConverter.ConvertAttributes(_attributes);
                    // With no attributes, the empty string is returned without the "attribute="
                    // prefix.
                    if (result == string.Empty) 
                    {
                        break;
                    }
                    result = "attribute=" + result;
                    if (result.Length <= MaxTextLength) 
                        break;
                    if (!warned) 
                    {
                        _feedback.AddWarning(string.Format(RTFConst.Warning.TrancateCondition, result));
                        warned = true;
                    }
                    _attributes.RemoveAt(_attributes.Count - 1);
                }
                return result;
			}
		}

        internal string DisplayTitle 
        {
            get 
            {
                return _displayTitle;
			}
			// An empty value is ignored. A value over 255 characters is warned about and cut with
			// TruncateForDB before it is escaped.
			set 
            {
                if (value == string.Empty) 
                    return;
                if (value.Length > MaxTextLength) 
                {
                    _feedback.AddWarning(string.Format(RTFConst.Warning.TrancateDisplayTitle, value));
                    value = _feedback.TruncateForDB(value);
                }
                try 
                {
                    AddHotspot("|displaytitle=" + Decoder.SetEscape(value), RTFConst.Style.C1HTopicProperties);
                    // Stored only after AddHotspot succeeds. If that call throws, the old display
                    // title stays and only a warning is added.
                    _displayTitle = value;
                }
                catch (Exception ex) 
                {
                    _feedback.AddWarning(string.Format(RTFConst.Warning.ErrorConvertDisplayTitle, value, ex.Message));
                }
			}
		}

        internal string ContentsTitle 
        {
            get 
            {
                return _contentsTitle;
			}
			// Same rules as DisplayTitle, but with its own hotspot key and style.
			set 
            {
                if (value == string.Empty) 
                    return;
                if (value.Length > MaxTextLength) 
                {
                    _feedback.AddWarning(string.Format(RTFConst.Warning.TrancateContentsTitle, value));
                    value = _feedback.TruncateForDB(value);
                }
                try 
                {
                    AddHotspot("|contentstitle=" + Decoder.SetEscape(value), RTFConst.Style.C1HContentsTitle);
                    _contentsTitle = value;
                }
                catch (Exception ex) 
                {
                    _feedback.AddWarning(string.Format(RTFConst.Warning.ErrorConvertContentsTitle, value, ex.Message));
                }
			}
		}
        
		#endregion

		#region Internal Members

        /// <summary>
        /// First pass, run on the paragraph's own range. Footnotes come before the title, so their
        /// text is handled before the title text is read.
        /// </summary>
        internal void Convert(ArrayList styles) 
        {
		    Word.Range range = _paragraph.Range;
            ConvertFootnotes(range);
            // A topic that starts the document or contains a page break is not mid-topic.
            _topicType.MidTopic = !ConvertPageBreak(range);
            ConvertTitle(range, styles);
            // Titles of up to 255 characters are kept as they are. Longer ones get a warning and
            // are cut.
            if (_title.Length <= MaxTextLength)
                return;
            _feedback.AddWarning(string.Format(RTFConst.Warning.TrancateTopicTitle, _title));
            _title = _feedback.TruncateForDB(_title);
        }

        /// <summary>
        /// Second pass. It needs Next to be set, so it can only run after the following topic has
        /// been added to RTFTopics.
        /// </summary>
        internal void ConvertRange() 
        {
            object start = _paragraph.Range.Start;
            // For the last topic there is no Next, so the end stays RTFConst.Optional.
            object end = RTFConst.Optional;
            if (_next != null) 
                end = _next.Paragraph.Range.Start;
            Word.Document document = (Word.Document)_paragraph.Parent;
            Word.Range range = ((Word._Document)document).Range(ref start, ref end);
            // Hidden text is included so that hidden footnote content in the range is also
            // processed.
            range.TextRetrievalMode.IncludeHiddenText = true;
            ConvertFootnotes(range);
            // Runs after ConvertFootnotes so that any macros gathered while converting footnotes
            // are included in the hotspot.
            ConvertMacros();
        }

        private void ConvertMacros() 
        {
            // Macros of the excluded RH kind are dropped with a warning. Any remaining macros that
            // are too long are then cut, also with a warning.
            if (_macros.ExcludeRH()) 
            {
                _feedback.AddWarning(RTFConst.Warning.UnsupportedMacroRH);
            }
            if (_macros.TruncateForDB(false)) 
            {
                _feedback.AddWarning(string.Format(RTFConst.Warning.TrancateTopicMacros, _title));
            }
            string text = _macros.ToString();
            if (text == string.Empty) 
                return;
            try 
            {
                AddHotspot("|winhelpmacro=" + Decoder.SetEscape(text), RTFConst.Style.C1HTopicProperties);
            }
            catch (Exception ex) 
            {
                _feedback.AddWarning(string.Format(RTFConst.Warning.ErrorConvertMacros, text, ex.Message));
            }
        }

        /// <summary>
        /// Stores the tag normalised by D2HProject.ToLinkTag, once per topic. If normalising
        /// changed the text, the original form is also kept in UserTags so RTFTopics can index it
        /// too.
        /// </summary>
        internal void AddLinkTag(string linkTag) 
        {
            string tag = D2HProject.ToLinkTag(linkTag);
            if (!_linkTags.Contains(tag, true)) 
            {
                try 
                {
                    AddHotspot("|linktag=" + Decoder.SetEscape(tag), RTFConst.Style.C1HLinkTagInvisible);
                    _linkTags.Add(tag);
                }
                catch (Exception ex) 
                {
                    _feedback.AddWarning(string.Format(RTFConst.Warning.ErrorConvertTopicID, linkTag, ex.Message));
                }
            }
            if (!tag.Equals(linkTag) && !_userTags.Contains(linkTag, true))
                _userTags.Add(linkTag);
        }

        /// <summary>
        /// A context id that is already present is skipped, so each id produces at most one
        /// hotspot.
        /// </summary>
        internal void AddContextId(int id) 
        {
            if (_contextIds.Contains(id)) 
                return;
            try 
            {
                AddHotspot("|contextid=" + id.ToString(), RTFConst.Style.C1HContextId);
                _contextIds.Add(id);
            } 
            catch (Exception ex) 
            {
                _feedback.AddWarning(string.Format(RTFConst.Warning.ErrorConvertContextID, id.ToString(), ex.Message));
            }
        }

        /// <summary>
        /// Only attributes not already on the topic are written, as one hotspot. The pattern is the
        /// same in AddGroups and AddKeywords.
        /// </summary>
        internal void AddAttributes(string text) 
        {
            ArrayList attributes = RTFConverter.ListToArray(text);
            attributes = FilterDuplicates(attributes, _attributes);
            if (attributes.Count == 0) 
                return;
            try 
            {
                AddHotspot("|attribute=" + RTFConverter.ConvertAttributes(attributes), RTFConst.Style.C1HTopicProperties);
                _attributes.AddRange(attributes);
            }
            catch (Exception ex) 
            {
                _feedback.AddWarning(string.Format(RTFConst.Warning.ErrorConvertAttributes, text, ex.Message));
            }
        }

        internal void AddGroups(string text) 
        {
            ArrayList groups = RTFConverter.GroupsToArray(text, _feedback);
            groups = FilterDuplicates(groups, _groups);
            if (groups.Count == 0) 
                return;
            try 
            {
                AddHotspot("|group=" + RTFConverter.ConvertGroups(groups), RTFConst.Style.C1HGroupInvisible);
                _groups.AddRange(groups);
            }
            catch (Exception ex) 
            {
                _feedback.AddWarning(string.Format(RTFConst.Warning.ErrorConvertGroups, text, ex.Message));
            }
        }

        internal void AddKeywords(string text) 
        {
            ArrayList keywords = RTFConverter.KeywordsToArray(text, _feedback);
            keywords = FilterDuplicates(keywords, _keywords);
            if (keywords.Count == 0) 
                return;
            try 
            {
                AddHotspot("|keyword=" + RTFConverter.ConvertKeywords(keywords), RTFConst.Style.C1HIndexInvisible);
                _keywords.AddRange(keywords);
            }
            catch (Exception ex) 
            {
                _feedback.AddWarning(string.Format(RTFConst.Warning.ErrorConvertKeywords, text, ex.Message));
            }
        }

        internal void SetDefault() 
        {
            try 
            {
                AddHotspot("|default=true", RTFConst.Style.C1HTopicProperties);
                _isDefault = true;
            }
            catch (Exception ex) 
            {
                _feedback.AddWarning(string.Format(RTFConst.Warning.ErrorSetTopicDefault, _title, ex.Message));
            }
        }

        /// <summary>
        /// Returns the items of source that destination does not contain, using Equals. Repeats
        /// within source itself are kept, so [a, a] against an empty destination gives [a, a].
        /// </summary>
        private ArrayList FilterDuplicates(ArrayList source, ArrayList destination) 
        {
            ArrayList filter = new ArrayList();
            foreach (object item in source) 
            {
                if (destination.Contains(item)) 
                    continue;
                filter.Add(item);
            }
            return filter;
        }
		#endregion

		#region Private Members

        /// <summary>
        /// Each footnote found in the range converts itself against this topic.
        /// </summary>
        private void ConvertFootnotes(Word.Range range) 
        {
            RTFFootnotes footnotes = new RTFFootnotes(range);
            foreach (RTFFootnote footnote in footnotes) 
            {
                footnote.Convert(this);
            }
        }

        /// <summary>
        /// Returns true at document offset 0 or when the range text holds a form feed. In the
        /// form-feed case it passes a copy, collapsed to the range start, to WordUtils.DeleteRange,
        /// and any error there is ignored.
        /// </summary>
        private bool ConvertPageBreak(Word.Range range) 
        {
            if (range.Start == 0) 
                return true;
            string text = WordUtils.GetRangeText(range);
            if (text.IndexOf('\f') == -1) 
                return false;
            try 
            {
                Word.Range deleteRange = range.Duplicate;
                deleteRange.Collapse(ref RTFConst.CollapseStart);
                WordUtils.DeleteRange(deleteRange);
            }
            catch 
            {
            }
            return true;
        }

        private void ConvertTitle(Word.Range range, ArrayList styles) 
        {
            // A paragraph kept with the next one marks the topic as non-scrolling.
            _topicType.Nonscrolling = System.Convert.ToBoolean(_paragraph.Format.KeepWithNext);
            _title = GetTitle(range);
            // An empty visible title means CreateTitle builds one from the range.
            bool scrolling = (_title != string.Empty);
            if (!scrolling) 
            {
                _title = CreateTitle(range);
            }
            _style = GetStyle();
            // Only body-text paragraphs are restyled. Heading-level styles keep their outline
            // level as the type.
            if (_style.Type != (int)Word.WdOutlineLevel.wdOutlineLevelBodyText) 
                return;
            _style = ChangeStyle(styles);
            // Type 11 tells RTFTopics.GetParent to attach this topic under the current level.
            _style.Type = NonScrolling;
        }

        /// <summary>
        /// Returns the style already stored, if any. Otherwise it builds one from the paragraph
        /// style's name and outline level.
        /// </summary>
        private D2HStyle GetStyle() 
        {
            if (_style != null) 
                return _style;
			Word.Style paraStyle = (Word.Style)_paragraph.Style; 
            string name = RTFConverter.GetStyleName(paraStyle);
            int type = (int)paraStyle.ParagraphFormat.OutlineLevel;
            return new D2HStyle(name, type);
        }

        private D2HStyle ChangeStyle(ArrayList styles) 
        {
            D2HStyle oldStyle = GetStyle();
            string name = oldStyle.Name;
            // A name that already ends with the Topic suffix is reused. Otherwise the suffixed
            // style is added to the document once, recorded in styles, and applied to the
            // paragraph.
            if (name.EndsWith(RTFConst.Style.Topic)) 
                return oldStyle;
            name += RTFConst.Style.Topic;
            if (!styles.Contains(name)) 
            {
                RTFConverter.AddStyle(_paragraph, name, styles);
            }
            WordUtils.ChangeParagraphStyle(_paragraph.Range, name);
            return new D2HStyle(name, oldStyle.Type);
        }

        /// <summary>
        /// Reads the title in two passes. The first pass, with field codes and hidden text, finds
        /// leading whitespace and deletes it from the document. The second reads only the visible
        /// text.
        /// </summary>
        private string GetTitle(Word.Range range) 
        {
            Word.TextRetrievalMode textRetrievalMode = range.TextRetrievalMode;
            textRetrievalMode.IncludeFieldCodes = true;
            textRetrievalMode.IncludeHiddenText = true;
            string text = WordUtils.GetRangeText(range);
            int len1 = text.TrimStart(null).Length;
            int len2 = text.Length;
            if (len1 != len2) 
            {
                Word.Range deleteRange = range.Duplicate;
                // For example, for "  Intro", len2 is 7 and len1 is 5, so the first 2 characters
                // are deleted.
                deleteRange.End = deleteRange.Start + (len2 - len1);
                WordUtils.DeleteRange(deleteRange);
            }
            textRetrievalMode.IncludeFieldCodes = false;
            textRetrievalMode.IncludeHiddenText = false;
            text = WordUtils.GetRangeText(range);
            // Hidden text is switched back on for later readers of this range. Field codes stay
            // off.
            textRetrievalMode.IncludeHiddenText = true;
            text = text.Replace('\u0005'.ToString(), string.Empty);
            // CleanString and Trim run before the symbol replacement.
            return ReplaceSymbols(range.Application.CleanString(text).Trim());
        }

        /// <summary>
        /// Maps tabs, curly quotes and en/em dashes to plain ASCII so titles hold simple
        /// characters.
        /// </summary>
        private string ReplaceSymbols(string text) 
        {
            text = text.Replace('\t', ' ');
            text = text.Replace('‘', '`');
            text = text.Replace('’', '\'');
            text = text.Replace('“', '"');
            text = text.Replace('”', '"');
            text = text.Replace('–', '-');
            text = text.Replace('—', '-');
            return text;
        }
		#endregion
	}
}
