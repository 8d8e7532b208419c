using Microsoft.Win32;
using DranoVo;
using LanriNia.Communicator.SkypeEngine.Utilities;

namespace LanriNia.Communicator.SkypeEngine
{
    /// <summary>
    /// Interface for interaction with the skype user pictures. 
    /// </summary>
    public interface IPictureManager
    {
        /// <summary>
        /// Pictures are stored as files in this folder and looked up by contact.
        /// </summary>
        string PicturesDirectory { get; }
        string GetPicturePath(IContact contact);
        string GetPicturePath(string skypeName);
        /// <summary>
        /// For contacts from search results, which are kept apart from friends' pictures.
        /// </summary>
        string GetFoundPicturePath(string skypeName);
        /// <summary>
        /// Removes the cached picture files so they are fetched again.
        /// </summary>
        void ClearCache();
    }
}
