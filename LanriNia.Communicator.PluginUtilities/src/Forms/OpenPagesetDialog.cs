/*
 * Wraps a single-select OpenFileDialog for choosing a page set file and hands its result to an
 * IFileReferenceHandler. The filter is picked from ShowOpenFormats on every ShowDialog call, so
 * setting that property any time before showing takes effect. EncodedFileName passes the chosen
 * path together with InitialDirectory to EncodePath, and Dispose releases the wrapped dialog.
 */
using System;
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities.Properties;

namespace LanriNia.Communicator.PluginUtilities.Forms
{
    public class OpenPagesetDialog : IDisposable
    {
        private readonly VSCommunicatorLib.IFileReferenceHandler _fileReferenceHandler;
        private readonly OpenFileDialog _ofd = new OpenFileDialog();

        public OpenPagesetDialog(VSCommunicatorLib.IFileReferenceHandler handler)
        {
            _ofd.Multiselect = false;
            _fileReferenceHandler = handler;
        }

        public DialogResult ShowDialog()
        {
            _ofd.Filter = ShowOpenFormats ? Resources.PageSetOpenExtensionFilter : Resources.PageSetExtensionFilter;

            return _ofd.ShowDialog();
        }

        public DialogResult ShowDialog(IWin32Window owner)
        {
            _ofd.Filter = ShowOpenFormats ? Resources.PageSetOpenExtensionFilter : Resources.PageSetExtensionFilter;

            return _ofd.ShowDialog(owner);
        }

        public string FileName
        {
            get { return _ofd.FileName; }
        }

        public string EncodedFileName
        {
            // Reads FileName and InitialDirectory at call time, so the result reflects the latest
            // choice and any directory change made since.
            get { return _fileReferenceHandler.EncodePath(FileName, _ofd.InitialDirectory); }
        }

        public string InitialDirectory
        {
            get { return _ofd.InitialDirectory; }
            set { _ofd.InitialDirectory = value; }
        }

        public bool ShowOpenFormats { get; set; }

        public void Dispose()
        {
            _ofd.Dispose();
        }




    }
}
