using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Calculator
{
	/// <summary>
	/// A user control to let the user set the properties for a memory status button.
	/// </summary>
	public partial class CalculatorMemoryUserControl : ButtonPropertiesUserControl
	{
		/// <summary>
		/// Passes straight through to the check box, so it is only meaningful once
		/// InitializeComponent has run.
		/// </summary>
		public bool MemoryVisibleWhenZero
		{
			get { return _visibleCHeckBox.Checked; }
			set { _visibleCHeckBox.Checked = value; }
		}
		
		#region Constructor/Destructor

		/// <summary>
		/// Constructor.
		/// </summary>
		public CalculatorMemoryUserControl()
		{
			InitializeComponent();
		}

		#endregion
	}
}
