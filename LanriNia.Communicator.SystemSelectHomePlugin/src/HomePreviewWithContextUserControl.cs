/*
 * Adds a content context chooser to the preview type editor and passes the chooser's validity on
 * to the base class's PropertiesValid.
 */
using LanriNia.Communicator.PluginUtilities.UserControls;

namespace LanriNia.Communicator.SystemSelectHomePlugin
{
    internal partial class HomePreviewWithContextUserControl : HomePreviewUserControl
   {
      private readonly IContentContextCollectionProvider _contextCollectionProvider;

      internal HomePreviewWithContextUserControl( IContentContextCollectionProvider contextCollectionProvider) {
         _contextCollectionProvider = contextCollectionProvider;
         // Runs before PopulateContentContext because _contextChooser is only created here.
         InitializeComponent();
         _contextChooser.PopulateContentContext(true, contextCollectionProvider);
      }

      internal string ContentContextName {
         get {
            return _contextChooser.SelectedContentContextName;
         }
         set {
            _contextChooser.SelectedContentContextName = value;
         }
      }

      /// <summary>
      /// Forwards each validity change from the chooser.
      /// </summary>
      private void OnContextValidityChanged(bool isValid) {
         PropertiesValid = isValid;
      }

   }
}
