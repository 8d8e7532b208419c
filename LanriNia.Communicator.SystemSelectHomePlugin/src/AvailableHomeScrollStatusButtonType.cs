using LanriNia.Communicator.PluginUtilities.Displays;
using Resources = LanriNia.Communicator.SystemSelectHomePlugin.Properties.Resources;

namespace LanriNia.Communicator.SystemSelectHomePlugin
{
    /// <summary>
    /// Shows which of the available homes the preview list shows ("x-y of z").
    /// </summary>
    internal class AvailableHomeScrollStatusButtonType : ScrollStatusButtonTypeClass<SystemSelectHomeDocument>
    {
        public AvailableHomeScrollStatusButtonType()
            : base("{5E0B7A13-2F6C-4D8E-A94B-1C3D6E8F2A47}", Resources.AvailableHomeScrollStatusButtonTypeName, Resources.AvailableHomeScrollStatusButtonTypeDescription, Resources.SubSystem, Resources.SystemSelectHomePluginName)
        {
        }

        protected override void OnBeforeUpdateButton()
        {
            if (!Document.IsInitialized)
            {
                Document.Initialize();
            }
        }

        protected override string GetScrollViewButtonID()
        {
            return AvailableHomePreviewListButtonType.ButtonTypeID;
        }

        protected override int GetScrollStatus()
        {
            return Document.AvailableHomeScrollStatus;
        }

        protected override int GetTotalNumberOfElements()
        {
            string[] homes = Document.GetPossibleHomeDisplaysListing();
            return homes == null ? 0 : homes.Length;
        }
    }
}
