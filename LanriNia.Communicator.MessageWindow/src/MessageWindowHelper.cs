/*
 * Routes editing, caret, selection, clipboard and scroll commands to the plugin's active message
 * window, deciding on each call whether an IME composition is open. While composing, a few
 * commands become keystrokes sent through TextSender to the display document, each followed by
 * Application.DoEvents so the input is processed before the method returns, while most other
 * commands do nothing. Outside composition, commands go to the window itself or through the
 * MessageWindowWriter singleton, with edits usually preceded by an undo step. SetImehandler must
 * be called before any command method, since each one reads the handler without a null check.
 */
using System.Windows.Forms;
using LanriNia.Communicator.MessageWindow.Dialogs;
using LanriNia.Communicator.PluginUtilities;
using VSCommunicatorLib;
using Application = System.Windows.Forms.Application;

namespace LanriNia.Communicator.MessageWindow
{
    public class MessageWindowHelper
    {
        /// <summary>
        /// Supplies ActiveMessageWindow and DisplayDocument, which are read again on every call, so
        /// each command acts on whichever window is active at that moment rather than one captured
        /// at construction.
        /// </summary>
        private readonly MessageWindowPlugin _plugin;
        /// <summary>
        /// Null until SetImehandler is called; every public command method dereferences it to test
        /// for an open composition.
        /// </summary>
        private ImeHandler _imeHander;

        /// <summary>
        /// Only stores the plugin; the helper is not usable until an IME handler is also supplied.
        /// </summary>
        public MessageWindowHelper(MessageWindowPlugin plugin)
        {
            _plugin = plugin;
        }


        /// <summary>
        /// Can be called again to swap the handler; later commands use the most recent one.
        /// </summary>
        public void SetImehandler(ImeHandler imeHandler)
        {
            _imeHander = imeHandler;
        }
        /// <summary>
        /// Backspace
        /// </summary>
        public void BackSpace()
        {
            // While a composition is open, the backspace goes to the display document as a key
            // instead of editing the window's text. DoEvents pumps the message queue so the
            // keystroke is handled before control returns to the caller.
            if (_imeHander.IsInComposition())
            {
                TextSender.Send(@"{BACKSPACE}", _plugin.DisplayDocument, false);
                Application.DoEvents();
            }
            else
            {
                // The undo step is saved before the edit so that a later Undo restores the text as
                // it was before this backspace; reversing these two calls would record the already
                // edited text.
                MessageWindowWriter.GetInstance().SaveUndoStep(_plugin.ActiveMessageWindow);
                MessageWindowWriter.GetInstance().BackSpace(_plugin.ActiveMessageWindow);
            }
        }

        /// <summary>
        /// Delete
        /// </summary>
        public void Delete()
        {
            // Same composition test as BackSpace, but outside composition the delete goes straight
            // to the window rather than through MessageWindowWriter.
            if (_imeHander.IsInComposition())
            {
                TextSender.Send(@"{DELETE}", _plugin.DisplayDocument, false);
                Application.DoEvents();
            }
            else
            {
                // Undo state is captured on the window before the character is removed.
                _plugin.ActiveMessageWindow.SaveUndoStep();
                _plugin.ActiveMessageWindow.Delete();
            }
        }

        /// <summary>
        /// New line
        /// </summary>
        public void NewLine()
        {
            if (_imeHander.IsInComposition())
            {
                // Enter during composition is passed to the document as a key, not written as a
                // new line in the window.
                TextSender.Send(@"{ENTER}", _plugin.DisplayDocument, false);
                Application.DoEvents();
            }
            else
            {
                // A new line is inserted through the writer singleton, after first saving the
                // current state for Undo.
                MessageWindowWriter.GetInstance().SaveUndoStep(_plugin.ActiveMessageWindow);
                MessageWindowWriter.GetInstance().NewLine(_plugin.ActiveMessageWindow);
            }
        }

        /// <summary>
        /// Space
        /// </summary>
        public void Space()
        {
            if (_imeHander.IsInComposition())
            {
                // A literal space is sent instead of a key name such as {SPACE}, so it reaches the
                // document as typed text.
                TextSender.Send(@" ", _plugin.DisplayDocument, false);
                Application.DoEvents();
            }
            else
            {
                MessageWindowWriter.GetInstance().SaveUndoStep(_plugin.ActiveMessageWindow);
                // Outside composition the writer inserts the white space itself.
                MessageWindowWriter.GetInstance().WriteWhiteSpace(_plugin.ActiveMessageWindow);
            }
        }

        /// <summary>
        /// Clear
        /// </summary>
        public void Clear()
        {
            // Unlike the other commands, Clear is not skipped during composition: the composition
            // is ended first, the queue is pumped so that ending takes effect, and the clear then
            // runs in both cases.
            if (_imeHander.IsInComposition())
            {
                _imeHander.TerminateComposition();
                Application.DoEvents();
            }

            // The undo step comes after ending any composition, so the saved state holds the text
            // as it stands once composing has stopped.
            MessageWindowWriter.GetInstance().SaveUndoStep(_plugin.ActiveMessageWindow);
            MessageWindowWriter.GetInstance().Clear(_plugin.ActiveMessageWindow);
        }

