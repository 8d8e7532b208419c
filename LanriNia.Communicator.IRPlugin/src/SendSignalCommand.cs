using System.Windows.Forms;
using System.Collections.Generic;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.IRPlugin.Dialogs;
using LanriNia.Communicator.IRPlugin.Properties;

namespace LanriNia.Communicator.IRPlugin
{
    /// <summary>
    /// Plugin command for sending IR signal.
    /// </summary>
    public class SendSignalCommand : PluginCommandClass<IRDocument>
    {
        /// <summary>
        /// Unit name property for the command.
        /// </summary>
        public const string PROP_MODELNAME = "UNITNAME";

        /// <summary>
        /// Holds the unit name passed to the document alongside the model name from PROP_MODELNAME.
        /// </summary>
        public const string PROP_REALUNITNAME = "REALUNITNAME";

        /// <summary>
        /// IRSource property for the command.
        /// </summary>
        public const string PROP_SENDINGSOURCE = "SENDING SOURCE";

        /// <summary>
        /// The number of IR data items
        /// </summary>
        public const string PROP_IRDATACOUNT = "IRDATACOUNT";

        /// <summary>
        /// IR signal property for the command.
        /// </summary>
        /// <remarks>Pure signal or pointer - string or number of item.</remarks>
        /// The name of the property is concatenation of PROP_IRDATA and number
        /// for example IRDATA0, IRDATA1, ...
        public const string PROP_IRDATA = "IRDATA";

        /// <summary>
        /// Repeat count property for the command.
        /// </summary>
        public const string PROP_REPEATCOUNT = "REPEATCOUNT";

        /// <summary>
        /// Remote control property for the command.
        /// </summary>
        public const string PROP_REMOTE = "REMOTE";

        /// <summary>
        /// Button property for the command.
        /// </summary>
        public const string PROP_BUTTON = "BUTTON";

        /// <summary>
        /// The GUID of the remote control
        /// </summary>
        public const string PROP_REMOTE_GUID = "REMOTEGUID";

        /// <summary>
        /// The GUID of the button
        /// </summary>
        public const string PROP_BUTTON_GUID = "BUTTONGUID";
        
        /// <summary>
        /// Human readable details property for the command.
        /// </summary>
        /// <remarks>Used for command details in the macro bar and in the macro edit dialog.</remarks>
        private const string PROP_DETAILS = "DETAILS";
        

        #region Enumerations

        /// <summary>
        /// The source of infrared signal data
        /// </summary>
        public enum SendingSource
        {
            /// <summary>
            /// Button was not chosen yet
            /// </summary>
            NotChoosed,
            /// <summary>
            /// Infrared button was chosen
            /// </summary>
            Button,
            /// <summary>
            /// Infrared  button from Unit profile was chosen
            /// </summary>
            UnitProfile,
            /// <summary>
            /// Button from IR memory installed in Unit were chosen
            /// </summary>
            UnitMemory
        }
        #endregion

        #region Plugin Base class implementation
        /// <summary>
        /// Gets the command ID.
        /// </summary>
        /// <value>The command ID,.</value>
        /// <remarks>It is {F65576A5-F46E-4930-B554-BF359D3F10FA}</remarks>
        public static string CommandID
        {
            // Macros store this ID, so changing it orphans existing saved commands.
            get { return "{F65576A5-F46E-4930-B554-BF359D3F10FA}"; }
        }

        /// <summary>
        /// The constructor for initialization base commands attributes
        /// </summary>
        public SendSignalCommand() : base(CommandID, IRResources.SendSignalCommandName, IRResources.SendSignalCommandDescription, IRResources.GroupName, IRResources.SendSubGroup)
        {
            HasDialog = true;
        }

