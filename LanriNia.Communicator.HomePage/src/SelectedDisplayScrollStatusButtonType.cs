using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.PluginUtilities.UserControls;
using LanriNia.Communicator.HomePage.Properties;

namespace LanriNia.Communicator.HomePage
{
    /// <summary>
    /// Shows which of the selected page sets of its content context the selected display buttons
    /// show ("first - last of total").
    /// </summary>
    class SelectedDisplayScrollStatusButtonType : ParameterizedScrollStatusButtonTypeClass<HomePageDocument, string>
    {
        public static string ButtonTypeID
        {
            get
            {
                return "{328F365D-557D-49AA-A182-0202055C6999}";
            }
        }

        private ContentContextChooserUserControl _userControl;

        public SelectedDisplayScrollStatusButtonType() : base(ButtonTypeID,
            HomePageResources.SelectedDisplayScrollStatusButtonTypeName,
            HomePageResources.SelectedDisplayScrollStatusButtonTypeDescription,
            HomePageResources.HomePageGroupName,
            HomePageResources.SelectedDisplaysSubGroup)
        {
        }

        protected override string GetParameter(DisplayButton button)
        {
            return button == null ? string.Empty : HomePageDocument.GetContextNameFromButtonType(button.ButtonType);
        }

        protected override void OnBeforeUpdateButton(string contextName)
        {
            // The count leaves favorites out on a page with favorite buttons, as the list does.
            Document.SetViewMode();
        }

        protected override string GetScrollViewButtonID(string contextName)
        {
            return SelectedDisplayButtonType.ButtonTypeID;
        }

        protected override int GetScrollStatus(string contextName)
        {
            return Document.GetSelectedPageSetsScrollOffset(contextName);
        }

        protected override int GetTotalNumberOfElements(string contextName)
        {
            return Document.GetPageSetAndPartnerApplicationCount(contextName);
        }

        public override ButtonPropertiesUserControl StartEdit(List<IProperty> properties)
        {
            if (_userControl == null)
            {
                _userControl = new ContentContextChooserUserControl();
                _userControl.PopulateContentContext(true, Document);
            }
            _userControl.SelectedContentContextName = GetPropertyValue(properties, HomePageDocument.PropertySelectedContentContext, string.Empty);
            return _userControl;
        }

        public override List<IProperty> StopEdit()
        {
            List<IProperty> properties = new List<IProperty>();
            if (_userControl != null)
            {
                properties.Add(new PropertyClass(HomePageDocument.PropertySelectedContentContext, _userControl.SelectedContentContextName));
            }
            _userControl = null;
            return properties;
        }
    }
}
