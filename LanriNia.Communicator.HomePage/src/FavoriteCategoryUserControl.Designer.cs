using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanriNia.Communicator.HomePage.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities.Forms;

namespace LanriNia.Communicator.HomePage
{
	public class FavoriteCategoryUserControl : ButtonPropertiesUserControl
	{
		#region Private Fields
		private IContainer components;
		private ListBox _favoriteCategoryList;

		private RadioButton _radioThumbnail;
        private RadioButton _radioIcon;
		private LabelWithDivider _labelWithDivider;
		private RadioButton _textOnlyRB;

		private bool _previewTypeRadioGroupVisible;

	    #endregion

        public FavoriteCategoryUserControl()          
		{
			InitializeComponent();

            _previewTypeRadioGroupVisible = true;

            FillList();
            _radioThumbnail.Checked = true;
        }

        public bool PreviewTypeRadioGroupVisible
        {
            get { return _previewTypeRadioGroupVisible; }
            set { _previewTypeRadioGroupVisible = value; }
        }

        public HomePageDocument.PageSetPreviewType PreviewType
        {
            get
            {
				if (_radioThumbnail.Checked)
				{
					return HomePageDocument.PageSetPreviewType.Thumbnail;
				}
				if (_radioIcon.Checked)
				{
					return HomePageDocument.PageSetPreviewType.Icon;
				}
				return HomePageDocument.PageSetPreviewType.Text;
		    }

            set 
            {
				if (value == HomePageDocument.PageSetPreviewType.Thumbnail)
				{
					_radioThumbnail.Checked = true;
				}
				else if (value == HomePageDocument.PageSetPreviewType.Icon)
				{
					_radioIcon.Checked = true;
				}
				else
				{
					_textOnlyRB.Checked = true;
				}
			}
		}

		public HomePageDocument.FavoriteCategory SelectedCategory
		{
			get 
			{
				if (_favoriteCategoryList.SelectedIndex > 0)
				{
					return (HomePageDocument.FavoriteCategory)_favoriteCategoryList.SelectedIndex;
				}
				return HomePageDocument.FavoriteCategory.Communication;
			}
			set
			{
				int i = (int)value;
				if ((i >= 0) && (i < _favoriteCategoryList.Items.Count))
				{
					_favoriteCategoryList.SelectedIndex = i;
				}
				else
				{
					_favoriteCategoryList.SelectedIndex = 0;
				}
			}
		}

		private void FillList()
		{
			_favoriteCategoryList.Items.Add(HomePageResources.Communication);
			_favoriteCategoryList.Items.Add(HomePageResources.Keyboard);
			_favoriteCategoryList.Items.Add(HomePageResources.Email);
			_favoriteCategoryList.Items.Add(HomePageResources.TextMessaging);
		}

		private void SetRadioVisible()
        {
            _radioIcon.Visible = _previewTypeRadioGroupVisible;
            _radioThumbnail.Visible = _previewTypeRadioGroupVisible;
			_labelWithDivider.Visible = _previewTypeRadioGroupVisible;
			_textOnlyRB.Visible = _previewTypeRadioGroupVisible;
		}

        private void FavoriteCategoryUserControl_Load(object sender, System.EventArgs e)
        {
            SetRadioVisible();
            _favoriteCategoryList.SelectedIndex = (int)SelectedCategory;
        }

		private void FavoriteCategoryUserControl_Paint(object sender, PaintEventArgs e)
		{
            SetRadioVisible();
        }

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
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FavoriteCategoryUserControl));
			_favoriteCategoryList = new ListBox();
			_radioThumbnail = new RadioButton();
			_radioIcon = new RadioButton();
			_labelWithDivider = new LabelWithDivider();
			_textOnlyRB = new RadioButton();
			SuspendLayout();

			_favoriteCategoryList.FormattingEnabled = true;
			resources.ApplyResources(_favoriteCategoryList, "_favoriteCategoryList");
			_favoriteCategoryList.Name = "_favoriteCategoryList";

			resources.ApplyResources(_radioThumbnail, "_radioThumbnail");
			_radioThumbnail.Name = "_radioThumbnail";
			_radioThumbnail.TabStop = true;
			_radioThumbnail.UseVisualStyleBackColor = true;

			resources.ApplyResources(_radioIcon, "_radioIcon");
			_radioIcon.Name = "_radioIcon";
			_radioIcon.TabStop = true;
			_radioIcon.UseVisualStyleBackColor = true;

			_labelWithDivider.ForeColor = Color.FromArgb(0, 0, 0);
			_labelWithDivider.Gap = 10;
			resources.ApplyResources(_labelWithDivider, "_labelWithDivider");
			_labelWithDivider.Name = "_labelWithDivider";

			resources.ApplyResources(_textOnlyRB, "_textOnlyRB");
			_textOnlyRB.Name = "_textOnlyRB";
			_textOnlyRB.TabStop = true;
			_textOnlyRB.UseVisualStyleBackColor = true;

			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(_textOnlyRB);
			Controls.Add(_labelWithDivider);
			Controls.Add(_radioIcon);
			Controls.Add(_radioThumbnail);
			Controls.Add(_favoriteCategoryList);
			Name = "FavoriteCategoryUserControl";
			Load += new System.EventHandler(FavoriteCategoryUserControl_Load);
			Paint += new PaintEventHandler(FavoriteCategoryUserControl_Paint);
			ResumeLayout(false);
		}
    }
}