        /// <summary>
        /// Backspace word
        /// </summary>
        public void BackSpaceWord()
        {
            // Word backspace has no keystroke form, so during composition the call does nothing at
            // all.
            if (!_imeHander.IsInComposition())
            {
                _plugin.ActiveMessageWindow.SaveUndoStep();
                _plugin.ActiveMessageWindow.BackspaceWord();
            }
        }  
      
        /// <summary>
        /// Moves the caret in the specified direction. Note that these operations always work on the main 
        /// window and not on the RichEdit plugin.
        /// </summary>
        /// <param name="moveDirection">THe direction to move</param>
        public void MoveCaret(MoveDirection moveDirection)
        {
            // The composition check picks between keystrokes sent to the document and direct caret
            // calls on the window.
            if (_imeHander.IsInComposition())
            {
                MoveCaretInComposition(moveDirection);
            }
            else
            {
                MoveCaretNotInComposition(moveDirection);
            }
        }

        /// <summary>
        /// Move the caret, when in ime composition
        /// </summary>
        /// <param name="moveDirection">The direction</param>
        private void MoveCaretInComposition(MoveDirection moveDirection)
        {
            // Only the four arrow directions have a keystroke form here; word, line, document,
            // page, paragraph and sentence moves are silently ignored while composing.
            switch (moveDirection)
            {
                case MoveDirection.MoveLeft:
                    TextSender.Send(@"{LEFT}", _plugin.DisplayDocument, false);
                    // Each keystroke is followed by DoEvents so the move is processed before the
                    // next command runs.
                    Application.DoEvents();       
                    break;
                case MoveDirection.MoveRight:
                    TextSender.Send(@"{RIGHT}", _plugin.DisplayDocument, false);
                    Application.DoEvents();
                    break;
                case MoveDirection.MoveUp:
                    TextSender.Send(@"{UP}", _plugin.DisplayDocument, false);
                    Application.DoEvents();
                    break;
                case MoveDirection.MoveDown:
                    TextSender.Send(@"{DOWN}", _plugin.DisplayDocument, false);
                    Application.DoEvents();
                    break;
            }
        }

        /// <summary>
        /// Move the caret, when not in ime composition
        /// </summary>
        /// <param name="moveDirection">The direction</param>
        private void MoveCaretNotInComposition(MoveDirection moveDirection)
        {
            // Each direction maps to one window method; a value with no matching case falls
            // through and leaves the caret where it is.
            switch (moveDirection)
            {
                case MoveDirection.MoveLeft:
                    _plugin.ActiveMessageWindow.MoveLeft();
                    break;
                case MoveDirection.MoveRight:
                    _plugin.ActiveMessageWindow.MoveRight();
                    break;
                case MoveDirection.MoveUp:
                    _plugin.ActiveMessageWindow.MoveUp();
                    break;
                case MoveDirection.MoveDown:
                    _plugin.ActiveMessageWindow.MoveDown();
                    break;
                case MoveDirection.MoveWordLeft:
                    _plugin.ActiveMessageWindow.MoveWordLeft();
                    break;
                case MoveDirection.MoveWordRight:
                    _plugin.ActiveMessageWindow.MoveWordRight();
                    break;
                case MoveDirection.MoveToStartOfLine:
                    _plugin.ActiveMessageWindow.MoveToStartOfLine();
                    break;
                case MoveDirection.MoveToEndOfLine:
                    _plugin.ActiveMessageWindow.MoveToEndOfLine();
                    break;
                case MoveDirection.MoveToStart:
                    _plugin.ActiveMessageWindow.MoveToStart();
                    break;
                case MoveDirection.MoveToEnd:
                    _plugin.ActiveMessageWindow.MoveToEnd();
                    break;
                case MoveDirection.MovePageDown:
                    _plugin.ActiveMessageWindow.MovePageDown();
                    break;
                case MoveDirection.MovePageUp:
                    _plugin.ActiveMessageWindow.MovePageUp();
                    break;
                case MoveDirection.MoveParagraphDown:
                     _plugin.ActiveMessageWindow.MoveParagraphDown();
                    break;
                case MoveDirection.MoveParagraphUp:
                     _plugin.ActiveMessageWindow.MoveParagraphUp();
                    break;
                case MoveDirection.MoveSentenceLeft:
                     _plugin.ActiveMessageWindow.MoveSentenceLeft();
                    break;
                case MoveDirection.MoveSentenceRight:
                     _plugin.ActiveMessageWindow.MoveSentenceRight();
                    break;
            }
        }

