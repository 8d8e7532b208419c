/*
 * Dialog for EnableWindowsControlAction: three radio buttons expose EnableWindowsControlEnum
 * through CurrentSelection, which ShowDialog fills from the stored property before showing and
 * reads back after OK to store as an int.
 */
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.CoreSettings.EyeTracking.WindowsControl
{
	public partial class EnableWindowsControlActionDialog : CommandDialog
	{
		#region Constructors and Destructors

		/// <summary>
		/// Initializes a new instance of the <see cref="EnableWindowsControlActionDialog"/> class.
		/// </summary>
		public EnableWindowsControlActionDialog()
		{
			this.InitializeComponent();
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets or sets the CurrentSelection.
		/// </summary>
		/// <value>
		/// The CurrentSelection
		/// </value>
		public EnableWindowsControlEnum CurrentSelection
		{
			get
			{
				// Toggle is checked first, then Enable, so with no button checked the result falls
				// through to Disable.
				if (_radioButtonToggle.Checked)
				{
					return EnableWindowsControlEnum.Toggle;
				}
				if (_radioButtonEnable.Checked)
				{
					return EnableWindowsControlEnum.Enable;
				}

				return EnableWindowsControlEnum.Disable;
			}

			set
			{
				// A value matching no case leaves the checked button unchanged, which on a new
				// dialog is Toggle, the designer default.
				switch (value)
				{
					case EnableWindowsControlEnum.Toggle:
						this._radioButtonToggle.Checked = true;
						break;
					case EnableWindowsControlEnum.Enable:
						_radioButtonEnable.Checked = true;
						break;
					case EnableWindowsControlEnum.Disable:
						_radioButtonDisable.Checked = true;
						break;
				}
			}
		}

		#endregion
	}
}
