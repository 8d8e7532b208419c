/*
 * Defines the command run when a remote list button is pressed. It turns the pressed button's list
 * index plus the remote scroll offset into a config index. If a remote exists there, it makes that
 * remote current and scrolls its button list back to the start. It then refreshes every dependent
 * button type. Any exception is shown through ExceptionHandler.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.IRPlugin.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.IRPlugin
{
    public class SelectRemoteIndexCommand : PluginCommandClass<IRDocument>
    {
        public static string CommandID
        {
            get 
            { 
                return "{0B698A6D-F167-4bb6-ADC8-896BBA22A174}"; 
            }
        }

        public SelectRemoteIndexCommand()
            : base(CommandID,
                IRResources.SelectRemoteIndexCommandName, 
                IRResources.SelectRemoteIndexCommandDescription,
                IRResources.GroupName,
                IRResources.RemoteControlSubGroup)
        {
            // Ties this command to the remote list button type, whose buttons use it as their
            // default command.
            ConnectedButtonTypeIDs = new List<string>();
            ConnectedButtonTypeIDs.Add(RemoteControlButtonType.ButtonTypeID);
        }

        public override void Execute(List<IProperty> properties)
        {
            try
            {
                DisplayDocument document = Document.DisplayDocument;
                DisplayButton button = document.PressedButton;
                // The command acts only when the pressed button is a remote list button.
                if (button.ButtonType.ButtonTypeID.Equals(RemoteControlButtonType.ButtonTypeID))
                {
                    int configIndex = button.ButtonType.ListIndex + Document.RemoteScrollLevelBegining;
                    // An empty slot past the last remote leaves the selection as it was, though
                    // the refresh still runs. e.g. with 3 remotes and offset 0, ListIndex 3 gives
                    // 3, which is not below 3.
                    if (configIndex < Document.Config.GetRemoteCount())
                    {
                        Document.CurrentRemoteIndex = configIndex;
                        // The newly selected remote's button list starts at its first button.
                        Document.ButtonScrollLevelBegining = 0;
                    }
                    ButtonTypeHandler btHandler = document.Application.Tools.ButtonTypeHandler;
                    btHandler.UpdateButtonsByType(RemoteControlButtonType.ButtonTypeID);
                    btHandler.UpdateButtonsByType(RemoteButtonButtonType.ButtonTypeID);
                    btHandler.UpdateButtonsByType(RemotesScrollInfoButtonType.ButtonTypeID);
                    btHandler.UpdateButtonsByType(ButtonsScrollInfoButtonType.ButtonTypeID);
                }
            }
            catch (Exception e)
            {
                // Any failure, including a NullReferenceException when no button is pressed, is
                // shown to the user instead of propagating.
                Utilities.ExceptionHandler.ShowException(e);
            }
        }
    }
}
