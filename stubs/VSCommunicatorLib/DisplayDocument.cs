// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
namespace VSCommunicatorLib
{
    /// <summary>The open page set: its display (pages and their objects), macros and the application it belongs to.</summary>
    public class DisplayDocument : IDisplayDocument
    {
        private readonly MacroCollection _macros = new MacroCollection();
        private readonly PictureCollection _pictureCollection = new PictureCollection();
        private Application _application;

        public DisplayDocument()
        {
            Display = new Display();
            Application = new Application();
            RunView = true;
        }

        public Application Application
        {
            get { return _application; }
            set
            {
                _application = value;
                if (value != null)
                {
                    value.Tools.NavigationHandler.Document = this;
                    value.Tools.ButtonTypeHandler.Document = this;
                }
            }
        }

        public Display Display { get; set; }
        public DisplayButton PressedButton { get; set; }
        public MacroCollection MacroCollection { get { return _macros; } }
        public PictureCollection PictureCollection { get { return _pictureCollection; } }

        /// <summary>The page set file that is open.</summary>
        public string FileName { get; set; }

        /// <summary>True in run mode, false in edit mode.</summary>
        public bool RunView { get; set; }

        /// <summary>Starts a new, empty page set.</summary>
        public void NewDocument()
        {
            Display = new Display();
            FileName = null;
        }

        /// <summary>Printing is the host's work; nothing is printed here.</summary>
        public void PrintActivePage()
        {
        }

        public void PrintDisplay()
        {
        }
    }
}
