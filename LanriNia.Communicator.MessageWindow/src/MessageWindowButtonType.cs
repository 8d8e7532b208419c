/*
 * Defines a plugin button type that binds a display button to a message window and stores its
 * settings as string properties under the keys below. UpdateButton finds the window from the
 * stored connection type (by variable, by group name, or the active window), creates one when the
 * lookup finds none, registers the button with it and applies the picture size.
 * UpdateButtonSetupView writes a label that describes the connection onto the button. StartEdit
 * fills a cached editing control from the properties, and StopEdit reads the control back into a
 * new property list and then drops it, so each edit session must start with StartEdit to produce
 * any properties.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using LanriNia.Communicator.MessageWindow.Properties;

namespace LanriNia.Communicator.MessageWindow
{
	internal class MessageWindowButtonType : PluginButtonTypeClass<MessageWindowPlugin>
	{
		//ButtonType ID
		public const string ButtonTypeID = "{7164FB63-6792-45ce-AC06-0FF66AA8A336}";
		/// <summary>
		/// These strings are the keys used both to store values and to look them up. Saved
		/// properties are found only while the keys keep their current spelling, including
		/// "ConnecteTo".
		/// </summary>
		const string ConnectedVariableParameter = "ConnectedVariable";
        public const string ConnectionType = "connectionType";
        public const string ConnectedGroupParameter = "ConnecteTo";
        public const string ShowTextOnlyParameter = "ShowTextOnly";
        public const string MoveCursorOnMouseClickParameter = "MoveCursorOnMouseClick";
        public const string PictureSizeParameter = "pictureSize";

		/// <summary>
		/// Editing control shared by StartEdit and StopEdit. It is null until StartEdit creates it
		/// and becomes null again after StopEdit.
		/// </summary>
		MessageWindowButtonTypeUserControl _userControl;

		public MessageWindowButtonType()
			: base(ButtonTypeID, Properties.MessageWindowResource.MessageWindowButtonTypeName, Properties.MessageWindowResource.MessageWindowButtonTypeInfo, Properties.MessageWindowResource.MessageWindowGroupName, Properties.MessageWindowResource.MessageWindowSubGroupe)
		{
			Level = 1;
		}

		public override void UpdateButton(int buttonID, List<IProperty> properties)
		{
			// Without a display document there is nothing to bind, so the update is skipped
			// silently. A button ID that matches no button is ignored in the same way.
			if (Document != null && Document.DisplayDocument != null)
			{
                MessageWindowButtonTypeUserControl.ConnectedType tempConnectedType;

				DisplayDocument doc = this.Document.DisplayDocument;

				DisplayButton button = doc.Display.GetButtonFromID(buttonID);

				if (button != null)
				{
					MessageWindowCollection windows = doc.Application.Tools.MessageWindowCollection;
					string variable = GetPropertyValue(properties, ConnectedVariableParameter);
					string group = GetPropertyValue(properties, ConnectedGroupParameter);
                    bool showTextOnly = GetPropertyValue(properties, ShowTextOnlyParameter, false);
					bool moveCursorOnMouseClick = GetPropertyValue(properties, MoveCursorOnMouseClickParameter, false);

                    // The connection type is stored as its integer value. A missing property
                    // yields 0, which is cast to the enumeration.
                    tempConnectedType = (MessageWindowButtonTypeUserControl.ConnectedType)GetPropertyValue(properties, ConnectionType, 0);

					VSCommunicatorLib.MessageWindow window = null;
                    // The index starts at 0. A connection type that matches none of the branches
                    // below therefore skips creation and takes the window at position 0.
                    int index = 0;
                    if (tempConnectedType == MessageWindowButtonTypeUserControl.ConnectedType.list || tempConnectedType == MessageWindowButtonTypeUserControl.ConnectedType.variable)
                    {
                        index = windows.GetIndex(variable);
                    }
                    else if (tempConnectedType == MessageWindowButtonTypeUserControl.ConnectedType.groupe)
                    {
                        index = windows.GetIndex(group);
                    }
                    else if (tempConnectedType == MessageWindowButtonTypeUserControl.ConnectedType.active)
                    {
                        // Forcing -1 sends the active type through the index < 0 branch, which is
                        // the only place that fetches the active window.
                        index = -1;
                    }

                    // A negative index means no existing window was found, so one is created. A
                    // variable-bound window takes the variable as both its name and its attached
                    // variable. A group window takes the group name and an empty attached
                    // variable.
                    if (index < 0)
                    {
						if (tempConnectedType == MessageWindowButtonTypeUserControl.ConnectedType.list || tempConnectedType == MessageWindowButtonTypeUserControl.ConnectedType.variable)
                        {
							window = windows.CreateAndAddMessageWindow();
							window.Name = variable;
							window.AttachedVariable = variable;
                        }
                        else if (tempConnectedType == MessageWindowButtonTypeUserControl.ConnectedType.groupe)
                        {
                            window = windows.CreateAndAddMessageWindow();
                            window.Name = group;
                            window.AttachedVariable = "";
                        }
                        else if (tempConnectedType == MessageWindowButtonTypeUserControl.ConnectedType.active)
                        {
                            //Get the active message window
                            window = windows.ActiveMessageWindow;

                            // Unlike the other types, the active case passes the button to the
                            // collection's Unregister and then registers it with the active window
                            // right away, using the stored ShowTextOnly and MoveCursorOnMouseClick
                            // flags.
                            windows.Unregister(button);
                            window.Register(button, showTextOnly, moveCursorOnMouseClick);
                        }
					}
					else
					{
                        window = windows.GetAt(index);
                    }

					// Registration happens only when the window does not already hold the button,
					// so repeated updates do not register it twice. The flags are applied only at
					// that registration.
					if (! window.IsRegistered(button))
					{
						window.Register(button, showTextOnly, moveCursorOnMouseClick);
					}

					if (window != null)
					{					
                        // A missing picture size falls back to 50, and a stored value of zero or
                        // below is also replaced by 50. For example, "0" or "-5" gives 50, while
                        // "120" is used as is.
                        int pictureSize = GetPropertyValue(properties, PictureSizeParameter, 50);
                        if (pictureSize <= 0)
                            pictureSize = 50;

                        window.PictureSize = pictureSize;
					}
				}
			}
		}

		/// <summary>
		/// Builds the label from the resource group name and then appends ", ", the ConnectedTo
		/// text and a target: the matching variable's name, the group name, or the active-window
		/// text.
		/// </summary>
		public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
		{
			DisplayDocument doc = this.Document.DisplayDocument;

			DisplayButton button = doc.Display.GetButtonFromID(buttonID);

			if (button != null)
			{
                string text = LanriNia.Communicator.MessageWindow.Properties.MessageWindowResource.MessageWindowGroupName;
                MessageWindowButtonTypeUserControl.ConnectedType tempConnectedType = (MessageWindowButtonTypeUserControl.ConnectedType)GetPropertyValue(properties, ConnectionType, 0);

                string variableID = GetPropertyValue(properties, ConnectedVariableParameter);

                // A list or variable connection with an empty variable ID matches none of these
                // branches, which leaves the label as the bare group name. In the variable case,
                // every plugin variable whose ID equals the stored ID appends its name, so when no
                // variable matches the label also stays bare.
                if (!variableID.Equals("") && (tempConnectedType == MessageWindowButtonTypeUserControl.ConnectedType.list || tempConnectedType == MessageWindowButtonTypeUserControl.ConnectedType.variable))
                {
                    foreach (IPluginVariable variable in Plugin.PluginHandler.Variables)
                    {
                        if (variable.ID.Equals(variableID))
                        {
                            text += ", " + LanriNia.Communicator.MessageWindow.Properties.MessageWindowResource.ConnectedTo + ": " + variable.Name;
                        }
                    }				
                }
                else if (tempConnectedType == MessageWindowButtonTypeUserControl.ConnectedType.groupe)
                {
                    variableID = GetPropertyValue(properties, ConnectedGroupParameter, "");
                    
                    if (!variableID.Equals(""))
                    {
                        text += ", " + LanriNia.Communicator.MessageWindow.Properties.MessageWindowResource.ConnectedTo + ": " + variableID;
                    }                 
                }
                else if (tempConnectedType == MessageWindowButtonTypeUserControl.ConnectedType.active)
                {
                    text += ", " + LanriNia.Communicator.MessageWindow.Properties.MessageWindowResource.ConnectedTo + ": " + LanriNia.Communicator.MessageWindow.Properties.MessageWindowResource.ActiveMessageWindow;
                }

				// The finished label goes onto the button as fixed setup-view text, and
				// LockNormalText is set.
				button.FixedSetupViewText = text;
				button.LockNormalText = true;
			}
		}

		public override ButtonPropertiesUserControl StartEdit(List<IProperty> properties)
		{
            string tempStr;
            int tempPictureSize;
            bool bollResult;

			// The control is created once and reused until StopEdit clears it. The variable list
			// is reassigned on every call.
			if (_userControl == null)
			{
				_userControl = new MessageWindowButtonTypeUserControl();
			}

			_userControl.Variables = Plugin.PluginHandler.Variables;

            _userControl.ConnectedVariable = GetPropertyValue(properties, ConnectedVariableParameter);
            _userControl.ConnectedTo = GetPropertyValue(properties, ConnectedGroupParameter);

            tempStr = GetPropertyValue(properties, PictureSizeParameter);

            // Any picture size text that parses as an Int32 is shown as is. Missing or non-numeric
            // text shows 50.
            bollResult = Int32.TryParse(tempStr, out tempPictureSize);

            if (bollResult == true)
            {
                _userControl.PictureSize = tempPictureSize;
            }
            else
            {
                _userControl.PictureSize = 50;
            }

            // A non-empty connected variable overrides the stored connection type. For example, a
            // stored list type with variable "v1" is shown as variable. The stored integer is used
            // only when the variable is empty.
            if (!_userControl.ConnectedVariable.Equals(""))
            {
                _userControl.ConnectionType = MessageWindowButtonTypeUserControl.ConnectedType.variable;
            }
            else
            {
                _userControl.ConnectionType = (MessageWindowButtonTypeUserControl.ConnectedType)GetPropertyValue(properties, ConnectionType, 0);
            }

            _userControl.MoveCUrsorOnMouseClick = GetPropertyValue(properties, MoveCursorOnMouseClickParameter, false);

            // ShowTextOnly is true only for the exact text "True", which is what bool.ToString
            // writes in StopEdit. Any other text, including "true", shows false.
            if (GetPropertyValue(properties, ShowTextOnlyParameter).Equals("True"))			
				_userControl.ShowTextOnly = true;
			else			
				_userControl.ShowTextOnly = false;
			
			return _userControl;
		}

		/// <summary>
		/// Each bool is written with ToString, giving "True" or "False", and ConnectionType is
		/// written as its integer text, which is read back with a default of 0. Without a preceding
		/// StartEdit the returned list is empty.
		/// </summary>
		public override List<IProperty> StopEdit()
		{
			List<IProperty> list = new List<IProperty>();
			if (_userControl != null)
			{
                list.Add(new PropertyClass(ConnectedVariableParameter, _userControl.ConnectedVariable));
                list.Add(new PropertyClass(ShowTextOnlyParameter, _userControl.ShowTextOnly.ToString()));
                list.Add(new PropertyClass(ConnectedGroupParameter, _userControl.ConnectedTo));
				list.Add(new PropertyClass(ConnectionType, ((int)_userControl.ConnectionType).ToString()));
                list.Add(new PropertyClass(PictureSizeParameter, _userControl.PictureSize.ToString()));
                list.Add(new PropertyClass(MoveCursorOnMouseClickParameter, _userControl.MoveCUrsorOnMouseClick.ToString()));
            }
			// Clearing the control ends the edit session, so the next StartEdit builds a fresh
			// one.
			_userControl = null;
			return list;
		}
	}
}
