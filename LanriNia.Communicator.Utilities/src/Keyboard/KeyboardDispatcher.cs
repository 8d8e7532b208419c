using System.ComponentModel;
using System.Runtime.InteropServices;

namespace LanriNia.Communicator.Utilities.Keyboard
{
    /// <summary>
    /// Sends keyboard events to the system input queue with SendInput.
    /// </summary>
    internal class KeyboardDispatcher : IKeyboardDispatcher
    {
        [DllImport("user32.dll", SetLastError = true)]
        private static extern uint SendInput(uint nInputs, KeyEventBuilder.INPUT[] pInputs, int cbSize);

        public void PushKeyboardEvent(KeyEventBuilder.INPUT[] inputs)
        {
            if (inputs.Length == 0)
            {
                return;
            }

            if (SendInput((uint)inputs.Length, inputs, Marshal.SizeOf(typeof(KeyEventBuilder.INPUT))) != inputs.Length)
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }
        }
    }
}
