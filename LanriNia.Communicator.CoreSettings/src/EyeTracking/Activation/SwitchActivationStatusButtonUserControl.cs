/*
 * Edit panel for the switch activation status button: two radio buttons stand for the two
 * SwitchTimeType values through CurrentType, which StartEdit sets from the parsed button
 * properties and StopEdit reads back to store as an int.
 */
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.CoreSettings.EyeTracking.Activation
{
	public partial class SwitchActivationStatusButtonUserControl : ButtonPropertiesUserControl
	{
		#region Constructors and Destructors

		/// <summary>
		/// Initializes a new instance of the <see cref="SwitchActivationStatusButtonUserControl"/> class. 
		/// </summary>
		public SwitchActivationStatusButtonUserControl()
		{
			InitializeComponent();
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets or sets the CurrentType.
		/// </summary>
		/// <value>the type</value>
		public SwitchActivationStatusButton.SwitchTimeType CurrentType
		{
			get
			{
				// Any state other than the interval button being checked reads as ActivationTime,
				// including neither button checked.
				var currentType = SwitchActivationStatusButton.SwitchTimeType.ActivationTime;

				if (_radioButtonActivationIntervalTime.Checked)
				{
					currentType = SwitchActivationStatusButton.SwitchTimeType.ActivationIntervalTime;
				}

				return currentType;
			}

			set
			{
				// Only ActivationIntervalTime checks the interval button; every other value, even
				// an undefined enum number, checks the activation time button.
				if (value == SwitchActivationStatusButton.SwitchTimeType.ActivationIntervalTime)
				{
					_radioButtonActivationIntervalTime.Checked = true;
				}
				else
				{
					_radioButtonActivationTime.Checked = true;
				}
			}
		}

		#endregion
	}
}
