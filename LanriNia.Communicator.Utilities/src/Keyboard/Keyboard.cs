namespace LanriNia.Communicator.Utilities.Keyboard
{
    using System;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;

    using global::LanriNia.Communicator.Utilities.Registry;

    public class Keyboard : IKeyboard
    {
        private readonly IKeyboardDispatcher _keyboardDispatcher;

        private const string RegistryKeyLanguageHotkey = @"Keyboard Layout\Toggle";

        private const string HotkeyRegistryName = "Hotkey";

        [DllImport("user32", EntryPoint = "GetAsyncKeyState")]
        private static extern ushort GetAsyncKeyState(int vKey);

        public Keyboard()
        {
            _keyboardDispatcher = new KeyboardDispatcher();
        }

        internal Keyboard(IKeyboardDispatcher keyboardDispatcher)
        {
            if (keyboardDispatcher == null)
            {
                throw new ArgumentNullException("keyboardDispatcher");
            }

            _keyboardDispatcher = keyboardDispatcher;
        }

        public IKeyboard KeyDown(Keys keyCode)
        {
            // The current Control state is passed along so the generated event matches what is
            // physically held.
            var keyEventBuilder = new KeyEventBuilder().AddKeyDown(keyCode, IsKeyDown(Keys.ControlKey));
            _keyboardDispatcher.PushKeyboardEvent(keyEventBuilder.ToArray());

            return this;
        }

        public IKeyboard KeyUp(Keys keyCode)
        {
            var keyEventBuilder = new KeyEventBuilder().AddKeyUp(keyCode, IsKeyDown(Keys.ControlKey));
            _keyboardDispatcher.PushKeyboardEvent(keyEventBuilder.ToArray());

            return this;
        }

        public IKeyboard Sleep(int millsecondsTimeout)
        {
            Thread.Sleep(millsecondsTimeout);
            return this;
        }

        /// <summary>
        /// The high bit of GetAsyncKeyState is set while the key is held at the time of the call.
        /// </summary>
        public bool IsKeyDown(Keys key)
        {
            return (GetAsyncKeyState((int)key) & 0x8000) == 0x8000;
        }

        /// <summary>
        /// Reads the Windows language-switch hotkey: 1 maps to LaunchMail, 2 to ControlKey, and
        /// other numbers to None. A missing or non-numeric value also gives LaunchMail.
        /// </summary>
        public Keys GetKeyboardLanguageChangeCombination()
        {
            int keyCombinationValue;
            if (int.TryParse(RegistryHelper.GetValueFromRegistry<string>(Microsoft.Win32.Registry.CurrentUser, RegistryKeyLanguageHotkey, HotkeyRegistryName), out keyCombinationValue))
            {
                switch (keyCombinationValue)
                {
                    case 1:
                        return Keys.LaunchMail;
                    case 2:
                        return Keys.ControlKey;
                    default:
                        return Keys.None;
                }
            }

            return Keys.LaunchMail;
        }
    }
}
