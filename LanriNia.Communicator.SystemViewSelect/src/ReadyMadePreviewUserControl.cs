/*
 * A button-properties panel where the user picks where ready-made page sets come from: a typed or
 * browsed folder, or a category from the combo. A checkbox controls whether names are shown. The
 * host reads and writes the choices through the public properties. The two radio buttons decide
 * which source controls are enabled.
 */
using System;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
namespace LanriNia.Communicator.SystemViewSelect
{
	public partial class ReadyMadePreviewUserControl : ButtonPropertiesUserControl
	{
		public ReadyMadePreviewUserControl()
		{
			InitializeComponent();

			_showNameCheck.Text = Properties.SVSResources.ShowNameCheckBoxText;
			// InitializeComponent has already wired CheckedChanged, so this fires
			// UpdateSourceControls and the panel opens with the folder controls enabled and the
			// combo disabled.
			_folderRadio.Checked = true;

			InitializeCategories();
		}

		/// <summary>
		/// SourceCategory casts between the combo's SelectedIndex and ReadyMadeCategory, so these
		/// items must stay in the enum's declared order.
		/// </summary>
		private void InitializeCategories()
		{
			_categoryCombo.BeginUpdate();

			_categoryCombo.Items.Add(Properties.SVSResources.Text);
			_categoryCombo.Items.Add(Properties.SVSResources.Symbol);
			_categoryCombo.Items.Add(Properties.SVSResources.Keyboards);
			_categoryCombo.Items.Add(Properties.SVSResources.Email);
			_categoryCombo.Items.Add(Properties.SVSResources.TextMessaging);
			_categoryCombo.Items.Add(Properties.SVSResources.Games);
			_categoryCombo.Items.Add(Properties.SVSResources.Miscellaneous);
			_categoryCombo.Items.Add(Properties.SVSResources.MyDisplays);
			_categoryCombo.Items.Add(Properties.SVSResources.Telecommunication);
            _categoryCombo.Items.Add(Properties.SVSResources.Paper);

			_categoryCombo.EndUpdate();
		}

		public bool ShowNameCheckBoxVisible
		{
			get { return _showNameCheck.Visible; }
			set { _showNameCheck.Visible = value; }
		}

		public bool ShowName
		{
			get { return _showNameCheck.Checked; }
			set { _showNameCheck.Checked = value; }
		}

		public SystemViewSelectDocument.ReadyMadeCategory SourceCategory
		{
			// With nothing selected, SelectedIndex is -1 and is cast to that enum value.
			get { return (SystemViewSelectDocument.ReadyMadeCategory) _categoryCombo.SelectedIndex; }
			set { _categoryCombo.SelectedIndex = (int) value; }
		}

		public string SourceFolder
		{
			get { return _folderTextBox.Text; }
			set { _folderTextBox.Text = value; }
		}

		public PageSetSourceType SourceType
		{
			// Any state where the folder radio is unchecked, including neither radio checked,
			// reads as Category.
			get { return (_folderRadio.Checked) ? PageSetSourceType.Folder : PageSetSourceType.Category; }
			set
			{
				_folderRadio.Checked = (value == PageSetSourceType.Folder);
				_categoryRadio.Checked = (value == PageSetSourceType.Category);
			}
		}

		private void ReadyMadePreviewUserControl_Load(object sender, EventArgs e)
		{
			_showNameCheck.Visible = ShowNameCheckBoxVisible;
			_showNameCheck.Checked = ShowName;
		}

		private void ReadyMadePreviewUserControl_Paint(object sender, PaintEventArgs e)
		{
			_showNameCheck.Visible = ShowNameCheckBoxVisible;
		}

		private void OnBrowseForFolder(object sender, EventArgs e)
		{
			BrowseForFolder();
		}

		private void OnRadioChanged(object sender, EventArgs e)
		{
			UpdateSourceControls();
		}

		/// <summary>
		/// The dialog starts at the current text; only OK copies the chosen path back, and Cancel
		/// leaves the text unchanged.
		/// </summary>
		private void BrowseForFolder()
		{
			FolderBrowserDialog fd = new FolderBrowserDialog();
			fd.SelectedPath = _folderTextBox.Text;
			fd.ShowNewFolderButton = true;

			if (fd.ShowDialog() == DialogResult.OK)
			{
				_folderTextBox.Text = fd.SelectedPath;
			}
		}

		/// <summary>
		/// Each source control is enabled only while its own radio is checked.
		/// </summary>
		private void UpdateSourceControls()
		{
			_folderTextBox.Enabled = _folderRadio.Checked;
			_browseButton.Enabled = _folderRadio.Checked;
			_categoryCombo.Enabled = _categoryRadio.Checked;
		}
	}
}
