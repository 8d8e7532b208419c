/*
 * Holds an album name as a plugin variable that starts empty, and records alongside it whether the
 * name belongs to an album being newly created.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PictureViewer.Properties;

namespace LanriNia.Communicator.PictureViewer.PluginVariables
{
    public class AlbumName : PluginVariableClass
    {

        public const string VariableID = "{E51F2F04-3020-431f-BBB5-59B42BE4B5B4}";

        private bool _creatingNewAlbum;

        public bool CreatingNewAlbum { get { return _creatingNewAlbum; } }

        public void SetCurrentName(string name, bool creatingNew)
        {
            // The flag is stored before SetValue, so CreatingNewAlbum already matches this call
            // while the value is being set.
            _creatingNewAlbum = creatingNew;
            SetValue(name, true);
        }

        public AlbumName()
            : base(VariableID, Resources.VariableAlbumNameName)
        { SetValue("", false); } 
    }
}
