// Stand-in for the licensing core's dialog (WPF): tells the user that the product is not licensed.
using System;
using System.Windows;
using System.Windows.Input;

namespace Tobii.Licensing.UI
{
    public class LicensingWindow : Window
    {
        public LicensingWindow()
        {
            Title = "Licensing";
            SizeToContent = SizeToContent.WidthAndHeight;
        }
    }
}

namespace Tobii.Licensing.UI.ViewModel
{
    public class LicensingViewModel
    {
        private readonly Window _window;

        public LicensingViewModel(Window window, ILicenseValidator validator)
        {
            _window = window;
            Close = new CloseCommand(window);
        }

        public string ProductDescription { get; set; }

        public ICommand Close { get; private set; }

        /// <summary>
        /// Raised when the dialog must be closed and the application shut down.
        /// </summary>
        public event EventHandler ShutdownRequested;

        /// <summary>
        /// Shows the dialog and returns when it is closed.
        /// </summary>
        public void Show()
        {
            _window.Content = ProductDescription + Environment.NewLine + "Not licensed.";
            _window.ShowDialog();
        }

        private class CloseCommand : ICommand
        {
            private readonly Window _window;

            public CloseCommand(Window window)
            {
                _window = window;
            }

            public event EventHandler CanExecuteChanged { add { } remove { } }

            public bool CanExecute(object parameter) { return true; }

            public void Execute(object parameter) { _window.Close(); }
        }
    }
}
