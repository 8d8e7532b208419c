// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
using System;
using System.Collections.Generic;

namespace VSCommunicatorLib
{
    /// <summary>
    /// The host's message window: a text with a caret and a selection (from the anchor to the caret),
    /// changed as the plug-ins write, delete, move and select. What it is asked to speak goes to the
    /// host's speech output; sounds and scrolling are the host's screen work and do nothing here.
    /// </summary>
    public class MessageWindow : IMessageWindow
    {
        private static string _clipboard = string.Empty;
        private readonly Stack<Tuple<string, int>> _undo = new Stack<Tuple<string, int>>();
        private readonly Stack<Tuple<string, int>> _redo = new Stack<Tuple<string, int>>();
        private readonly List<DisplayButton> _registeredButtons = new List<DisplayButton>();
        private readonly Dictionary<int, WordInfo> _wordInfos = new Dictionary<int, WordInfo>();
        private string _text = string.Empty;
        private int _caret;
        private int _anchor;

        public string Name { get; set; }

        /// <summary>The host's speech output the window speaks through; set by the collection.</summary>
        public SpeechController SpeechController { get; set; }
        public string AttachedVariable { get; set; }
        public int PictureSize { get; set; }
        public int FontSize { get; private set; }

        public string Text
        {
            get { return _text; }
            set
            {
                _text = value ?? string.Empty;
                _caret = _anchor = _text.Length;
                _wordInfos.Clear();
            }
        }

        public int TextLength { get { return _text.Length; } }

        public int CaretPosition
        {
            get { return _caret; }
            set { _caret = _anchor = Math.Max(0, Math.Min(value, _text.Length)); }
        }

        public string SelectedText { get { return _text.Substring(SelectionStart, SelectionEnd - SelectionStart); } }

        private int SelectionStart { get { return Math.Min(_caret, _anchor); } }
        private int SelectionEnd { get { return Math.Max(_caret, _anchor); } }

        /// <summary>Connects a button to this window: the host then shows the window's text on it.</summary>
        public void Register(DisplayButton button, bool showTextOnly, bool moveCursorOnMouseClick)
        {
            if (!_registeredButtons.Contains(button)) _registeredButtons.Add(button);
        }

        public void Unregister(DisplayButton button)
        {
            _registeredButtons.Remove(button);
        }

        public bool IsRegistered(DisplayButton button)
        {
            return _registeredButtons.Contains(button);
        }

        /// <summary>Writes the text at the caret, over the selection. The picture and sound that go with it are not shown here.</summary>
        public void Write(string text, string pictureName, string soundName)
        {
            Insert(text ?? string.Empty);
        }

        public void WriteWithSound(string text, string pictureFileName, string textToRead, string soundFileName)
        {
            Insert(text ?? string.Empty);
        }

        public void SetFontSize(int size)
        {
            FontSize = size;
        }

        public void Clear()
        {
            _wordInfos.Clear();
            _text = string.Empty;
            _caret = _anchor = 0;
        }

        public void Backspace()
        {
            if (!DeleteSelection() && _caret > 0)
            {
                Remove(_caret - 1, _caret);
            }
        }

        public void BackspaceWord()
        {
            if (!DeleteSelection())
            {
                Remove(WordLeft(_caret), _caret);
            }
        }

        public void Delete()
        {
            if (!DeleteSelection() && _caret < _text.Length)
            {
                Remove(_caret, _caret + 1);
            }
        }

        public void DeleteLine()
        {
            int start = LineStart(_caret);
            int end = _text.IndexOf('\n', _caret);
            Remove(start, end < 0 ? _text.Length : end + 1);
        }

        public void Cut()
        {
            Copy();
            DeleteSelection();
        }

        public void Copy()
        {
            if (SelectionEnd > SelectionStart)
            {
                _clipboard = SelectedText;
            }
        }

        public void Paste()
        {
            Insert(_clipboard);
        }

        public void SaveUndoStep()
        {
            _undo.Push(Tuple.Create(_text, _caret));
            _redo.Clear();
        }

        public void Undo()
        {
            if (_undo.Count > 0)
            {
                _redo.Push(Tuple.Create(_text, _caret));
                Restore(_undo.Pop());
            }
        }

        public void Redo()
        {
            if (_redo.Count > 0)
            {
                _undo.Push(Tuple.Create(_text, _caret));
                Restore(_redo.Pop());
            }
        }

