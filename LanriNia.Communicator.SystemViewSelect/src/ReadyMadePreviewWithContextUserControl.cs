/*
 * Extends the ready-made source panel with a content-context chooser, exposes the chosen context
 * name, and passes the chooser's validity changes on to PropertiesValid, which the host can check.
 */
using LanriNia.Communicator.PluginUtilities.UserControls;

namespace LanriNia.Communicator.SystemViewSelect
{
	public partial class ReadyMadePreviewWithContextUserControl : ReadyMadePreviewUserControl
	{
		public ReadyMadePreviewWithContextUserControl(IContentContextCollectionProvider contextCollectionProvider)
		{
			InitializeComponent();
			_contextChooser.PopulateContentContext(true, contextCollectionProvider);
		}

		public string SelectedContentContextName
		{
			get { return _contextChooser.SelectedContentContextName; }
			set { _contextChooser.SelectedContentContextName = value; }
		}

		private void OnContentContextValidityChanged(bool isValid)
		{
			PropertiesValid = isValid;
		}
	}
}
