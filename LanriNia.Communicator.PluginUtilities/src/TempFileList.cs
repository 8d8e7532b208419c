/*
 * Keeps temp files under generated GUID keys and deletes them in batches. A caller adds a file and
 * gets a key, marks it with SetDisposable when done, and a later CleanUp deletes every marked file
 * it can. Unknown keys are ignored or give null rather than throwing.
 */
using System;
using System.Collections.Generic;

namespace LanriNia.Communicator.PluginUtilities
{
    public class TempFileList
    {
        public Guid AddTempFile(TempFile tempFile)
        {
            Guid key = Guid.NewGuid();
            TempFileEx tempFileEx = new TempFileEx();
            tempFileEx.ReadyToDispose = false;
            tempFileEx.TempFile = tempFile;
            _tempFiles.Add(key, tempFileEx);
            return key;
        }

        public void SetDisposable(Guid key)
        {
            try
            {
                _tempFiles[key].ReadyToDispose = true;
            }
            catch
            {
                // not much to do here
            }
        }

        public TempFile GetTempFile(Guid key)
        {
            try
            {
                return _tempFiles[key].TempFile;
            }
            catch
            {
                return null;
            }
        }

        public void CleanUp()
        {
            List<Guid> removeTheseGUIDs = new List<Guid>();

            // Marked keys are collected first because removing entries from the dictionary while
            // enumerating its keys would throw.
            foreach (Guid tempFilesKey in _tempFiles.Keys)
            {
                try
                {
                    if (_tempFiles[tempFilesKey].ReadyToDispose)
                    {
                        removeTheseGUIDs.Add(tempFilesKey);
                    }
                }
                catch
                {
                    // not much to do here
                }
            }
            
            foreach (Guid guid in removeTheseGUIDs)
            {
                try
                {
                    // An entry is removed only when TryDispose deletes both file and folder.
                    // Otherwise it stays marked and is tried again on the next CleanUp.
                    if (_tempFiles[guid].TempFile.TryDispose())
                    {
                        _tempFiles.Remove(guid);
                    }
                }
                catch
                {
                    // not much to do here
                }
            }

        }

        private Dictionary<Guid, TempFileEx> _tempFiles = new Dictionary<Guid, TempFileEx>();

        /// <summary>
        /// Pairs a temp file with its ready-to-delete flag; AddTempFile starts each entry as not
        /// ready.
        /// </summary>
        private class TempFileEx
        {
            private TempFile _tempFile;
            private bool _readyToDispose;

            public bool ReadyToDispose
            {
                get { return _readyToDispose; }
                set { _readyToDispose = value; }
            }
	         public TempFile TempFile
	        {
		        get { return _tempFile;}
		        set { _tempFile = value;}
	        }
        }
    }
}