        public void MoveLeft() { MoveTo(_caret - 1, false); }
        public void MoveRight() { MoveTo(_caret + 1, false); }
        public void MoveWordLeft() { MoveTo(WordLeft(_caret), false); }
        public void MoveWordRight() { MoveTo(WordRight(_caret), false); }
        public void MoveSentenceLeft() { MoveTo(SentenceLeft(_caret), false); }
        public void MoveSentenceRight() { MoveTo(SentenceRight(_caret), false); }
        public void MoveParagraphUp() { MoveTo(ParagraphUp(_caret), false); }
        public void MoveParagraphDown() { MoveTo(ParagraphDown(_caret), false); }
        public void MoveUp() { MoveTo(LineUp(_caret), false); }
        public void MoveDown() { MoveTo(LineDown(_caret), false); }
        public void MovePageUp() { MoveTo(0, false); }
        public void MovePageDown() { MoveTo(_text.Length, false); }
        public void MoveToStart() { MoveTo(0, false); }
        public void MoveToEnd() { MoveTo(_text.Length, false); }
        public void MoveToStartOfLine() { MoveTo(LineStart(_caret), false); }
        public void MoveToEndOfLine() { MoveTo(LineEnd(_caret), false); }

        public void SelectLeft() { MoveTo(_caret - 1, true); }
        public void SelectRight() { MoveTo(_caret + 1, true); }
        public void SelectWordLeft() { MoveTo(WordLeft(_caret), true); }
        public void SelectWordRight() { MoveTo(WordRight(_caret), true); }
        public void SelectSentenceLeft() { MoveTo(SentenceLeft(_caret), true); }
        public void SelectSentenceRight() { MoveTo(SentenceRight(_caret), true); }
        public void SelectParagraphUp() { MoveTo(ParagraphUp(_caret), true); }
        public void SelectParagraphDown() { MoveTo(ParagraphDown(_caret), true); }
        public void SelectUp() { MoveTo(LineUp(_caret), true); }
        public void SelectDown() { MoveTo(LineDown(_caret), true); }
        public void SelectPageUp() { MoveTo(0, true); }
        public void SelectPageDown() { MoveTo(_text.Length, true); }
        public void SelectToStart() { MoveTo(0, true); }
        public void SelectToEnd() { MoveTo(_text.Length, true); }
        public void SelectToStartOfLine() { MoveTo(LineStart(_caret), true); }
        public void SelectToEndOfLine() { MoveTo(LineEnd(_caret), true); }

        public void SelectAll()
        {
            _anchor = 0;
            _caret = _text.Length;
        }

        public void ScrollUp() { }
        public void ScrollDown() { }
        public void SpeakMessage() { Speak(_text, false); }
        public void SpeakMessage2(bool waitUntilFinished) { Speak(_text, waitUntilFinished); }
        public void SpeakSelectedText(bool moveCaret = false, bool waitUntilFinished = false) { Speak(SelectedText, waitUntilFinished); }

        // Speaking the next letter, word, sentence or paragraph speaks the text from the caret to its end,
        // and moves the caret past it when asked to.
        public void SpeakNextLetter(bool moveCaret = false, bool waitUntilFinished = false) { SpeakTo(Math.Min(_caret + 1, _text.Length), moveCaret, waitUntilFinished); }
        public void SpeakNextWord(bool moveCaret = false, bool waitUntilFinished = false) { SpeakTo(WordRight(_caret), moveCaret, waitUntilFinished); }
        public void SpeakNextSentence(bool moveCaret = false, bool waitUntilFinished = false) { SpeakTo(SentenceRight(_caret), moveCaret, waitUntilFinished); }
        public void SpeakNextParagraph(bool moveCaret = false, bool waitUntilFinished = false) { SpeakTo(ParagraphDown(_caret), moveCaret, waitUntilFinished); }

        private void SpeakTo(int end, bool moveCaret, bool waitUntilFinished)
        {
            Speak(_text.Substring(_caret, end - _caret), waitUntilFinished);
            if (moveCaret) MoveTo(end, false);
        }

        private void Speak(string text, bool waitUntilFinished)
        {
            if (SpeechController != null) SpeechController.SpeakSentence(text, waitUntilFinished);
        }
        public void PlaySoundFiles() { }
        public void PlaySoundSentences(bool reverse, bool wait) { }

        /// <summary>The word (a run of non-blank characters) at or just before the position, or null.</summary>
        public MessageWindowWordGroup GetWordGroupAt(int position)
        {
            int start = WordStart(position);
            return start < 0 ? null : new MessageWindowWordGroup(this, start);
        }

        internal string GetWordAt(int start)
        {
            int end = start;
            while (end < _text.Length && !char.IsWhiteSpace(_text[end])) end++;
            return _text.Substring(start, end - start);
        }

        internal void ReplaceWordAt(int start, string word)
        {
            var info = GetWordInfoAt(start);
            int end = start + GetWordAt(start).Length;
            int caret = _caret;
            Remove(start, end);
            _text = _text.Insert(start, word);
            Shift(start, word.Length);
            _caret = _anchor = caret >= end ? caret - (end - start) + word.Length : Math.Min(caret, _text.Length);
            SetWordInfoAt(start, info);
        }

        internal WordInfo GetWordInfoAt(int start)
        {
            WordInfo info;
            return _wordInfos.TryGetValue(start, out info) ? info : null;
        }

