/*
 * Underlines misspelled words in a C1Editor design document while the user types, and supports a
 * spell-check dialog. When a document loads, Initialize gets the MSHTML markup, display and
 * highlight services, a reusable text range, a wavy red render style and scratch pointer ranges.
 * The body is then walked word by word, and each word that C1SpellChecker rejects becomes a
 * highlight segment stored in _misspelledWords. An edit notification removes every segment that
 * touches the changed region and keeps that region pending until typing ends the word or the
 * selection leaves it. The dialog methods find the segment under the selection and act on it,
 * while FreeResources and Dispose release the COM objects.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using C1.Win.C1SpellChecker;
using C1.Win.C1Editor;
using C1.Win.C1Editor.Internal;
using C1.Win.C1Editor.Internal.HTML;
using DocToHelpUI.Properties;

namespace DocToHelpUI
{
    internal partial class XHTMLEditorActiveSpellChecker : IDisposable
    {
        /// <summary>
        /// Only stores settings and subscribes to events here; the document services are obtained
        /// later, when OnDocumentLoaded calls Initialize. The flag, ignore options and dictionary
        /// file name are kept so that OnSpellingOptionsChanged can tell whether anything relevant
        /// changed.
        /// </summary>
        public XHTMLEditorActiveSpellChecker(C1Editor editor, C1SpellChecker spellChecker)
        {
            _editor = editor;
            _spellChecker = spellChecker;
            _misspelledWords = new List<IHighlightSegment>();
            _initialized = false;
            _active = Settings.Default.SpellAsYouType;
            _ignoreOptions = _spellChecker.Options.Ignore;
            _dictionaryFileName = _spellChecker.MainDictionary.FileName;
            _browser = _editor.Design;
            _browser.OnDocumentLoaded += OnDocumentLoaded;
            _browser.OnDocumentContentReloaded += OnDocumentContentReloaded;
            _browser.OnNotifyChange += new NotifyChangeEventHandler(OnNotifyChange);
            _browser.OnNotifyExternalChange += new NotifyChangeEventHandler(OnNotifyChange);
            _browser.OnSelectionChanged += new HTMLEventHandler(OnSelectionChanged);

            // If no main form is found, option changes are never observed. Dispose removes this
            // subscription.
            var mainForm = D2HMainForm.FindMainForm();
            if (mainForm != null)
                mainForm.SpellingOptionsChanged += OnSpellingOptionsChanged;
         }

        ///
        /// Gets or sets flag that turns on and off collecting current selection
        /// during spell checking dialog appearance.
        ///
        public bool ActiveDialogMode
        {
            get { return _activeDialogMode; }
            set
            {
                // Setting the current value again does nothing. Each real switch releases and
                // clears the stored selections, so no history carries over between dialog
                // sessions.
                if (_activeDialogMode != value)
                {
                    _activeDialogMode = value;
                    foreach (var item in _selections)
                        Common.ReleaseComObject(item);

                    _selections.Clear();
                    if (_activeDialogMode)
                    {
                        _browser.OnSelectionChanged += StoreCurrentSelection;
                        _spellChecker.DictionaryChanged += SpellCheckerDictionaryChanged;
                    }
                    else
                    {
                        _browser.OnSelectionChanged -= StoreCurrentSelection;
                        _spellChecker.DictionaryChanged -= SpellCheckerDictionaryChanged;
                    }
                }
            }
        }

        ///
        /// Handles call of ignore button from spell checker dialog.
        ///
        public void MisspelledWordIgnoreHandler()
        {
            // Does nothing outside dialog mode. Any exception from the COM calls below is
            // swallowed by the empty catch.
            if (!_activeDialogMode)
                return;

            try
            {
                IHTMLTxtRange currentSelectionRange = null;
                // Skips the newest stored selection when there is more than one. For example, with
                // three stored selections indent is 2, so the scan starts at index 1 and walks
                // back to 0, taking the first range with non-empty text. With one selection it
                // starts at index 0.
                int indent = _selections.Count > 1 ? 2 : 1;
                for (int indx = _selections.Count - indent; indx >= 0; indx--)
                {
                    if (!string.IsNullOrEmpty(_selections[indx].text))
                    {
                        currentSelectionRange = _selections[indx];
                        break;
                    }
                }

                if (currentSelectionRange == null)
                    return;

                // Trims the history to a single entry and releases each removed range except the
                // chosen one, which is still used below.
                while (_selections.Count > 1)
                {
                    if (_selections[0] != currentSelectionRange)
                        Common.ReleaseComObject(_selections[0]);

                    _selections.RemoveAt(0);
                }

                using (HtmlRange currentRange = new HtmlRange(_markupServices))
                {
                    _hResult = _markupServices.MovePointersToRange(currentSelectionRange, currentRange.Start, currentRange.End);
                    if (!currentRange.IsPositioned)
                        return;

                    // Removes only the first segment whose span encloses the selection, edges
                    // included. The break matters because the list is changed while it is being
                    // enumerated.
                    foreach (IHighlightSegment segment in _misspelledWords)
                    {
                        segment.GetPointers(_tempWord.Start, _tempWord.End);
                        if (_tempWord.IsContain(currentRange))
                        {
                            _highlightServices.RemoveSegment(segment);
                            _misspelledWords.Remove(segment);
                            Common.ReleaseComObject(segment);
                            break;
                        }
                    }

                    _tempWord.Unposition();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// After a dictionary change made from the dialog, removes every highlight whose text
        /// exactly matches the current selection.
        /// </summary>
        private void SpellCheckerDictionaryChanged(object sender, EventArgs e)
        {
            if (!_activeDialogMode)
                return;

            using (HtmlRange currentRange = new HtmlRange(_markupServices))
            {                
                SetRangeBySelection(currentRange);
                if (currentRange.IsPositioned)
                {
                    _markupServices.MoveRangeToPointers(currentRange.Start, currentRange.End, _htmlTxtRange);
                    string word = _htmlTxtRange.text;
                    ClearHighlighting(word);
                }
            }
        }

        /// <summary>
        /// Appends a text range for each selection change while the dialog is active. A selection
        /// that does not yield an IHTMLTxtRange is released immediately. The list owns the stored
        /// ranges until ActiveDialogMode switches or the ignore handler trims them.
        /// </summary>
        private void StoreCurrentSelection(object sender, HTMLEventArgs e)
        {
            if (!_activeDialogMode)
                return;

            object documentSelection = _htmlDocument2.selection;
            if (documentSelection != null)
            {
                var selection = documentSelection as IHTMLSelectionObject;
                if (selection != null)
                {
                    object currentRange = selection.CreateRange();
                    if (currentRange != null)
                    {
                        var textRange = currentRange as IHTMLTxtRange;
                        if (textRange != null)
                            _selections.Add(textRange);
                        else
                            Common.ReleaseComObject(currentRange);
                    }
                }

                Common.ReleaseComObject(documentSelection);
            }
        }

        /// <summary>
        /// Picks the first segment that encloses the selection, edges included. Callers should
        /// check the result before using the single-word actions below, which all work on
        /// _currentMisspelledWord.
        /// </summary>
        public bool SetCurrentMisspelledWord()
        {
            _currentMisspelledWord = null;
            if (_misspelledWords.Count > 0)
            {
                using (HtmlRange currentRange = new HtmlRange(_markupServices))
                {
                    SetRangeBySelection(currentRange);
                    if (currentRange.IsPositioned)
                    {
                        foreach (var segment in _misspelledWords)
                        {
                            segment.GetPointers(_tempWord.Start, _tempWord.End);
                            if (_tempWord.IsContain(currentRange))
                            {
                                _currentMisspelledWord = segment;
                                break;
                            }
                        }
                    }
                }

                // _tempWord is a shared scratch range, so it is unpositioned after the scan.
                _tempWord.Unposition();
            }

            return _currentMisspelledWord != null;
        }

        public string[] GetSuggestions(int maxCount)
        {
            // The segment's current text is sent to the spell checker, and maxCount limits the
            // number of suggestions.
            MoveRangeToSegment(_currentMisspelledWord, _htmlTxtRange);
            return _spellChecker.GetSuggestions(_htmlTxtRange.text, maxCount);
        }

        // ignores all occurrences of currently selected word in this spell checker session

        public void IgnoreAll()
        {
            // Adding the word to IgnoreList affects later CheckWord calls. ClearHighlighting then
            // removes every segment with the same text, not only the current one.
            MoveRangeToSegment(_currentMisspelledWord, _htmlTxtRange);
            string word = _htmlTxtRange.text;
            _spellChecker.IgnoreList.Add(word);
            ClearHighlighting(word);
        }

        // removes highlighting for currently selected word

        public void Ignore()
        {
            // The Contains check skips segments that have already been removed from the list by
            // another handler.
            var isWordInList = _currentMisspelledWord != null && _misspelledWords.Contains(_currentMisspelledWord);
            if (isWordInList)
            {
                _highlightServices.RemoveSegment(_currentMisspelledWord);
                _misspelledWords.Remove(_currentMisspelledWord);
                Common.ReleaseComObject(_currentMisspelledWord);
            }
        }

        // changes currently misspelled word for suggestion provided

        public void ChangeToSuggestion(string suggestion)
        {
            MoveRangeToSegment(_currentMisspelledWord, _htmlTxtRange);
            // Writing the range's text replaces the segment's characters in the document. The
            // segment itself is not removed here.
            _htmlTxtRange.text = suggestion;
        }

        // adds current misspelled word to user dictionary

        public void AddToDictionary()
        {
            MoveRangeToSegment(_currentMisspelledWord, _htmlTxtRange);
            string word = _htmlTxtRange.text;
            _spellChecker.UserDictionary.AddWord(word);
            ClearHighlighting(word);
        }


        #region document operations

        // Handles events for HTML document loading and changes, respond on new selection,
        // new options set.

        private void OnSpellingOptionsChanged(object sender, EventArgs e)
        {
            // Acts only when the flag, the ignore options or the dictionary file name differs from
            // the stored value; file names are compared case-insensitively. Highlighting is then
            // cleared, and the whole document is rechecked if checking is still on.
            bool tmp = Settings.Default.SpellAsYouType;
            if (tmp != _active ||
               _ignoreOptions != _spellChecker.Options.Ignore ||
               !string.Equals(_dictionaryFileName, _spellChecker.MainDictionary.FileName, StringComparison.OrdinalIgnoreCase))
            {
                _active = tmp;
                _ignoreOptions = _spellChecker.Options.Ignore;
                _dictionaryFileName = _spellChecker.MainDictionary.FileName;

                ClearHighlighting();
                if (_active)
                    SpellCheckDocument();
            }
        }

        private void OnDocumentLoaded(object sender, EventArgs e)
        {
            // FreeResources releases the previous document's objects and segments but does not
            // empty the list, so the Clear below is required before a new check.
            FreeResources();
            Initialize();
            _misspelledWords.Clear();
            if (_active)
                SpellCheckDocument();
        }

        /// <summary>
        /// Unlike OnDocumentLoaded, this keeps the services and scratch objects from Initialize and
        /// only releases and forgets the segments, without calling RemoveSegment on them.
        /// </summary>
        private void OnDocumentContentReloaded(object sender, EventArgs e)
        {
            foreach (var segment in _misspelledWords)
                Common.ReleaseComObject(segment);

            _misspelledWords.Clear();
            if (_active)
                SpellCheckDocument();
        }


        private void OnNotifyChange(object sender, NotifyChangeEventArgs e)
        {
            if (!_active)
                return;

            // Notifications that lack either pointer are ignored.
            if (e.Pointer1 == null || e.Pointer2 == null)
                return;
            
            IHTMLElement bodyElement = _htmlDocument2.body;
            // Finds the start of the body's first word: the pointer is placed just inside the
            // body, then advanced one word. If the change begins at or before that point, the
            // range starts there instead of at Pointer1.
            _hResult = _bodyStartPointer.MoveAdjacentToElement(bodyElement, (int)ELEMENT_ADJACENCY.ELEM_ADJ_AfterBegin);
            Common.ReleaseComObject(bodyElement);

            _hResult = _bodyStartPointer.MoveUnit((int)POINTER_MOVE_UNIT.MOVE_WORD);

            bool isLeft;
            e.Pointer1.IsLeftOfOrEqualTo(_bodyStartPointer, out isLeft);

            IMarkupPointer start = isLeft ? _bodyStartPointer : e.Pointer1;
            IMarkupPointer end = e.Pointer2;

            _currentChangingRange.MoveTo(start, end);

            // Iterates backwards so that RemoveAt(i) does not shift entries still to be visited. A
            // segment is dropped when it lies inside the changed range or contains either end of
            // it, which covers every highlight the edit touches.
            for (int i = _misspelledWords.Count - 1; i >= 0; i--)
            {
                var segment = _misspelledWords[i];
                segment.GetPointers(_tempWord.Start, _tempWord.End);
                if (_currentChangingRange.IsContain(_tempWord) ||
                    _tempWord.IsContain(_currentChangingRange.Start) ||
                    _tempWord.IsContain(_currentChangingRange.End))
                {
                    _highlightServices.RemoveSegment(segment);
                    Common.ReleaseComObject(segment);
                    _misspelledWords.RemoveAt(i);
                }
            }

            _markupServices.MoveRangeToPointers(_currentChangingRange.Start, _currentChangingRange.End, _htmlTxtRange);
            string word = _htmlTxtRange.text ?? string.Empty;
            // These flags are computed on the raw change before it is widened. A single space or
            // separator, such as a space typed after "teh", sets isWhiteSpace. More than one
            // character, such as a paste, sets startGreaterThanEnd. A single typed letter sets
            // neither, so the check is deferred to OnSelectionChanged.
            bool isWhiteSpace = word.Length == 1 &&
                               (char.IsWhiteSpace(word[0]) || IsSeparator(word[0]));
            bool startGreaterThanEnd = word.Length > 1;

            // Widens the range to whole-word boundaries on both sides, so an edit in the middle of
            // a word covers the entire word.
            CorrectWordStartPointer(_currentChangingRange);
            CorrectWordEndPointer(_currentChangingRange);

            // move to second word start
            _hResult = _currentChangingRange.Start.MoveUnit((int)POINTER_MOVE_UNIT.MOVE_WORD);
            // move to first previous word start
            _hResult = _currentChangingRange.Start.MoveUnit((int)POINTER_MOVE_UNIT.MOVE_PREVIOUS_WORD);

            _markupServices.MoveRangeToPointers(_currentChangingRange.Start, _currentChangingRange.End, _htmlTxtRange);
            word = _htmlTxtRange.text ?? string.Empty;
            // Skips leading whitespace: for text "  word", count is 2, so Start moves two
            // characters forward.
            int count = word.Length - (word).TrimStart().Length;
            for (int i = 0; i < count; i++)
                _hResult = _currentChangingRange.Start.MoveUnit((int)POINTER_MOVE_UNIT.MOVE_NEXT_CHAR);
            
            // When neither flag is set, the range stays positioned as pending work for
            // OnSelectionChanged.
            if (isWhiteSpace || startGreaterThanEnd)
            {
                SpellCheckRange(_currentChangingRange);
                _currentChangingRange.Unposition();
            }

            _tempWord.Unposition();
        }

        private void OnSelectionChanged(object sender, HTMLEventArgs e)
        {
            if (!_active)
                return;

            // A pending range from OnNotifyChange is checked once the selection ends strictly to
            // its right or starts strictly to its left. A caret inside the range or exactly on its
            // edges leaves it pending.
            if (_currentChangingRange != null && _currentChangingRange.IsPositioned)
            {
                SetRangeBySelection(_tempWord);
                if (_tempWord.IsPositioned)
                {
                    bool isRight;
                    _tempWord.End.IsRightOf(_currentChangingRange.End, out isRight);
                    bool isLeft;
                    _tempWord.Start.IsLeftOf(_currentChangingRange.Start, out isLeft);
                    _tempWord.Unposition();

                    if (isRight || isLeft)
                    { 
                        SpellCheckRange(_currentChangingRange);
                        _currentChangingRange.Unposition();
                    }
                }
            }
        }

        /// <summary>
        /// Expects the document to implement the highlight, markup and display service interfaces
        /// and to have a body. The scratch ranges and pointers created here are reused by every
        /// later call until FreeResources.
        /// </summary>
        private void Initialize()
        {
            _htmlDocument2 = _browser.Document;
            _highlightServices = _htmlDocument2 as IHighlightRenderingServices;
            _markupServices = _htmlDocument2 as IMarkupServices;
            _displayServices = _htmlDocument2 as IDisplayServices;
            IHTMLBodyElement body = _htmlDocument2.body as IHTMLBodyElement;
            _htmlTxtRange = body.createTextRange();
            Common.ReleaseComObject(body);

            IHTMLDocument4 htmlDocument4 = _htmlDocument2 as IHTMLDocument4;
            _misspelledStyle = htmlDocument4.createRenderStyle(IntPtr.Zero);
            // The style draws a red wavy underline; text and background colors are given as
            // transparent.
            _misspelledStyle.defaultTextSelection = "false";
            _misspelledStyle.textDecoration = "underline";
            _misspelledStyle.textUnderlineStyle = "wave";
            _misspelledStyle.textDecorationColor = "red";
            _misspelledStyle.textBackgroundColor = "transparent";
            _misspelledStyle.textColor = "transparent";           

            _currentChangingRange = new HtmlRange(_markupServices);
            _tempWord = new HtmlRange(_markupServices);
            _tempCorrectedWord = new HtmlRange(_markupServices);
            
            _displayServices.CreateDisplayPointer(out _startDisplayPointer);
            _displayServices.CreateDisplayPointer(out _endDisplayPointer);
            _hResult = _markupServices.CreateMarkupPointer(out _tempPointer);
            _hResult = _markupServices.CreateMarkupPointer(out _bodyStartPointer);

            _initialized = true;
        }

        private void FreeResources()
        {
            // The _initialized guard makes the call do nothing before the first load and on a
            // second call.
            if (!_initialized)
                return;

            Common.ReleaseComObject(_htmlTxtRange);
            Common.ReleaseComObject(_misspelledStyle);
            _currentChangingRange.Dispose();
            _tempWord.Dispose();
            _tempCorrectedWord.Dispose();
            Common.ReleaseComObject(_startDisplayPointer);
            Common.ReleaseComObject(_endDisplayPointer);
            Common.ReleaseComObject(_tempPointer);
            Common.ReleaseComObject(_bodyStartPointer);

            foreach (var segment in _misspelledWords)
                Common.ReleaseComObject(segment);

            _initialized = false;
        }

        /// <summary>
        /// Walks from the first word until MoveRangeToNextWord reports no further move. An
        /// exception ends the walk silently and keeps the segments found so far.
        /// </summary>
        private void SpellCheckDocument()
        {
            try
            {
                if (MoveRangeToFirstWord(_tempWord))
                {
                    do
                    {
                        SpellCheckWord(_tempWord);
                    }
                    while (MoveRangeToNextWord(_tempWord));
                }

                _tempWord.Unposition();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Starts with a one-word span at the range start and checks words only while they lie
        /// inside the range. For a pending "teh cat", "teh" and "cat" are checked, and the next
        /// word, which reaches past the end, stops the loop.
        /// </summary>
        private void SpellCheckRange(HtmlRange range)
        {
            _tempWord.MoveTo(range.Start, range.Start);
            _hResult = _tempWord.End.MoveUnit((int)POINTER_MOVE_UNIT.MOVE_NEXT_WORD);
            // Widening is skipped when the word text begins with a separator.
            if (!NotExtendedWord(_tempWord))
                CorrectWordPointers(_tempWord, false, true);

            do
            {
                if (!range.IsContain(_tempWord))
                    break;

                SpellCheckWord(_tempWord);
            }
            while (MoveRangeToNextWord(_tempWord));

            _tempWord.Unposition();
        }

        private void SpellCheckWord(HtmlRange wordRange)
        {
            _hResult = _markupServices.MoveRangeToPointers(wordRange.Start, wordRange.End, _htmlTxtRange);

            bool isMisspelled = !_spellChecker.CheckWord(_htmlTxtRange.text);
            if (isMisspelled)
            {
                // AddSegment takes display pointers, so the markup positions are copied into the
                // two scratch display pointers.
                _startDisplayPointer.MoveToMarkupPointer(wordRange.Start, null);
                _endDisplayPointer.MoveToMarkupPointer(wordRange.End, null);
                IHighlightSegment segment;
                _highlightServices.AddSegment(_startDisplayPointer, _endDisplayPointer, _misspelledStyle, out segment);

                // The Contains check keeps the list free of duplicate entries for the same segment
                // object.
                if (!_misspelledWords.Contains(segment))
                    _misspelledWords.Add(segment);
            }
        }

        /// <summary>
        /// Removes and releases every segment. The list is cleared after the loop because changing
        /// it inside the foreach would throw.
        /// </summary>
        private void ClearHighlighting()
        {
            foreach (var segment in _misspelledWords)
            {
                _highlightServices.RemoveSegment(segment);
                Common.ReleaseComObject(segment);
            }

            _misspelledWords.Clear();
        }

        /// <summary>
        /// Matches are collected first and removed afterwards for the same reason. The comparison
        /// is ordinal, so "Teh" and "teh" are treated as different words.
        /// </summary>
        private void ClearHighlighting(string word)
        {
            List<IHighlightSegment> segmentsToRemove = new List<IHighlightSegment>();
            foreach (var segment in _misspelledWords)
            {
                MoveRangeToSegment(segment, _htmlTxtRange);
                if (string.Equals(word, _htmlTxtRange.text, StringComparison.Ordinal))
                    segmentsToRemove.Add(segment);
            }

            foreach (var segment in segmentsToRemove)
            {
                _highlightServices.RemoveSegment(segment);
                _misspelledWords.Remove(segment);
                Common.ReleaseComObject(segment);
            }
        }
        #endregion

        #region utils

        // Sets the range by current selection of the HTML document.

        private void SetRangeBySelection(HtmlRange range)
        {            
            // The range is unpositioned first, so when the selection is not a text range it stays
            // unpositioned and callers can test IsPositioned.
            range.Unposition();
            IHTMLSelectionObject selection = _htmlDocument2.selection as IHTMLSelectionObject;
            object documentSelection = selection.CreateRange();
            IHTMLTxtRange htmlTxtRange = documentSelection as IHTMLTxtRange;
            if (htmlTxtRange != null)
                _hResult = _markupServices.MovePointersToRange(htmlTxtRange, range.Start, range.End);

            Common.ReleaseComObject(documentSelection);
            Common.ReleaseComObject(selection);
        }


        /// <summary>
        /// A null segment leaves the text range where it was. Uses and then unpositions _tempWord,
        /// so it must not run while _tempWord holds a word being walked.
        /// </summary>
        private void MoveRangeToSegment(IHighlightSegment segment, IHTMLTxtRange range)
        {
            if (segment != null)
            {
                segment.GetPointers(_tempWord.Start, _tempWord.End);
                _markupServices.MoveRangeToPointers(_tempWord.Start, _tempWord.End, range);
                _tempWord.Unposition();
            }
        }

        /// <summary>
        /// Returns false when no word follows the body start, judged by a non-zero HRESULT. The end
        /// is placed one word after the start and then widened to cover compound tokens.
        /// </summary>
        private bool MoveRangeToFirstWord(HtmlRange range)
        {
            IHTMLElement bodyElement = _htmlDocument2.body;
            _hResult = range.Start.MoveAdjacentToElement(bodyElement, (int)ELEMENT_ADJACENCY.ELEM_ADJ_AfterBegin);
            Common.ReleaseComObject(bodyElement);
            _hResult = range.Start.MoveUnit((int)POINTER_MOVE_UNIT.MOVE_WORD);

            if (_hResult != 0)
                return false;

            range.End.MoveToPointer(range.Start);
            _hResult = range.End.MoveUnit((int)POINTER_MOVE_UNIT.MOVE_NEXT_WORD);
            bool result = _hResult == 0;                        

            if (result && !NotExtendedWord(range))
                CorrectWordPointers(range, false, true);

            return result;
        }

        /// <summary>
        /// Start advances one word. If it is still left of the old End, because a widened span such
        /// as an address covers several MSHTML words, Start jumps to End, steps back one word and
        /// forward one, so the next word does not begin inside the widened span. Returns true if
        /// either the start move or the end move succeeded.
        /// </summary>
        private bool MoveRangeToNextWord(HtmlRange range)
        {
            int prevResult = range.Start.MoveUnit((int)POINTER_MOVE_UNIT.MOVE_WORD);
            bool isLeft;
            range.Start.IsLeftOf(range.End, out isLeft);
            if (isLeft)
            {
                _hResult = range.Start.MoveToPointer(range.End);
                range.Start.MoveUnit((int)POINTER_MOVE_UNIT.MOVE_PREVIOUS_WORD);
                prevResult = range.Start.MoveUnit((int)POINTER_MOVE_UNIT.MOVE_WORD);
            }
            
            int nextResult = range.End.MoveUnit((int)POINTER_MOVE_UNIT.MOVE_NEXT_WORD);
            bool result = (prevResult == 0 || nextResult == 0);
            if (result && !NotExtendedWord(range))
            {
                CorrectWordPointers(range, false, true);
            }

            return result;
        }        

        /// <summary>
        /// Extends the end one word at a time while the character after it is not whitespace or a
        /// separator. A punctuation mark is crossed only when the character after it is also a word
        /// character. For "e-mail", '-' is followed by 'm', so the end extends. For "end. ", '.' is
        /// followed by a space, so it stops. On an exception the end is reset to one word after the
        /// start.
        /// </summary>
        private void CorrectWordEndPointer(HtmlRange wordRange)
        {
            try
            { 
                for (_hResult = _markupServices.MoveRangeToPointers(wordRange.End, wordRange.End, _htmlTxtRange); ; _hResult = _markupServices.MoveRangeToPointers(wordRange.End, wordRange.End, _htmlTxtRange))
                {
                    int result = _htmlTxtRange.moveEnd("character", 1);
                    if (result == 0)
                        break;
                    
                    string text = _htmlTxtRange.text;
                    if (string.IsNullOrEmpty(text) || char.IsWhiteSpace(text[0]) || IsSeparator(text[0]))
                        break;

                    if (char.IsPunctuation(text[0]))
                    {
                        result = _htmlTxtRange.moveEnd("character", 1);
                        if (result == 0)
                            break;

                        text = _htmlTxtRange.text;
                        if (text.Length == 1 || text.Length > 2 || char.IsWhiteSpace(text[1]) || IsSeparator(text[1]))
                            break;
                    }

                    _hResult = wordRange.End.MoveUnit((int)POINTER_MOVE_UNIT.MOVE_NEXT_WORD);
                    if (_hResult != 0)
                        break;
                }
            } 
            catch
            {
                wordRange.End.MoveToPointer(wordRange.Start);
                wordRange.End.MoveUnit((int)POINTER_MOVE_UNIT.MOVE_NEXT_WORD);
            }
        }

        /// <summary>
        /// Mirrors the end correction: it looks at one character to the left and has no punctuation
        /// look-ahead. On an exception the start is reset to one word before the end.
        /// </summary>
        private void CorrectWordStartPointer(HtmlRange wordRange)
        {
            try
            {
                for (_hResult = _markupServices.MoveRangeToPointers(wordRange.Start, wordRange.Start, _htmlTxtRange); ;  _hResult = _markupServices.MoveRangeToPointers(wordRange.Start, wordRange.Start, _htmlTxtRange))
                {
                    int result = _htmlTxtRange.moveStart("character", -1);
                    if (result == 0)
                        break;
                    
                    string text = _htmlTxtRange.text;
                    if (string.IsNullOrEmpty(text) || char.IsWhiteSpace(text[0]) || IsSeparator(text[0]))
                        break;

                    _hResult = wordRange.Start.MoveUnit((int)POINTER_MOVE_UNIT.MOVE_PREVIOUS_WORD);
                    if (_hResult != 0)
                        break;
                }
            }
            catch
            {
                wordRange.Start.MoveToPointer(wordRange.End);
                wordRange.Start.MoveUnit((int)POINTER_MOVE_UNIT.MOVE_PREVIOUS_WORD);
            }
        }

        /// <summary>
        /// Widening is done on the _tempCorrectedWord copy and applied only when IsValidWord
        /// accepts the result. The finally block always unpositions the copy.
        /// </summary>
        private void CorrectWordPointers(HtmlRange wordRange, bool correctStart, bool correctEnd)
        {
            if (!correctStart && !correctEnd)
                return;

            _tempCorrectedWord.MoveTo(wordRange);
            try 
            { 
                if (correctStart)
                    CorrectWordStartPointer(_tempCorrectedWord);

                if (correctEnd)
                    CorrectWordEndPointer(_tempCorrectedWord);

                if (IsValidWord(_tempCorrectedWord))
                    wordRange.MoveTo(_tempCorrectedWord);
            }
            finally
            { 
                _tempCorrectedWord.Unposition();
            }
        }

        /// <summary>
        /// Decides whether a widened token stands as one word. ".net" starts with a special
        /// character and is rejected. "x.yz" contains '.' and fully matches _urlRule, so it is
        /// accepted. "well-known" has a hyphen but none of the other special characters, so it is
        /// rejected and the narrower range is kept. "a_b" goes to the else branch, where '_' makes
        /// it accepted. Empty text is rejected.
        /// </summary>
        private bool IsValidWord(HtmlRange wordRange)
        {
            bool result = false;
            _hResult = _markupServices.MoveRangeToPointers(wordRange.Start, wordRange.End, _htmlTxtRange);
            string word = _htmlTxtRange.text;
            if (!string.IsNullOrEmpty(word))
            {
                if (word.IndexOfAny(_specialChars.ToArray()) == 0) // first letter is special char
                { 
                    result = false;
                }
                else
                {
                    // forms like an E-mail address or a URL
                    if (word.IndexOfAny(new char[] { '.', '@', '\\', '/', ':' }) > 0)
                    {
                        // e-mail
                        Match match = _emailRule.Match(word);
                        result = match != null && match.Success && match.Length == word.Length;
                        if (!result)
                        {
                            match = _urlRule.Match(word);
                            result = match != null && match.Success && match.Length == word.Length;
                        }
                    }
                    else 
                    {
                        // includes hyphen but in texts doesn't look like a correct complex word
                        if (word.IndexOfAny(new char[] { '.', '@', ':', '\\', '/', '_' }) < 0 && word.IndexOf('-') > 0)
                            result = false;
                        else
                            result = true;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Every character that is neither a letter, a digit nor in _specialChars is a separator.
        /// Space, comma and apostrophe are separators; '-' and '.' are not.
        /// </summary>
        private bool IsSeparator(char ch)
        {
            return !char.IsLetterOrDigit(ch) && !_specialChars.Contains(ch);
        }

        /// <summary>
        /// Returns true when the range text begins with a separator, which means no widening is
        /// attempted. Empty text returns false.
        /// </summary>
        private bool NotExtendedWord(HtmlRange word)
        {
            _hResult = _markupServices.MoveRangeToPointers(word.Start, word.End, _htmlTxtRange);
            return !string.IsNullOrEmpty(_htmlTxtRange.text) && IsSeparator(_htmlTxtRange.text[0]);
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // Removes the main form subscription before releasing the COM objects.
            var mainForm = D2HMainForm.FindMainForm();
            if (mainForm != null)
                mainForm.SpellingOptionsChanged -= OnSpellingOptionsChanged;

            FreeResources();
        }

        #endregion

        #region fields
        private C1Editor _editor;
        private C1WebBrowserBase _browser;
        private IHighlightRenderingServices _highlightServices;
        private IMarkupServices _markupServices;
        private IDisplayServices _displayServices;
        private IHTMLDocument2 _htmlDocument2;
        private IHTMLRenderStyle _misspelledStyle;
        /// <summary>
        /// Owns the highlight segments. Each entry is released when it is removed or the document
        /// changes.
        /// </summary>
        private List<IHighlightSegment> _misspelledWords;
        private IHighlightSegment _currentMisspelledWord;
        /// <summary>
        /// Selection history collected while ActiveDialogMode is on, oldest first.
        /// </summary>
        private List<IHTMLTxtRange> _selections = new List<IHTMLTxtRange>();

        /// <summary>
        /// Edited region waiting to be checked; it stays positioned between OnNotifyChange and the
        /// check.
        /// </summary>
        private HtmlRange _currentChangingRange;
        /// <summary>
        /// Shared scratch range used by many helpers, each of which unpositions it afterwards.
        /// </summary>
        private HtmlRange _tempWord;
        private HtmlRange _tempCorrectedWord;
        private IDisplayPointer _startDisplayPointer;
        private IDisplayPointer _endDisplayPointer;
        private IHTMLTxtRange _htmlTxtRange;

        private C1SpellChecker _spellChecker;

        private bool _initialized;
        private bool _active;
        private IgnoreOptions _ignoreOptions;
        private string _dictionaryFileName;
        /// <summary>
        /// Last HRESULT from pointer calls. Most values are not checked; MoveRangeToFirstWord and
        /// the correction loops read it.
        /// </summary>
        private int _hResult;
        private IMarkupPointer _tempPointer;
        private IMarkupPointer _bodyStartPointer;
        private bool _activeDialogMode = false;

        /// <summary>
        /// Both patterns must match the whole token, since IsValidWord compares the match length
        /// with the word length.
        /// </summary>
        private Regex _emailRule = new Regex(@"[-._\w]*@[-._\w]*\.\w{2,3}");
        private Regex _urlRule = new Regex(@"(\w+:\/\/)?\w+\.([-._\w]+[\/\\]?)*");

        /// <summary>
        /// Characters treated as part of a word, shared by IsSeparator, IsValidWord and the pointer
        /// corrections.
        /// </summary>
        private static List<char> _specialChars = new List<char>(new[] { '.', '@', ':', '\\', '/', '_', '-' });
        #endregion
    }
}