        /// <summary>
        /// Executes the command by sending the command to the device with the specified parameters.
        /// </summary>
        /// <param name="properties">The properties.</param>
        public override void Execute(List<IProperty> properties)
        {
            // Every path out of Execute must call EndNoTerminationSection to balance this; an
            // exception thrown below is covered by the finally block.
            LanriNia.Communicator.Utilities.TerminationHandler.TerminationHandlerSingleton.BeginNoTerminationSection();
            ExecuteCount++;

            // is user premium
            if (!Plugin.DisplayDocument.Application.IsPremium)
            {
                // test for premium status
                CommunicatorMessageBox.Show(IRResources.PluginName, IRResources.NotPremiumMessage);
                LanriNia.Communicator.Utilities.TerminationHandler.TerminationHandlerSingleton.EndNoTerminationSection();
                return;
            }

            try
            {
            // no media or unit 
            const string dummyCommandsModel = "os3vos";

            // Properties may be missing; null values decide which branch can run.
            string commandsUnitName = GetPropertyValue(properties, PROP_REALUNITNAME, null);
            string commandsModelName = GetPropertyValue(properties, PROP_MODELNAME, null);
            string sendingSource = GetPropertyValue(properties, PROP_SENDINGSOURCE, null);

            if (sendingSource != null)
            {
                // i have source for sending
                SendingSource sendSource = ParseSendingSource(sendingSource);
                // Button and UnitMemory sends need a model name; without one the command silently
                // does nothing.
                if ((sendSource == SendingSource.Button) && (commandsModelName != null))
                {
                    // sending directly from button has to active model

                    IRSignal irSignal = CreateIRSignalFromProperties(properties, dummyCommandsModel, commandsUnitName, commandsModelName);
                    // int.Parse throws on a non-numeric stored repeat count.
                    int repeatCount = int.Parse(GetPropertyValue(properties, PROP_REPEATCOUNT, "0"));
                    // sending within an object
                    Document.SendSignal(commandsUnitName, commandsModelName, irSignal, repeatCount);
                }
                else if ((sendSource == SendingSource.UnitMemory) && (commandsModelName != null))
                {
                    // sending from Unit memory has to active model
                    IRSignal irSignal = CreateIRSignalFromProperties(properties, dummyCommandsModel, commandsUnitName, commandsModelName);
                    int repeatCount = int.Parse(GetPropertyValue(properties, PROP_REPEATCOUNT, "0"));

                    // For UnitMemory the signal values hold a memory location rather than a pure
                    // signal.
                    Document.PushUnitButton(commandsUnitName, commandsModelName, irSignal, repeatCount);
                }
                else if (sendSource == SendingSource.UnitProfile)
                {
                    // sendiong from Controller profile doesn't care about current device (MODEL) - just send
                    string remote = GetPropertyValue(properties, PROP_REMOTE, null);
                    string button = GetPropertyValue(properties, PROP_BUTTON, null);
                    var remoteGuid = GetPropertyValue(properties, PROP_REMOTE_GUID, null);
                    var buttonGuid = GetPropertyValue(properties, PROP_BUTTON_GUID, null);
                    // Both names are required; the GUIDs may be null.
                    if ((remote != null) && (button != null))
                    {
                        Document.CallRemoteButton(remote, button, remoteGuid, buttonGuid);
                    }
                }
            }
            }
            finally
            {
                LanriNia.Communicator.Utilities.TerminationHandler.TerminationHandlerSingleton.EndNoTerminationSection();
            }
        }

        /// <summary>
        /// Creates the IR signal from properties.
        /// </summary>
        /// <param name="properties"></param>
        /// <param name="dummy"></param>
        /// <param name="commandsUnitName"></param>
        /// <param name="commandsModelName"></param>
        /// <returns></returns>
        private IRSignal CreateIRSignalFromProperties(List<IProperty> properties, string dummy, string commandsUnitName,
                                                        string commandsModelName)
        {
            IRSignal irSignal = new IRSignal(commandsModelName);

            // Data properties are 0-based: IRDATA0, IRDATA1, ...; a missing one gets the dummy
            // value.
            int count = int.Parse(GetPropertyValue(properties, PROP_IRDATACOUNT, "0"));
            for (var i = 0; i < count; i++)
            {
                irSignal.AddValue(GetPropertyValue(properties, PROP_IRDATA + i.ToString(), dummy));
            }
            return irSignal;
        }

