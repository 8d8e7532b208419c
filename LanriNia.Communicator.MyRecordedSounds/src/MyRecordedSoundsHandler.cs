using System;
using LanriNia.Communicator.Audio;
using LanriNia.Communicator.Utilities;
using System.Runtime.InteropServices;
using System.IO;
using LanriNia.Communicator.MyRecordedSounds.Properties;

namespace LanriNia.Communicator.MyRecordedSounds
{
    [Guid("761F2507-36B9-44AA-A32B-12BDDFE32E52")]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [ComDefaultInterface(typeof(IMyRecordedSoundsHandlerInterFace))]
    [ProgId("LanriNia.Communicator.MyRecordedSounds.MyRecordedSoundsHandler.IMyRecordedSoundsHandlerInterFace")]
    [ComVisible(true)]
    public class MyRecordedSoundsHandler : IMyRecordedSoundsHandlerInterFace
    {
        /// <summary>
        /// Shows the library dialog with all recordings stored in the recordings folder
        /// </summary>
        /// <param name="folderPath">Path to the recordings folder</param>
        /// <param name="outputDeviceId">Device Id for the output device</param>
        /// <param name="deviceType">Type of the output device( enum value)</param>
        /// <param name="deviceBalance">Balance for the output device( enum value)</param>	
        public void ShowMyRecordedSoundsDialog(string folderPath, string outputDeviceId, int deviceType, int deviceBalance)
        {
            // Both wizard entry points and the library dialog need a usable folder; on failure the
            // user has already seen an error and nothing opens.
            if (!CanOpenRecordDialog(folderPath))
            {
                return;
            }
            SoundsLibraryDialog dialog = new SoundsLibraryDialog(folderPath, outputDeviceId, (OutputDeviceType)deviceType, (OutputDeviceBalance)deviceBalance);
            dialog.ShowDialog();
        }

        /// <summary>
        /// Shows the record new sound wizard at its first page
        /// </summary>
        /// <param name="folderPath">Path to the recordings folder</param>
        /// <param name="outputDeviceId">Device Id for the output device</param>
        /// <param name="deviceType">Type of the output device( enum value)</param>
        /// <param name="deviceBalance">Balance for the output device( enum value)</param>
        public void ShowRecordNewSoundDialog(string folderPath, string outputDeviceId, int deviceType, int deviceBalance)
        {
            if (!CanOpenRecordDialog(folderPath))
            {
                return;
            }
            RecordNewSound recordSoundDialog = new RecordNewSound(folderPath, outputDeviceId, (OutputDeviceType)deviceType, (OutputDeviceBalance)deviceBalance);
            // Page 1 asks for the sound name.
            recordSoundDialog.ShowWizardPage(1);
            recordSoundDialog.ShowDialog();        
        }

        /// <summary>
        /// Shows the record new sound wizard page with the sound name filled in
        /// </summary>
        /// <param name="folderPath">Path to the recordings folder</param>
        /// <param name="soundName">The sound name that will be displayed when the wizard has opened</param>
        /// <param name="outputDeviceId">Device Id for the output device</param>
        /// <param name="deviceType">Type of the output device( enum value)</param>
        /// <param name="deviceBalance">Balance for the output device( enum value)</param>
        public void ShowRecordNewSoundDialog(string folderPath, string soundName, string outputDeviceId, int deviceType, int deviceBalance)
        {
            if (!CanOpenRecordDialog(folderPath))
            {
                return;
            }
            RecordNewSound recordSoundDialog = new RecordNewSound(folderPath, outputDeviceId, (OutputDeviceType)deviceType, (OutputDeviceBalance)deviceBalance);
            // SoundText is set before the page is shown because page 2 builds the file path from
            // it.
            recordSoundDialog.SoundText = soundName;
            // The name is already known, so the naming page is skipped.
            recordSoundDialog.ShowWizardPage(2);
            recordSoundDialog.ShowDialog();      
        }

        /// <summary>
        /// Shows a simple quick record sound dialog
        /// </summary>
        /// <param name="existingFileName">Sound file displayd</param>
        /// <param name="outputDeviceId">Device Id for the output device</param>
        /// <param name="deviceType">Type of the output device( enum value)</param>
        /// <param name="deviceBalance">Balance for the output device( enum value)</param>
        /// <returns>The path of the saved sound file, or an empty string</returns>
        public String ShowQuickRecordDialog(string existingFileName, string outputDeviceId, int deviceType,
                                            int deviceBalance)
        {
            // The dialog writes the saved path into this object; it stays empty on cancel or on a
            // failed save.
            RecordedSound recordedSound = new RecordedSound(string.Empty, string.Empty);
            QuickRecordDialog recordDialog = new QuickRecordDialog(existingFileName, outputDeviceId,(OutputDeviceType)deviceType,(OutputDeviceBalance)deviceBalance,recordedSound);
            recordDialog.DialogText = MyRecordedSoundsResource.QuickRecordSoundDialogText;
            recordDialog.ShowDialog();
            
            // The file is a temporary file that this method does not delete.
            return recordedSound.SoundFullName;
        }

        /// <summary>
        /// Returns false for an empty path or a folder that cannot be created. A folder that does
        /// not exist yet is created here.
        /// </summary>
        private bool CanOpenRecordDialog(string path)
        {
            if(path.Equals(String.Empty))
            {
                ExceptionHandler.ShowErrorDialog("Empty path, SoundsLibraryDialog");
                return false;
            }
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch (Exception ex)
                {
                    ExceptionHandler.ShowException(ex);
                    return false;
                }
            }
            return true;
        }
    }
}
