/*
 * Command that flips the document's MultipleIRCommandsActive flag, which
 * ToggleMultipleSignalsButtonType.UpdateButton reads to choose the button's active colors.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.IRPlugin
{
    class ToggleMultipleSignalsCommand : PluginCommandClass<IRDocument>
    {
        #region Public Fields

        public const string CommandID = "{E03637F3-EC35-4B52-951A-407FF5C991CE}";

        #endregion

        #region Type Constructors

        public ToggleMultipleSignalsCommand()
            : base(CommandID,
                    Properties.IRResources.ToggleMultipleSignalsCommandName,
                    Properties.IRResources.ToggleMultipleSignalsCommandDescription,
                    Properties.IRResources.GroupName,
                    Properties.IRResources.SubGeneral)
        {
        }

        #endregion

        #region Public Methods

        public override void Execute( System.Collections.Generic.List<IProperty> properties )
        {
            // Each run inverts the flag, so two runs return it to its starting value; the
            // properties are not used.
            Document.MultipleIRCommandsActive = !Document.MultipleIRCommandsActive;
        }

        #endregion
    }
}
