/*
 * Takes a webcam snapshot into the active user's pictures folder under the first unused numbered
 * file name. Execute finds the folder and creates it if needed, then tries names upward from 1. It
 * then either asks the webcam tool to write the file directly or, when the path holds a character
 * above code 255, captures to a system temp file, moves it into place and raises the picture-taken
 * notification itself. Folder, temp-file and move errors are shown through ExceptionHandler rather
 * than thrown, and a folder error ends Execute with no capture.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LanriNia.Communicator.PluginBase;
using System.Windows.Forms;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.WebCamPlugin.Properties;

namespace LanriNia.Communicator.WebCamPlugin
{
    class CapturePictureAction:PluginCommandClass<WebCamPlugin>
    {
        /// <summary>
        /// Identifier under which this action is registered with the plugin base.
        /// </summary>
        public const string CommandID = "{3DCFAF9F-1080-4d46-9F6B-ADA428B89A12}";

        /// <summary>
        /// Create the action
        /// </summary>
        public CapturePictureAction()
            : base(CommandID, Resources.CapturePictureActionName, Resources.CapturePictureActionInfo, Resources.WebCamPluginName, Resources.WebCamPluginName)
        {
        }

        /// <summary>
        /// Activate the action
        /// </summary>
        /// <param name="properties">Properties of the action</param>
        public override void Execute(List<IProperty> properties)
        {
            // The counter goes up on each call, including calls that end early because the folder
            // could not be made.
            ExecuteCount++;
            VSCommunicatorLib.DisplayDocument displayDoc = Document.DisplayDocument; 
            string pictureDirectory= CreatePictureDiractory(displayDoc);

            // An empty path means the folder could not be created, so nothing is captured.
            if (!String.IsNullOrEmpty(pictureDirectory))
            {

                // make file name
                string fileName;
                int count = 1;
                // Names are the Picture resource text, a space, N and ".jpg", with N counting from
                // 1; if numbers 1 and 2 already exist, the loop stops at 3.
                while (true)
                {
                    fileName = Path.Combine(pictureDirectory, Resources.Picture + " " + count + ".jpg");

                    // fileName is already rooted in pictureDirectory, so Path.Combine returns it
                    // unchanged and the check tests that full path.
                    if (!File.Exists(Path.Combine(pictureDirectory,fileName)))
                        break;
                    count++;
                }

                // Paths with any character above 255 take the temp-file route, after which
                // NotifyOnPictureTaken is called explicitly; the direct branch makes no such call
                // here.
                if (ContainsNonAscii(fileName))
                {
                    CaptureToTempFile(displayDoc, fileName);
                    displayDoc.Application.Tools.WebCam.NotifyOnPictureTaken();
                }
                else
                    displayDoc.Application.Tools.WebCam.CapturePicture(fileName);
            }
        }

        /// <summary>
        /// Captures into a fresh temp file, then moves it to fileName. If no temp name can be
        /// obtained, the empty string it started with is what CapturePicture receives.
        /// </summary>
        private void CaptureToTempFile(VSCommunicatorLib.DisplayDocument displayDoc, string fileName)
        {
            string tempFilePath = string.Empty;
            
            tempFilePath = GetTempFileName(tempFilePath);
            displayDoc.Application.Tools.WebCam.CapturePicture(tempFilePath);
            CopyTempFileToPictureFolder(tempFilePath, fileName);
        }

        /// <summary>
        /// File.Move throws if fileName already exists or the temp file is missing; the exception
        /// is shown and the temp file stays where it is.
        /// </summary>
        private void CopyTempFileToPictureFolder(string tempFilePath, string fileName)
        {
            try
            {
                File.Move(tempFilePath, fileName);
            }
            catch (Exception ex)
            {
                ExceptionHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Returns a new empty temp file path from Path.GetTempFileName, or the passed-in value
        /// unchanged if that call throws.
        /// </summary>
        private string GetTempFileName(string tempFilePath)
        {
            try
            {
                tempFilePath = Path.GetTempFileName();
            }
            catch (Exception ex)
            {
                ExceptionHandler.ShowException(ex);
            }
            return tempFilePath;
        }

        /// <summary>
        /// Returns true as soon as one character code is above 255, for example a CJK character;
        /// Latin-1 characters such as 'é' (233) return false.
        /// </summary>
        private bool ContainsNonAscii(string path)
        {
            foreach (char c in path)
            {
                if (c > 255)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Looks up the user's pictures folder and creates it when it is absent; if creation
        /// throws, the error is shown and empty is returned.
        /// </summary>
        private string CreatePictureDiractory(VSCommunicatorLib.DisplayDocument displayDoc)
        {
            string pictureFolder = displayDoc.Application.ActiveUser.GetDefaultFolder(VSCommunicatorLib.UserFolder.ufPictures); 
            if (!Directory.Exists(pictureFolder))
            {
                try
                {
                    Directory.CreateDirectory(pictureFolder);
                }
                catch (Exception ex)
                {
                    ExceptionHandler.ShowException(ex);
                    return String.Empty;
                }
            }
            return pictureFolder;
        }
    }
}
