/*
 * Command that runs when a board item is pressed. It is linked to the item button type and can
 * only run from a button. It hands the press to the executor, which looks up the cell from the
 * document's pressed button.
 */
using System;
using System.Collections.Generic;

using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Fiver.Properties;

namespace LanriNia.Communicator.Fiver
{
    public class SelectFiverItemCommand : PluginCommandClass<FiverPlugin>
    {
        public static string CommandID
        {
            get { return "{5079474E-A1C4-4b75-93AD-44B629784D89}"; }
        }

        public SelectFiverItemCommand() :
            base(CommandID, FiverResources.SelectFiverItem, FiverResources.SelectFiverItemDescription, FiverResources.FiverMainGroup, FiverResources.FiverPluginName)
        {
            ConnectedButtonTypeIDs = new List<string>();
            ConnectedButtonTypeIDs.Add(FiverItemButtonType.ButtonTypeID);
            ButtonOnlyCommand = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            // Counts every call, including calls that are ignored below.
            ExecuteCount++;

            VSCommunicatorLib.DisplayButton pressedButton = Document.DisplayDocument.PressedButton;
            // Passes the press on only when a button was pressed, that button is a board item and
            // the board did not fail to initialize.
            if ((pressedButton != null) && ((pressedButton.ButtonType.ButtonTypeID.Equals(FiverItemButtonType.ButtonTypeID)))
                && (!(Document.Executor.InitializeFailed)))
            {
                Document.Executor.Click();
            }
        }
    }
}
