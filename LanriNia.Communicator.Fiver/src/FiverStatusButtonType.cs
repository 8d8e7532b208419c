/*
 * Button type that shows the game status text, which is the start text after initialization and
 * the victory text after a win. The executor triggers the redraw by button type, and each status
 * button then copies the executor's StatusText. In the setup view the label is fixed and cannot be
 * edited.
 */
using System.Collections.Generic;

using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Fiver.Properties;

namespace LanriNia.Communicator.Fiver
{
    class FiverStatusButtonType : PluginButtonTypeClass<FiverPlugin>
    {
        public static string ButtonTypeID
        {
            get { return "{4CA80959-6AF5-4b8a-BB89-3C917800F3B5}"; }
        }

        #region Constructors

        public FiverStatusButtonType()
            : base(ButtonTypeID, FiverResources.FiverStatus, FiverResources.FiverStatusDescription, FiverResources.FiverMainGroup, FiverResources.FiverPluginName)
        {
        }
        
		#endregion
		
		#region Overrides

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            DisplayDocument displayDocument = Document.DisplayDocument;
            DisplayButton statusTableButton = displayDocument.Display.GetButtonFromID(buttonID);

            // Before initialization the button keeps whatever text it had.
            if (Document.Executor.IsInitialized)
            {
                statusTableButton.TextObject.Text = Document.Executor.StatusText;
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayDocument displayDocument = Document.DisplayDocument;
            DisplayButton statusTableButton = displayDocument.Display.GetButtonFromID(buttonID);

            statusTableButton.FixedSetupViewText = FiverResources.FiverStatusText;
            // Locks the normal text so that the fixed setup label is the one shown.
            statusTableButton.LockNormalText = true;
        }
		#endregion
    }
}
