using System.Diagnostics.CodeAnalysis;

namespace LanriNia.Communicator.Calculator
{
	/// <summary>
	/// Standard calculator plugin for Office Communicator.
	/// </summary>
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Lines needed.")]
	public class Calculator : PluginBase.PluginClass
	{
		private CalculatorDocument _calculatorDocument;

		#region Constructor/Destructor

		/// <summary>
		/// Plugin constructor.
		/// </summary>
		public Calculator()
		{
			// Fixed plugin identity; changing it would separate the plugin from buttons already
			// configured with it.
			ID = "{342D3B18-E682-46ad-80AD-20FDD9C0CB44}";

			Name = Properties.CalculatorResources.PluginName;
			Description = Properties.CalculatorResources.PluginDescription;

			// Create a new document
			_calculatorDocument = new CalculatorDocument();

			// Command types
			Commands.Add(new ButtonPressedCommand());

			// Set the plugin on all commands, and pass them their document.
			foreach (PluginBase.PluginCommandClass<CalculatorDocument> command in Commands)
			{
				// Commands and button types are wired here, so any added after this loop would get
				// no Plugin or Document.
				command.Plugin = this;
				command.Document = _calculatorDocument;
			}

			// Button Types
			ButtonTypes.Add(new CalculatorDisplayButtonType());
			ButtonTypes.Add(new MemoryStatusButtonType());

			// Set the plugin on all button types, and pass them their document.
			foreach (PluginBase.PluginButtonTypeClass<CalculatorDocument> buttonType in ButtonTypes)
			{
				buttonType.Plugin = this;
				buttonType.Document = _calculatorDocument;
			}
		}

		#endregion

		#region Interface IPlugin Members
		/// <summary>
		/// Set the Display Document.
		/// </summary>
		public override void SetDisplayDocument(VSCommunicatorLib.DisplayDocument displayDocument)
		{
			base.SetDisplayDocument(displayDocument);

			// The calculator document needs the display document to find buttons and to refresh
			// them after each key press.
			_calculatorDocument.DisplayDocument = displayDocument;
		}

		#endregion
	}
}
