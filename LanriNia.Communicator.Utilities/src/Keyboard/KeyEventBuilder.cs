using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace LanriNia.Communicator.Utilities.Keyboard
{
    /// <summary>
    /// Builds the SendInput events of a key press or release. The modifier bits of a key code
    /// (Shift, Control, Alt) become their own key events around the key; the Control key is left
    /// alone when it is physically held, so a release does not undo what the user holds.
    /// </summary>
    internal class KeyEventBuilder
    {
        private const uint InputKeyboard = 1;
        private const uint KeyEventFKeyUp = 0x0002;

        [StructLayout(LayoutKind.Sequential)]
        internal struct KEYBDINPUT
        {
            public ushort wVk;
            public ushort wScan;
            public uint dwFlags;
            public uint time;
            public IntPtr dwExtraInfo;
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct MOUSEINPUT
        {
            public int dx;
            public int dy;
            public uint mouseData;
            public uint dwFlags;
            public uint time;
            public IntPtr dwExtraInfo;
        }

        [StructLayout(LayoutKind.Explicit)]
        internal struct InputUnion
        {
            [FieldOffset(0)] public MOUSEINPUT mi;
            [FieldOffset(0)] public KEYBDINPUT ki;
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct INPUT
        {
            public uint type;
            public InputUnion u;
        }

        private readonly List<INPUT> _inputs = new List<INPUT>();

        public KeyEventBuilder AddKeyDown(Keys keyCode, bool isControlDown)
        {
            foreach (var modifier in GetModifiers(keyCode, isControlDown))
            {
                Add(modifier, false);
            }

            Add(keyCode & Keys.KeyCode, false);
            return this;
        }

        public KeyEventBuilder AddKeyUp(Keys keyCode, bool isControlDown)
        {
            Add(keyCode & Keys.KeyCode, true);

            var modifiers = GetModifiers(keyCode, isControlDown);
            modifiers.Reverse();
            foreach (var modifier in modifiers)
            {
                Add(modifier, true);
            }

            return this;
        }

        public INPUT[] ToArray()
        {
            return _inputs.ToArray();
        }

        private static List<Keys> GetModifiers(Keys keyCode, bool isControlDown)
        {
            var modifiers = new List<Keys>();
            if ((keyCode & Keys.Control) == Keys.Control && !isControlDown)
            {
                modifiers.Add(Keys.ControlKey);
            }

            if ((keyCode & Keys.Shift) == Keys.Shift)
            {
                modifiers.Add(Keys.ShiftKey);
            }

            if ((keyCode & Keys.Alt) == Keys.Alt)
            {
                modifiers.Add(Keys.Menu);
            }

            return modifiers;
        }

        private void Add(Keys key, bool keyUp)
        {
            if (key == Keys.None)
            {
                return;
            }

            var input = new INPUT { type = InputKeyboard };
            input.u.ki.wVk = (ushort)key;
            input.u.ki.dwFlags = keyUp ? KeyEventFKeyUp : 0;
            _inputs.Add(input);
        }
    }
}
