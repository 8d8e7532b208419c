using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.KeyboardPlugin.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.KeyboardPlugin
{
	/// <summary>
	/// Buttontype for a sign type button
	/// </summary>
   class SignsButtonType : PluginButtonTypeClass<KeyboardDocument>
	{
		/// <summary>
		/// ID for the button type
		/// </summary>
		public const string ButtonTypeID = "{B23BCE67-2904-40d1-9B58-E9D9169C89CB}";

		/// <summary>
		/// id for property to use as text
		/// </summary>
		private const string TextProperty = "text";

		/// <summary>
		/// Control for properties dialog
		/// </summary>
		private ContentTextUserControl _control;

		/// <summary>
		/// Constructor for the buttontype
		/// </summary>
      public SignsButtonType()
      : base(ButtonTypeID,
					Resources.SymbolButtonTypeName,
					Resources.SymbolButtonTypeDescription,
					Resources.MainGroup,
					Resources.SubGroupKeyboardState )
      {
			// New buttons of this type get this command by default, the same command the symbols
			// template adds.
			this.DefaultCommands = new List<string>();
			this.DefaultCommands.Add("{DB7A8807-F6B5-4147-9BAF-92F062637174}");
      }

		/// <summary>
		/// Updates button
		/// </summary>
		public override void UpdateButton(int buttonID, List<IProperty> properties)
		{
			DisplayButton btn = this.Document.DisplayDocument.Display.GetButtonFromID(buttonID);
			// The page name selects whose content state is checked, since content is tracked per
			// layout.
			string layoutName = btn != null ? btn.Page.Name : null;

			if ( btn != null )
			{
				// text
				btn.TextObject.Text = GetPropertyValue( properties, TextProperty, Resources.Signs );

            // highlight if content is signs
				if ( this.Document.GetCurrentContent( layoutName ) == KeyboardDocument.Content.signs )
				{
               // if already highlighted return
					if ( this.Document.ChangedColorsSigns.ContainsKey(buttonID) )
						return;

               // save original color
					int origColor = btn.BackgroundColor;
					// The dictionary marks the button as highlighted, and its stored color is what
					// gets restored later, so the entry must be added before the color changes.
					this.Document.ChangedColorsSigns.Add(buttonID, origColor );

               // highlight
					btn.BackgroundColor = KeyboardDocument.ChangeToSelectedColor( origColor, KeyboardDocument.HighlightColorChange );
				}
				else
				{
            // restore original color
					if ( this.Document.ChangedColorsSigns.ContainsKey(buttonID) )
					{
						// The restore happens only if this type highlighted the button, and
						// removing the entry lets a later highlight save the current color again.
						btn.BackgroundColor = this.Document.ChangedColorsSigns[buttonID];
						this.Document.ChangedColorsSigns.Remove(buttonID);
					}
				}
			}
		}

		/// <summary>
		/// Updates setup view for a button
		/// </summary>
		/// <param name="buttonID">ID of button</param>
		/// <param name="properties">Properties set for this button</param>
		public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
		{
			// GetButtonFromID is not null-checked here, unlike in UpdateButton.
			DisplayButton btn = this.Document.DisplayDocument.Display.GetButtonFromID(buttonID);

			// set setupviewtext independent of text property
			btn.FixedSetupViewText = GetPropertyValue( properties, TextProperty, Resources.Signs );

			// keep normal view of text
			btn.LockNormalText = true;
		}

		/// <summary>
		/// Starts edit mode for this button
		/// </summary>
		/// <param name="properties">Properties edited for this button</param>
		public override ButtonPropertiesUserControl StartEdit(List<IProperty> properties)
		{
			// One control is reused across StartEdit calls until StopEdit clears it.
			if ( _control == null )
				_control = new ContentTextUserControl();

			// text
			_control.ButtonText = GetPropertyValue( properties, TextProperty, Resources.Signs );

			return _control;
		}

		/// <summary>
		/// Stops edit mode and return properties for this button type
		/// </summary>
		public override List<IProperty> StopEdit()
		{
			// The properties are built from the control, so StopEdit must follow StartEdit or
			// _control is null.
			List<IProperty> props = new List<IProperty>();
			props.Add( new PropertyClass(TextProperty, _control.ButtonText));

			// Dropping the control forces a fresh one on the next edit.
			_control = null;
			return props;
		}
}
}
