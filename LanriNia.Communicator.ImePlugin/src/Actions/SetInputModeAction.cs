namespace LanriNia.Communicator.ImePlugin.Actions
{
    using System;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using Dialogs;
    using VSCommunicatorLib;
    using PluginBase;

    /// <summary>
    /// Plugin command that Changes Japanese input mode for input
    /// Command ID : {885B8118-31E0-4a7e-AD32-D15EB3E0032D}
    /// </summary>
    internal class SetInputModeAction : PluginCommandClass<ImePlugin>
    {
        /// <summary>
        /// Holds the InputType enum as integer text.
        /// </summary>
        public const string TypeProperty = "ImeInputMode";
        
        /// <summary>
        /// Stable identifier for this command; saved actions refer to it.
        /// </summary>
        public static string CommandID
        {
            get { return "{885B8118-31E0-4a7e-AD32-D15EB3E0032D}"; }
        }

        /// <summary>
        /// Public constructor
        /// </summary>
        public SetInputModeAction()
            : base(
                CommandID,
                Properties.Resources.SetInputTypeActionName,
                Properties.Resources.SetInputTypeActionDescription,
                Properties.Resources.ImePluginName,
                Properties.Resources.SettingsSubGroupName)
        {
            this.HasDialog = true;
        }

        /// <summary>
        /// The Command
        /// </summary>
        /// <param name="properties">Properties with type InputType</param>
        public override void Execute(List<IProperty> properties)
        {
            // A missing property gives 0, cast to InputType.
            InputType type = (InputType)GetPropertyValue(properties, TypeProperty, 0);
            // Each InputType maps one-to-one to a JapaneseInputMode; unmatched values change
            // nothing.
            switch (type)
            {
                case InputType.Hiragana:
                    Document.ImeHandler.SetImputMode(JapaneseInputMode.imHiragana);
                    break;

                case InputType.FullWidthKatakana:
                    Document.ImeHandler.SetImputMode(JapaneseInputMode.imFullWidthKatakana);
                    break;

                case InputType.FullWidthAlphanumeric:
                    Document.ImeHandler.SetImputMode(JapaneseInputMode.imFullWidthAlphanumeric);
                    break;

                case InputType.HalfWidthKatakana:
                    Document.ImeHandler.SetImputMode(JapaneseInputMode.imHalfWidthKatakana);
                    break;

                case InputType.HalfWidthAlphanumeric:
                    Document.ImeHandler.SetImputMode(JapaneseInputMode.imHalfWidthAlphanumeric);
                    break;
            }
        }

        /// <summary>
        /// Shows dialog as part of OnMenuClick or OnButtonPressed
        /// Passed in properties can be changed by the dialog
        /// </summary>
        /// <param name="properties">Properties to Change</param>
        /// <returns>True if popup dialog was confirmed, false to undo the action</returns>
        public override bool ShowDialog(List<IProperty> properties)
        {
            SetInputModeActionDialog dialog = new SetInputModeActionDialog();
            dialog.DialogText = Name;
            dialog.Type = (InputType)GetPropertyValue(properties, TypeProperty, 0);
            
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                properties.Clear();
                // Stored as the enum's integer text for GetPropertyValue to read back.
                properties.Add(new PropertyClass(TypeProperty, ((int)dialog.Type).ToString()));
                
                return true;
            }
             
            return false;
        }

        /// <summary>
        /// Details to add after the name of the function in the actions window
        /// </summary>
        /// <param name="properties">Properties which has the data</param>
        /// <returns>Details</returns>
        public override string GetDetails(List<IProperty> properties)
        {
            InputType type = (InputType)GetPropertyValue(properties, TypeProperty, 0);
            switch (type)
            {
                case InputType.Hiragana:
                    return Properties.Resources.Hiragana;

                case InputType.FullWidthKatakana:
                    return Properties.Resources.FullWidthKatakana;

                case InputType.FullWidthAlphanumeric:
                    return Properties.Resources.FullWidthAlphanumeric;

                case InputType.HalfWidthKatakana:
                    return Properties.Resources.HalfWidthKatakana;

                case InputType.HalfWidthAlphanumeric:
                    return Properties.Resources.HalfWidthAlphanumeric;
            }

            // Values with no matching type show no details.
            return string.Empty;
        }
    }
}