        internal void SetWordInfoAt(int start, WordInfo info)
        {
            if (info == null) _wordInfos.Remove(start); else _wordInfos[start] = info;
        }

        private int WordStart(int position)
        {
            position = Math.Max(0, Math.Min(position, _text.Length));
            if (position < _text.Length && !char.IsWhiteSpace(_text[position]))
            {
                // inside a word or at its start
            }
            else if (position > 0 && !char.IsWhiteSpace(_text[position - 1]))
            {
                position--;
            }
            else
            {
                return -1;
            }
            while (position > 0 && !char.IsWhiteSpace(_text[position - 1])) position--;
            return position;
        }

        /// <summary>Moves the word infos at or after the position by the length of the text put there (or taken away).</summary>
        private void Shift(int position, int length)
        {
            var moved = new Dictionary<int, WordInfo>();
            foreach (var pair in _wordInfos)
            {
                if (pair.Key < position) moved[pair.Key] = pair.Value;
                else moved[pair.Key + length] = pair.Value;
            }
            _wordInfos.Clear();
            foreach (var pair in moved) _wordInfos[pair.Key] = pair.Value;
        }

        private void Insert(string text)
        {
            DeleteSelection();
            _text = _text.Insert(_caret, text);
            Shift(_caret, text.Length);
            _caret = _anchor = _caret + text.Length;
        }

        private bool DeleteSelection()
        {
            if (SelectionEnd == SelectionStart)
            {
                return false;
            }
            Remove(SelectionStart, SelectionEnd);
            return true;
        }

        private void Remove(int start, int end)
        {
            var kept = new Dictionary<int, WordInfo>();
            foreach (var pair in _wordInfos)
            {
                if (pair.Key < start) kept[pair.Key] = pair.Value;
                else if (pair.Key >= end) kept[pair.Key - (end - start)] = pair.Value;
            }
            _wordInfos.Clear();
            foreach (var pair in kept) _wordInfos[pair.Key] = pair.Value;
            _text = _text.Remove(start, end - start);
            _caret = _anchor = start;
        }

        private void Restore(Tuple<string, int> state)
        {
            _wordInfos.Clear();
            _text = state.Item1;
            _caret = _anchor = Math.Min(state.Item2, _text.Length);
        }

        private void MoveTo(int position, bool select)
        {
            _caret = Math.Max(0, Math.Min(position, _text.Length));
            if (!select)
            {
                _anchor = _caret;
            }
        }

        private int WordLeft(int pos)
        {
            while (pos > 0 && char.IsWhiteSpace(_text[pos - 1])) pos--;
            while (pos > 0 && !char.IsWhiteSpace(_text[pos - 1])) pos--;
            return pos;
        }

        private int WordRight(int pos)
        {
            while (pos < _text.Length && !char.IsWhiteSpace(_text[pos])) pos++;
            while (pos < _text.Length && char.IsWhiteSpace(_text[pos])) pos++;
            return pos;
        }

        private static bool IsSentenceEnd(char c)
        {
            return c == '.' || c == '!' || c == '?' || c == '\n';
        }

        private int SentenceLeft(int pos)
        {
            while (pos > 0 && (char.IsWhiteSpace(_text[pos - 1]) || IsSentenceEnd(_text[pos - 1]))) pos--;
            while (pos > 0 && !IsSentenceEnd(_text[pos - 1])) pos--;
            while (pos < _text.Length && char.IsWhiteSpace(_text[pos])) pos++;
            return pos;
        }

        private int SentenceRight(int pos)
        {
            while (pos < _text.Length && !IsSentenceEnd(_text[pos])) pos++;
            while (pos < _text.Length && (IsSentenceEnd(_text[pos]) || char.IsWhiteSpace(_text[pos]))) pos++;
            return pos;
        }

        private int ParagraphUp(int pos)
        {
            int start = LineStart(pos);
            return start == pos && pos > 0 ? LineStart(pos - 1) : start;
        }

        private int ParagraphDown(int pos)
        {
            int end = _text.IndexOf('\n', pos);
            return end < 0 ? _text.Length : end + 1;
        }

        private int LineStart(int pos)
        {
            return pos == 0 ? 0 : _text.LastIndexOf('\n', pos - 1) + 1;
        }

        private int LineEnd(int pos)
        {
            int end = _text.IndexOf('\n', pos);
            return end < 0 ? _text.Length : end;
        }

        private int LineUp(int pos)
        {
            int start = LineStart(pos);
            if (start == 0) return 0;
            int previousStart = LineStart(start - 1);
            return Math.Min(previousStart + (pos - start), start - 1);
        }

        private int LineDown(int pos)
        {
            int end = LineEnd(pos);
            if (end == _text.Length) return _text.Length;
            return Math.Min(end + 1 + (pos - LineStart(pos)), LineEnd(end + 1));
        }
    }
}