        /// <summary>
        /// Select text
        /// </summary>
        /// <param name="selectDirection">The direction to select</param>
        public void SelectText(SelectDirection selectDirection)
        {
            // Selection changes are ignored entirely while a composition is open; no keystrokes
            // are sent for them.
            if (!_imeHander.IsInComposition())
            {
                // One window method per direction; SelectAll is handled here even though it has no
                // direction, and unmatched values do nothing.
                switch (selectDirection)
                {
                    case SelectDirection.SelectLeft:
                        _plugin.ActiveMessageWindow.SelectLeft();
                        break;
                    case SelectDirection.SelectRight:
                         _plugin.ActiveMessageWindow.SelectRight();
                        break;
                    case SelectDirection.SelectUp:
                         _plugin.ActiveMessageWindow.SelectUp();
                        break;
                    case SelectDirection.SelectDown:
                         _plugin.ActiveMessageWindow.SelectDown();
                        break;
                    case SelectDirection.SelectWordLeft:
                         _plugin.ActiveMessageWindow.SelectWordLeft();
                        break;
                    case SelectDirection.SelectWordRight:
                         _plugin.ActiveMessageWindow.SelectWordRight();
                        break;
                    case SelectDirection.SelectToStartOfLine:
                         _plugin.ActiveMessageWindow.SelectToStartOfLine();
                        break;
                    case SelectDirection.SelectToEndOfLine:
                         _plugin.ActiveMessageWindow.SelectToEndOfLine();
                        break;
                    case SelectDirection.SelectToStart:
                         _plugin.ActiveMessageWindow.SelectToStart();
                        break;
                    case SelectDirection.SelectToEnd:
                         _plugin.ActiveMessageWindow.SelectToEnd();
                        break;
                    case SelectDirection.SelectPageDown:
                         _plugin.ActiveMessageWindow.SelectPageDown();
                        break;
                    case SelectDirection.SelectPageUp:
                         _plugin.ActiveMessageWindow.SelectPageUp();
                        break;
                    case SelectDirection.SelectAll:
                         _plugin.ActiveMessageWindow.SelectAll();
                        break;
                    case SelectDirection.SelectParagraphDown:
                         _plugin.ActiveMessageWindow.SelectParagraphDown();
                        break;
                    case SelectDirection.SelectParagraphUp:
                         _plugin.ActiveMessageWindow.SelectParagraphUp();
                        break;
                    case SelectDirection.SelectSentenceLeft:
                         _plugin.ActiveMessageWindow.SelectSentenceLeft();
                        break;
                    case SelectDirection.SelectSentenceRight:
                         _plugin.ActiveMessageWindow.SelectSentenceRight();
                        break;
                }
            }
        }
     
        /// <summary>
        /// Undo
        /// </summary>
        public void Undo()
        {
           // Undo, Redo, Paste, Copy and Cut all share the same rule: nothing happens during
           // composition, and outside it the call goes straight to the window.
           if (!(_imeHander.IsInComposition()))
           {
               // Restores state recorded by the SaveUndoStep calls that precede edits in this
               // class.
               _plugin.ActiveMessageWindow.Undo();
           }
        }

        /// <summary>
        /// Redo
        /// </summary>
        public void Redo()
        {
            if (!(_imeHander.IsInComposition()))
            {
                _plugin.ActiveMessageWindow.Redo();
            }
        }

        /// <summary>
        /// Paste
        /// </summary>
        public void Paste()
        {
            if (!(_imeHander.IsInComposition()))
            {
                _plugin.ActiveMessageWindow.Paste();
            }
        }

        /// <summary>
        /// Copy
        /// </summary>
        public void Copy()
        {
            if (!(_imeHander.IsInComposition()))
            {
                _plugin.ActiveMessageWindow.Copy();
            }
        }

        /// <summary>
        /// Cut
        /// </summary>
        public void Cut()
        {
            if (!(_imeHander.IsInComposition()))
            {
                _plugin.ActiveMessageWindow.Cut();
            }
        }

        /// <summary>
        /// Delete line
        /// </summary>
        public void DeleteLine()
        {
            if (!(_imeHander.IsInComposition()))
            {
                // The state is saved for Undo before the whole line is removed, following the same
                // order as the other edits.
                _plugin.ActiveMessageWindow.SaveUndoStep();
                _plugin.ActiveMessageWindow.DeleteLine();
            }
        }

        /// <summary>
        /// Scrols the message window
        /// </summary>
        /// <param name="dir">The scroll direction</param>
        public void Scroll(MessageWindosScrollDirection dir)
        {
            if (!(_imeHander.IsInComposition()))
            {
                // Only PageUp and PageDown are handled; any other value leaves the window
                // unscrolled, as does any call made during composition.
                switch (dir)
                {
                    case MessageWindosScrollDirection.PageUp:
                        _plugin.ActiveMessageWindow.ScrollUp();
                        break;
                    case MessageWindosScrollDirection.PageDown:
                        _plugin.ActiveMessageWindow.ScrollDown();
                        break;
                }
            }
        }
    }
}
