using System.Windows.Forms;

namespace LanriNia.Communicator.Utilities.Keyboard
{
    /// <summary>
    /// Presses and releases keys; each call returns the keyboard, so calls chain.
    /// </summary>
    public interface IKeyboard
    {
        IKeyboard KeyDown(Keys keyCode);

        IKeyboard KeyUp(Keys keyCode);

        IKeyboard Sleep(int millsecondsTimeout);

        bool IsKeyDown(Keys key);

        Keys GetKeyboardLanguageChangeCombination();
    }

    /// <summary>
    /// Hands keyboard events to the system.
    /// </summary>
    internal interface IKeyboardDispatcher
    {
        void PushKeyboardEvent(KeyEventBuilder.INPUT[] inputs);
    }
}
