/*
 * When a selected-display button is pressed, this command records the index of that button's
 * selected list item as the active selected page set for the button's context. It then asks the
 * button type handler to refresh buttons of the three display-related types, so they show the new
 * state. Partner-application items get no index recorded, but the refresh still runs.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.HomePage.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.HomePage
{
	class SetActiveSelectedDisplayCommand : PluginCommandClass<HomePageDocument>
	{
		#region Constructor

		public SetActiveSelectedDisplayCommand()
			: base(CommandID, HomePageResources.SetActiveSelectedPageSetCommandName,
			HomePageResources.SetActiveSelectedPageSetCommandDescription,
			HomePageResources.HomePageGroupName, HomePageResources.SelectedDisplaysSubGroup)
		{
			ButtonOnlyCommand = true;
		}

		#endregion //Constructor

		#region Accessors

		public static string CommandID
		{
			get
			{
				return "{237D27A6-DF28-4E98-9C75-3B796D4D9DA7}";
			}
		}

		#endregion //Accessors

		#region Methods

		public override void Execute(List<IProperty> properties)
		{
			DisplayButton xCommunicatorButton = Document.DisplayDocument.PressedButton;
			if (xCommunicatorButton == null)
			{
				return;
			}
			// Presses of any other button type do nothing.
			if (xCommunicatorButton.ButtonType.ButtonTypeID.Equals(SelectedDisplayButtonType.ButtonTypeID))
			{
				SelectedListItem xInfo = Document.GetSelectedListItem(xCommunicatorButton.ButtonType);
				// The context name comes from the button type, so each context keeps its own
				// active index.
				string xContextName = HomePageDocument.GetContextNameFromButtonType(xCommunicatorButton.ButtonType); 
				if (xInfo != null)
				{
					if (!xInfo.IsPartnerApplication)
					{
						Document.SetActiveSelectedPageSetsIndex(xContextName, xInfo.Index);
					}
					// The refresh runs whenever an item is selected, including partner
					// applications whose index was not set.
					VSCommunicatorLib.ButtonTypeHandler xHandler = ((VSCommunicatorLib.ITools)Document.DisplayDocument.Application.Tools).ButtonTypeHandler;
					xHandler.UpdateButtonsByType(ActiveSelectedDisplayButtonType.ButtonTypeID);
					xHandler.UpdateButtonsByType(SelectedDisplayButtonType.ButtonTypeID);
					xHandler.UpdateButtonsByType(ActiveSelectedDisplayPreviewButtonType.ButtonTypeID);
				}
			}
		}

		#endregion //Methods
	}
}
