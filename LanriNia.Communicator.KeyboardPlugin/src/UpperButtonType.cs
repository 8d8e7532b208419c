using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.KeyboardPlugin.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.KeyboardPlugin
{
   /// <summary>
   /// Button type for upper case layout
   /// </summary>
   class UpperButtonType : PluginButtonTypeClass<KeyboardDocument>
   {
      /// <summary>
      /// ID for the buttontype
      /// </summary>
      public const string ButtonTypeID = "{B88FD1CF-47A9-47a8-B045-FA84393EE97B}";

      /// <summary>
      /// ID for text
      /// </summary>
      private const string TextProperty = "text";

      /// <summary>
      /// Control for properties
      /// </summary>
      private ContentTextUserControl _control;

      /// <summary>
      /// Constructor for the button type
      /// </summary>
      public UpperButtonType()
      : base(ButtonTypeID,
					Resources.UpperCaseButtonTypeName,
					Resources.UpperCaseButtonTypeDescription,
					Resources.MainGroup,
					Resources.SubGroupKeyboardState )
      {
			// New buttons of this type get this command by default.
			this.DefaultCommands = new List<string>();
			this.DefaultCommands.Add("{DB7A8807-F6B5-4147-9BAF-92F062637174}");
      }

		/// <summary>
		/// Update a button
		/// </summary>
		public override void UpdateButton(int buttonID, List<IProperty> properties)
		{
			DisplayButton btn = this.Document.DisplayDocument.Display.GetButtonFromID(buttonID);
			// The page name selects whose content and shift state is checked, since state is
			// tracked per layout.
			string layoutName = btn != null ? btn.Page.Name : null;

			if ( btn != null )
			{
                // text
				btn.TextObject.Text = GetPropertyValue( properties, TextProperty, Resources.UpperAbc );

                // highlight if content is upper and shift is off
				if ( this.Document.GetCurrentContent(layoutName) == KeyboardDocument.Content.upper
						&& !this.Document.GetShift( layoutName ) )
				{
                    // if already highlighted return
					if ( this.Document.ChangedColorsUpper.ContainsKey(buttonID) )
						return;

                    // save original color
					int origColor = btn.BackgroundColor;
					// The dictionary entry marks the button as highlighted, and the early return
					// above keeps a second call from saving the already-highlighted color as the
					// original.
					this.Document.ChangedColorsUpper.Add(buttonID, origColor );

                    // highlight
					btn.BackgroundColor = KeyboardDocument.ChangeToSelectedColor( origColor, KeyboardDocument.HighlightColorChange );
				}
				else
				{
                    // restore original color
					if ( this.Document.ChangedColorsUpper.ContainsKey(buttonID) )
					{
						// Turning shift on also lands here, so the highlight clears while shift is
						// active even with upper content.
						btn.BackgroundColor = this.Document.ChangedColorsUpper[buttonID];
						this.Document.ChangedColorsUpper.Remove(buttonID);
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

			// always set setupview text
			btn.FixedSetupViewText = GetPropertyValue( properties, TextProperty, Resources.UpperAbc );

			// locktext
			btn.LockNormalText = true;
		}

		/// <summary>
		/// Start edit mode
		/// </summary>
		public override ButtonPropertiesUserControl StartEdit(List<IProperty> properties)
		{
                 // create control
            if ( _control == null )
				_control = new ContentTextUserControl();

               // text
         _control.ButtonText = GetPropertyValue( properties, TextProperty, Resources.UpperAbc );

			// The same control instance is returned until StopEdit clears it.
			return _control;
		}

		/// <summary>
		/// Stops edit mode
		/// </summary>
		public override List<IProperty> StopEdit()
		{
			// create properties
			List<IProperty> props = new List<IProperty>();
			// The control must exist, which means StartEdit has to be called first.
			props.Add( new PropertyClass(TextProperty, _control.ButtonText));

			// Clearing the control makes the next StartEdit build a new one.
			_control = null;
			return props;
		}
}
}
