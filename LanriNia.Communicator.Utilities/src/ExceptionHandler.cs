using System;
using System.Windows.Forms;

namespace LanriNia.Communicator.Utilities
{
    /// <summary>
    /// Reports an error to the user: it is logged through Logger.Global and shown in a message box.
    /// </summary>
    public static partial class ExceptionHandler
    {
        public static void ShowException(Exception exception)
        {
            Logger.Logger.Global.Error(exception);
            MessageBox.Show(exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowErrorDialog(string message)
        {
            Logger.Logger.Global.Error(message);
            MessageBox.Show(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
