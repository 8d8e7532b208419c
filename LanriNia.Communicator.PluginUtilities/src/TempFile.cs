/*
 * Places content in a fresh, randomly named folder under the system temp directory and deletes
 * both file and folder again on disposal. The content comes from a bitmap, a byte array, or an
 * existing file copied under its own or a given name. Dispose, TryDispose and the finalizer all go
 * through CleanUp, which removes the file and then the folder. Path joins the folder and file
 * name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.IO;

namespace LanriNia.Communicator.PluginUtilities
{
    public class TempFile : IDisposable
    {
        string _tempFileName;
        string _tempDirPath;
        string _description;
        string _tag;

        public TempFile(Bitmap pic, string fileName)
        {
            DirectoryInfo di;
            //Search for an unused temp dir
            do
            {
                // GetRandomFileName gives a random name, and the loop retries until it names a
                // folder that does not exist yet. The trailing backslash keeps FullName ending in
                // a separator, so Path and the save target are plain concatenations.
                di = new DirectoryInfo(System.IO.Path.GetTempPath() + System.IO.Path.GetRandomFileName() + "\\");
            } while (di.Exists);
            
            //Create it
            try
            {
                // Failures while creating the folder or saving the picture are swallowed, so the
                // object is still built even when no file exists at Path.
                di.Create();
            }
            catch (Exception )
            {
            }

            _tempDirPath = di.FullName;
            _tempFileName = fileName;
            
            //Save the picture
            try
            {
                pic.Save(_tempDirPath + _tempFileName);
            }
            catch (Exception )
            {
            }
        }

        public TempFile(byte[] data, string fileName)
        {
            // first find unused dir
            DirectoryInfo di;
            do
            {
                di = new DirectoryInfo(System.IO.Path.GetTempPath() + System.IO.Path.GetRandomFileName() + "\\");
            } while (di.Exists);

            // create dir
            try
            {
                di.Create();
            }
            catch (Exception)
            {
            }

            // write file
            _tempDirPath = di.FullName;
            _tempFileName = fileName;
            try
            {
                using (FileStream stream = new FileStream(_tempDirPath + _tempFileName, System.IO.FileMode.Create))
                {
                    // A write failure is swallowed like the folder error above. A null data array
                    // also fails inside the try and is swallowed, leaving no file at Path.
                    stream.Write(data, 0, data.Length);
                    stream.Flush();
                    stream.Close();
                }
            }
            catch (Exception)
            {
            }
            _description = "";
            _tag = "";
        }

        /// <summary>
        /// The copy keeps the source file's own name, taken from the FileInfo.
        /// </summary>
        public TempFile(String fullFileName)
        {
            // Retrieve file name
            FileInfo file = new FileInfo(fullFileName);

            // Create temp file
            Initialize(fullFileName, file.Name);
            _description = "";
            _tag = "";
        }
        public TempFile(String fullSourceFileName, String fileName)
        {
            Initialize(fullSourceFileName, fileName);
            _description = "";
            _tag = "";
        }

        ~TempFile()
        {
            CleanUp();
        }
        #region IDisposable Members

        /// <summary>
        /// Ignores whether cleanup succeeded and suppresses the finalizer anyway, so a failed
        /// deletion is not retried.
        /// </summary>
        public void Dispose()
        {
            CleanUp();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Suppresses the finalizer only when both deletions succeed, so a file that cannot be
        /// deleted now is tried again at finalization. TempFileList uses this result to decide
        /// whether to drop an entry.
        /// </summary>
        public bool TryDispose()
        {
            if (CleanUp())
            {
                GC.SuppressFinalize(this);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Deletes the file first because DirectoryInfo.Delete without arguments fails on a
        /// non-empty folder. Either failure returns false; a missing file or folder counts as
        /// success.
        /// </summary>
        private bool CleanUp()
        {

            try
            {
                // Delete Temp file
                FileInfo fi = new FileInfo(_tempDirPath + _tempFileName);
                if (fi.Exists)
                {
                    fi.Delete();
                }
            }
            catch
            {
                return false;
            }

            try
            {
                // Delete Temp dir
                DirectoryInfo di = new DirectoryInfo(_tempDirPath);
                if (di.Exists)
                {
                    di.Delete();
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
        #endregion

        public String Path
        {
            get
            {
                return _tempDirPath + _tempFileName;
            }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public string FileName
        {
            get { return _tempFileName; }
        }

        public string Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }
        
        private void Initialize(String fullSourceFileName, String fileName)
        {
            // Create FileInfo from the source path
            FileInfo source = new FileInfo(fullSourceFileName);

            // Check if the file exists
            if (!source.Exists)
            {
                // Unlike the bitmap and byte constructors, the copying constructors throw when the
                // source is missing. A CopyTo failure also propagates, after the temp folder has
                // been created.
                throw new Exception("No file exists at the given path");
            }
            
            DirectoryInfo di;
            //Search for an unused temp dir
            do
            {
                di = new DirectoryInfo(System.IO.Path.GetTempPath() + System.IO.Path.GetRandomFileName()+"\\" );
            } while(di.Exists);
            
            //Create it
            try
            {
                di.Create();
            }
            catch (Exception )
            {
            }

            _tempDirPath =  di.FullName;
            _tempFileName = fileName;

            source.CopyTo(_tempDirPath + _tempFileName );
        }
    }
}
