/*
 * Writes text to a message window while emulating dead keys: an accent mark typed alone is held
 * back and merged with the next input instead of being shown. A single shared instance keeps the
 * pending mark in _lastDeadKey, so that state is shared by every message window the instance
 * writes to. The write paths pass text through CheckTextForDeadKey, while BackSpace and Clear
 * reset the pending mark directly.
 */
using VSCommunicatorLib;
using LanriNia.Communicator.Utilities.Files;
using LanriNia.Communicator.Utilities.TextFormat;

namespace LanriNia.Communicator.PluginUtilities
{
    public class MessageWindowWriter
    {
        private static MessageWindowWriter _instance = null;
        MessageWindowWriter()
        {
            _lastDeadKey = DeadKey.None;
        }

        public static MessageWindowWriter GetInstance()
        {
             if(_instance==null)
             {
                 _instance = new MessageWindowWriter();
             }
             return _instance;
        }


        public void WriteToMessageWindow(MessageWindow msgWnd, string text, string pictureName, string soundName)
        {
            msgWnd.Write(CheckTextForDeadKey(text), pictureName, soundName);
        }
        public void RepeatingWriteToMessageWindow(Forms.DoContiuouslyDialog sendingDialog, DisplayDocument doc, string text, string pictureName, string soundName)
        {
            sendingDialog.StartWrite(CheckTextForDeadKey(text),doc);
        }

        public void WriteWithSound(MessageWindow msgWnd, string text, string pictureFileName, string textToRead, string soundFileName)
        {
            msgWnd.WriteWithSound(CheckTextForDeadKey(text), pictureFileName, textToRead, soundFileName);
        }

        /// <summary>
        /// With a mark pending, a single space yields the mark alone, one other character goes
        /// through Combine, and empty or longer text gets the mark prefixed; the mark is then
        /// cleared. For example "´" returns "" and stores AcuteAccent, then "e" returns "é". "´"
        /// followed by "`" gives "´`" because the grave mark is no table entry. With nothing
        /// pending, a lone mark is stored and an empty string returned so nothing is written yet.
        /// </summary>
        public string CheckTextForDeadKey(string textToSend)
        {
              if(_lastDeadKey!=DeadKey.None)
              {
                    if(textToSend.Length==1)
                    {
                        if(textToSend==" ")
                        {
                            textToSend = DeadKeyTranslater.DeadKeyToString(_lastDeadKey); 
                        }
                        else
                        {
                            textToSend = DeadKeyTranslater.Combine(textToSend,_lastDeadKey);
                        }
                    }
                    else
                    {
                        textToSend = DeadKeyTranslater.DeadKeyToString(_lastDeadKey)+textToSend; 
                    }
                    _lastDeadKey = DeadKey.None;
                }
                else if(DeadKeyTranslater.IsDeadKey(textToSend))
                {
                    _lastDeadKey = DeadKeyTranslater.StringToDeadKey(textToSend); 
                    return ""; 
                }
           
            return textToSend;
        }

        DeadKey _lastDeadKey;

        public void BackSpace(MessageWindow msgWnd)
        {
            // A pending mark was never written, so backspace only discards it and leaves the
            // window text untouched.
            if(_lastDeadKey!=DeadKey.None)
            {
                _lastDeadKey = DeadKey.None;
                return;
            }
             msgWnd.Backspace();
        }

        public void Clear(MessageWindow msgWnd)
        {
            // Resetting the pending mark keeps an accent typed before the clear from attaching to
            // the first character after it.
            _lastDeadKey = DeadKey.None; 
            msgWnd.Clear();
        }

        public void WriteWhiteSpace(MessageWindow msgWnd)
        {
            msgWnd.Write(CheckTextForDeadKey(" "), string.Empty, string.Empty);
        }

        public void NewLine(MessageWindow msgWnd)
        {
            if( _lastDeadKey != DeadKey.None)
            {
                // An empty string takes the longer-text branch, which writes the pending mark by
                // itself before the line break.
                msgWnd.Write(CheckTextForDeadKey(string.Empty), string.Empty, string.Empty); 
            }
            msgWnd.Write("\n", string.Empty, string.Empty);
        }

        public void SaveUndoStep(MessageWindow msgWnd)
        {
            msgWnd.SaveUndoStep();
        }
    }
}
