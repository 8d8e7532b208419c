/*
 * Edit control for a display button's line count. StartEdit sets CurrentMethod before the control
 * loads, the Load handler checks the matching radio button, and StopEdit reads the choice back
 * through DisplayTypeChoosed.
 */
using System;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Calculator
{
	/// <summary>
	/// A user control to let the user set the properties for a calculator display button.
	/// </summary>
	public partial class CalculatorDisplayButtonTypeUserControl : ButtonPropertiesUserControl
	{
		#region Private Data Members

		/// <summary>
		/// Only seeds the radio buttons at load; it does not track later clicks.
		/// </summary>
		private CalculatorDisplayButtonType.CalculatorDisplayMethod _currentMethod;
		#endregion

		#region Public Properties

		/// <summary>
		/// The CurrentMethod.
		/// </summary>
		public CalculatorDisplayButtonType.CalculatorDisplayMethod CurrentMethod
		{
			get { return _currentMethod; }
			set { _currentMethod = value; }
		}
		
		#endregion

		#region Constructor/Destructor

		/// <summary>
		/// Constructor.
		/// </summary>
		public CalculatorDisplayButtonTypeUserControl()
		{
			InitializeComponent();
		}

		public CalculatorDisplayButtonType.CalculatorDisplayMethod DisplayTypeChoosed()
		{
			// Any state other than the first radio checked, including none checked, counts as
			// ThreeLines.
			if (displayTypeOneRadio.Checked) 
				return CalculatorDisplayButtonType.CalculatorDisplayMethod.OneLine;
			else
				return CalculatorDisplayButtonType.CalculatorDisplayMethod.ThreeLines;
		}

		#endregion

		/// <summary>
		/// Runs on Load, so CurrentMethod must be set before the control is first shown; setting it
		/// afterwards does not move the radios.
		/// </summary>
		private void CalculatorDisplayButtonTypeUserControl_Load(object sender, EventArgs e)
		{
			// Update display
			if (_currentMethod == CalculatorDisplayButtonType.CalculatorDisplayMethod.OneLine)
			{
				displayTypeOneRadio.Checked = true;
			}
			else
			{
				displayTypeTwoRadio.Checked = true;
			}
		}
    }
}
