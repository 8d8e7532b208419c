/*
 * Starts the current document's Jigz game when run. It ignores the properties passed in, and
 * unlike the square command its constructor connects it to no button type.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using DisplayDocument = VSCommunicatorLib.DisplayDocument;
using LanriNia.Communicator.Jigz.Properties;

namespace LanriNia.Communicator.Jigz
{
    internal class StartJigzGameCommand : PluginCommandClass<JigzPlugin>
    {
        //--------------------------------------------------------------------
        public static string CommandID
        {
            get
            {
                return "{18057C83-1590-464b-A0BE-12202DC0046B}";
            }
        }

        //--------------------------------------------------------------------
        public StartJigzGameCommand() :
            base(
            CommandID, 
            JigzRes.StartGameCommand,
            JigzRes.StartGameCommandDescription,
            JigzRes.JigzMainGroup,
            JigzRes.PluginName)
        {
        }

        //--------------------------------------------------------------------
        public override void Execute(List<IProperty> properties)
        {
            // Start runs on every call with no status check here, so what happens when a game is
            // already running depends on Start.
            Document.JigzGame.Start();
        }
    }
}
