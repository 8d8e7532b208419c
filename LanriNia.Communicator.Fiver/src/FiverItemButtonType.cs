/*
 * Button type for the board cells. Each button on the page is one list item, and its list index is
 * its cell index. Drawing the first item on a page initializes the shared Executor, using the
 * number of items and the victory settings read from that button. Each drawing then binds the
 * button to its cell. The setup view labels every item with its row and column.
 */
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Fiver.Properties;

namespace LanriNia.Communicator.Fiver
{
    class FiverItemButtonType : PluginButtonTypeClass<FiverPlugin>
    {
        public static string ButtonTypeID
        {
            get { return "{5E03ED61-9A9B-4fae-A8FC-C7C6D478CCD4}"; }
        }

        #region Constructors

        public FiverItemButtonType()
            : base(ButtonTypeID, FiverResources.FiverItem, FiverResources.FiverItemDescription, FiverResources.FiverMainGroup, FiverResources.FiverPluginName)
        {
            // Marks the type as a list, so each placed button gets its own list index, which is
            // used as the cell index.
            IsList = true;

            // Add default commands
            DefaultCommands = new List<string>();

            DefaultCommands.Add(SelectFiverItemCommand.CommandID);
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Before initialization, the number of items is the highest list index plus one, and the
        /// victory page settings come from whichever item is drawn first. InitializeFiver can throw
        /// on a count that is not square. Once the failed flag is set, items are not bound at all
        /// until RemoveAll clears it.
        /// </summary>
        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            DisplayDocument displayDocument = Document.DisplayDocument;
            DisplayButton fiverButton = displayDocument.Display.GetButtonFromID(buttonID);

            if (Document.Executor.InitializeFailed)
            {
                return;
            }
            if (!(Document.Executor.IsInitialized))
            {
                int numListObjects = displayDocument.Display.ActivePage.GetHighestListIndexByType(ButtonTypeID) + 1;
                Document.Executor.VictoryPage = GetPluginPropertyValue(PluginProperties.PropertyVictoryPage.PluginPropertyID, fiverButton);
                Document.Executor.VictoryPopupPage = GetPluginPropertyValue(PluginProperties.PropertyVictoryPopupPage.PluginPropertyID, fiverButton);
                Document.Executor.InitializeFiver(numListObjects);
            }

            // Checked again because the call above can leave the executor uninitialized.
            if (Document.Executor.IsInitialized)
            {
                Document.Executor.SetFiverObject(buttonID, fiverButton.ButtonType.ListIndex);
            }
        }


        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayDocument displayDocument = Document.DisplayDocument;
            DisplayButton fiverButton = displayDocument.Display.GetButtonFromID(buttonID);

            // The side is rounded up so that a non-square count still gets a label. For example,
            // with 10 items, sqrt 3 becomes 4, and index 5 shows as row 2, column 2.
            int numItems = displayDocument.Display.ActivePage.GetHighestListIndexByType(ButtonTypeID) + 1;
            int myIndex = fiverButton.ButtonType.ListIndex;

            int boardSize = numItems;
            int sqrt = (int)System.Math.Sqrt(boardSize);
            if (sqrt * sqrt < boardSize)
            {
                sqrt++;
            }

            int row = (myIndex / sqrt) + 1;
            int col = (myIndex % sqrt) + 1;

            fiverButton.FixedSetupViewText = FiverResources.Row + " " + row + ", " + FiverResources.Column + " " + col;
        }

        #endregion
    }
}