        /// <summary>
        /// Shows a dialog when the command is edited from a macro.
        /// </summary>
        /// <param name="properties">The properties.</param>
        /// <returns>true if OK was clicked and false if Cancelled.</returns>
        public override bool ShowDialog(List<IProperty> properties)
        {
            var dlg = new SendIRCommandDialog(Document, properties);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Gets the command details which are displayed in the macro command bar.
        /// </summary>
        /// <returns>The command detail.</returns>
        public override string GetDetails(List<IProperty> properties)
        {
            // just read the unit name, where console command to whole unit performed
            string unitName = GetPropertyValue(properties, PROP_MODELNAME, IRResources.SendCommandNoModelSpecified);
            // Missing source defaults to NotChoosed, which shows only the model part.
            SendingSource sendingSource = ParseSendingSource(GetPropertyValue(properties, PROP_SENDINGSOURCE, ((int)SendingSource.NotChoosed).ToString()));

            string details = unitName + ", ";

            switch (sendingSource)
            {
                case SendingSource.Button:
                    int repeatCount = GetPropertyValue(properties, PROP_REPEATCOUNT, 0);
                    // Zero repeat count is omitted from the details text.
                    if (repeatCount > 0)
                    {
                        details += repeatCount + "x, ";
                    }
                    // shows the signal key values, for now hex value
                    int count = int.Parse(GetPropertyValue(properties, PROP_IRDATACOUNT, "0"));
                    for (int i = 0; i < count; i++)
                    {
                        details += GetPropertyValue(properties, PROP_IRDATA + i.ToString(), "0");
                        if (i < count - 1)
                        {
                            details += ", ";
                        }
                    }
                    break;
                case SendingSource.UnitProfile:
                    // Replaces the "model, " prefix entirely rather than appending to it.
                    details = IRResources.FromDatabaseMethodName + ": " + GetPropertyValue(properties, PROP_REMOTE, "") + ", " +
                              GetPropertyValue(properties, PROP_BUTTON, "");
                    break;
                case SendingSource.UnitMemory:
                    repeatCount = GetPropertyValue(properties, PROP_REPEATCOUNT, 0);
                    if (repeatCount > 0)
                    {
                        details += repeatCount + "x, ";
                    }

                    details += IRResources.FromUnitMethodName + ": ";

                    // Memory locations carry exactly two values: a 0-based level then a button;
                    // the level is shown 1-based.
                    if (GetPropertyValue(properties, PROP_IRDATACOUNT, 0) == 2)
                    {
                        int j = GetPropertyValue(properties, "IRDATA0", -1);
                        string key = GetPropertyValue(properties, "IRDATA1", null);
                        details += string.Format(IRResources.GewaButtonDescription, j + 1, key);
                    }
                    break;
            }

            return details;
        }
        #endregion

        #region Support methods
        /// <summary>
        /// Parses the sending source.
        /// </summary>
        /// <param name="sourceParam">The sending source name or number.</param>
        /// <returns></returns>
        public static SendingSource ParseSendingSource(string sourceParam)
        {
            // simple conversion
            switch (sourceParam)
            {
                case "NotChoosed":
                    return SendingSource.NotChoosed;
                case "Button":
                    return SendingSource.Button;
                case "UnitProfile":
                    return SendingSource.UnitProfile;
                case "UnitMemory":
                    return SendingSource.UnitMemory;
                default:
                    // try number
                    int i;
                    // Numeric strings are cast without range checks, so an undefined number yields
                    // an enum value matching no case.
                    if (int.TryParse(sourceParam, out i))
                    {
                        return (SendingSource)i;
                    }
                    break;
            }
            // cannot parse
            return SendingSource.NotChoosed;
        }
        #endregion
    }
}
