using System.ComponentModel;
using System.Windows.Forms;
using LanriNia.Communicator.Utilities.Forms;
using LanriNia.Communicator.PluginUtilities.UserControls;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.HomePage
{
	public class FavoriteCategoryCommandDialog : CommandDialog
	{
		#region Private Fields
		private FavoriteCategoryUserControl _favoriteCategoryUserControl;
		private IContainer components;
		private Panel panelEditArea;
		#endregion

		#region Constructor/Destructor
		public FavoriteCategoryCommandDialog()
		{
			InitializeComponent();

			_favoriteCategoryUserControl = new FavoriteCategoryUserControl();
			PositionSelectedButtonTypeUserControl();
			Controls.Add(_favoriteCategoryUserControl);

		}

		~FavoriteCategoryCommandDialog()
		{
			Controls.Remove(_favoriteCategoryUserControl);
			_favoriteCategoryUserControl = null;
		}
		#endregion

		#region Private Methods
		private void PositionSelectedButtonTypeUserControl()
		{
			if (_favoriteCategoryUserControl != null) 
			{
				_favoriteCategoryUserControl.Location = panelEditArea.Location;
				_favoriteCategoryUserControl.Size = panelEditArea.Size;
            }
		}
		#endregion

		#region Public Properties
		public FavoriteCategoryUserControl FavoriteCategoryUserControl
		{
			get 
			{ 
				return _favoriteCategoryUserControl; 
			}
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FavoriteCategoryCommandDialog));
			panelEditArea = new Panel();
			SuspendLayout();

			resources.ApplyResources(_cancelButton, "_cancelButton");
			resources.ApplyResources(_okButton, "_okButton");

			resources.ApplyResources(panelEditArea, "panelEditArea");
			panelEditArea.Name = "panelEditArea";

			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(panelEditArea);
			Name = "FavoriteCategoryCommandDialog";
			Controls.SetChildIndex(_okButton, 0);
			Controls.SetChildIndex(_cancelButton, 0);
			Controls.SetChildIndex(panelEditArea, 0);
			ResumeLayout(false);
		}
	}
}
