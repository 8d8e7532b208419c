using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.CoreSettings.EyeTracking.Activation
{
	/// <summary>
	/// user control for the edit dialog
	/// </summary>
	public partial class BlinkTimeStatusButtonUserControl : ButtonPropertiesUserControl
	{

		#region Constructors and Destructors

		/// <summary>
		/// Initializes a new instance of the <see cref="BlinkTimeStatusButtonUserControl"/> class.
		/// </summary>
		public BlinkTimeStatusButtonUserControl()
		{
			InitializeComponent();
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets or sets the type.
		/// </summary>
		/// <value>the type</value>
		public BlinkTimeStatusButton.BlinkTimeType CurrentType
		{
			get
			{
				var currentType = BlinkTimeStatusButton.BlinkTimeType.MinBlinkTime;

				// Min is the fallback: if neither radio button is checked the getter still reports
				// MinBlinkTime.
				if (_radioButtonBlinkTimeMax.Checked)
				{
					currentType = BlinkTimeStatusButton.BlinkTimeType.MaxBlinkTime;
				}

				return currentType;
			}
			set
			{
				// Only one button is set; both sit in the same container, so checking one unchecks
				// the other.
				if (value == BlinkTimeStatusButton.BlinkTimeType.MaxBlinkTime)
				{
					_radioButtonBlinkTimeMax.Checked = true;
				}
				else
				{
					_radioButtonBlinkTimeMin.Checked = true;
				}
			}
		}

		#endregion
	}
}
