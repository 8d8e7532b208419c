/*
 * Sends text through the host's key sender, optionally escaping characters that have special
 * meaning in key strings. When the text matches a pattern that auto-correction might alter, Send
 * switches auto-correction off for the send and restores its previous state afterwards.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using LanriNia.Communicator.Utilities.TextFormat;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PluginUtilities
{
    public static class TextSender
    {
        /// <summary>
        /// Escaping happens before the auto-correction check, so PatternFinder sees the escaped
        /// text.
        /// </summary>
        public static void Send(string text, DisplayDocument dispDoc, bool removeSpecialCharacters)
        {
            if (removeSpecialCharacters)
            {
                text = RemoveSpecialCharacters(text);
            }

            if (PatternFinder.AutoCorrectionProblematic(text))
            {
                // temporarily disable auto correction 
                // if it might change the text to send
                WordPrediction wordPrediction = dispDoc.Application.Tools.WordPrediction;
                bool acutalStateOfAutoCorrection = wordPrediction.ActiveAutoCorrect;
                wordPrediction.ActiveAutoCorrect = false;
                dispDoc.Application.Tools.SendKeysHandler.SendKeys(text);
                Thread.Sleep(100); // wait for sent keys to arrive at the prediction window, let them overtake us.
                System.Windows.Forms.Application.DoEvents(); // apply this change before auto correct is set back.
                // Restores the state read before sending, so auto-correction that was already off
                // stays off.
                wordPrediction.ActiveAutoCorrect = acutalStateOfAutoCorrection;
            }
            else
            {
                dispDoc.Application.Tools.SendKeysHandler.SendKeys(text);
            }
        }

        public static void SendHotKey(string text, DisplayDocument dispDoc)
        {
            dispDoc.Application.Tools.SendKeysHandler.SendHotKey(text);
        }

        /// <summary>
        /// Runs in a fixed order: each listed character is wrapped in braces first, then line
        /// breaks become {ENTER} and tabs {TAB}. Doing the brace pass later would escape the braces
        /// of those tokens. "\r\n" is replaced before a lone "\r" or "\n", so each such pair yields
        /// one {ENTER}, not two. Example: "a+b\r\nc\td" becomes "a{+}b{ENTER}c{TAB}d".
        /// </summary>
        public static string RemoveSpecialCharacters(string text)
        {
            char[] specialChars = { '{', '}', '(', ')', '[', ']', '+', '^', '%', '~', '"' };
            int pointer = -1;
            string processedString = "";

            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                // One pass over the original characters, so braces added here are never escaped a
                // second time.
                if (Array.IndexOf(specialChars, c) != -1)
                {
                    processedString += "{" + c.ToString() + "}";
                }
                else
                {
                    processedString += c.ToString();
                }
            }

            text = processedString;

            do
            {
                pointer = text.IndexOf("\r\n");
                if (pointer != -1)
                {
                    text = text.Substring(0, pointer) + "{ENTER}" + text.Substring(pointer + 2);
                }
            }
            while (pointer != -1);

            do
            {
                pointer = text.IndexOf("\r");
                if (pointer != -1)
                {
                    text = text.Substring(0, pointer) + "{ENTER}" + text.Substring(pointer + 1);
                }
            }
            while (pointer != -1);

            do
            {
                pointer = text.IndexOf("\n");
                if (pointer != -1)
                {
                    text = text.Substring(0, pointer) + "{ENTER}" + text.Substring(pointer + 1);
                }
            }
            while (pointer != -1);

            do
            {
                pointer = text.IndexOf("\t");
                if (pointer != -1)
                {
                    text = text.Substring(0, pointer) + "{TAB}" + text.Substring(pointer + 1);
                }
            }
            while (pointer != -1);

            return text;
        }
    }
}
