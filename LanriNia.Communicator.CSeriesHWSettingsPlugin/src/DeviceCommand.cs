namespace LanriNia.Communicator.CSeriesHWSettingsPlugin
{
    using System.Collections.Generic;
    using PluginBase;
    using Properties;


    /// <summary>
    /// This class contains the base for all commands of this plugin.
    /// It is derived from the <see cref="PluginCommandClass{TDocument}"/>.
    /// </summary>
    public abstract class DeviceCommand : PluginCommandClass<DeviceSettingsDocument>
    {
        #region Constructors


        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceCommand"/> class.
        /// </summary>
        /// <param name="id">The ID for the command.</param>
        /// <param name="name">The name for the command. In general this is the localized value of one of the resource strings.</param>
        /// <param name="description">The description for the command. In general this is the localized value of one of the resource strings.</param>
        /// <param name="groupName">The name of the first command group.</param>
        /// <param name="subGroupName">The name of the second command group.</param>
        protected DeviceCommand(string id, string name, string description, string groupName, string subGroupName)
            : base(id, name, description, groupName, subGroupName)
        { }

        #endregion Constructors


        #region Public Methods


        /// <inheritdoc/>
        public override void Execute(List<IProperty> properties)
        {
            // Counts every run before the work is handed on, so a command that returns early in
            // ExecuteHWCommand is still counted.
            ExecuteCount++;
            // Derived commands put their work here rather than overriding Execute, so the counting
            // above cannot be skipped.
            ExecuteHWCommand(properties);
        }

        /// <summary>
        /// Is called by the <see cref="Execute"/> method from Communicator.
        /// You are safe here to have all plugin settings and all connected services available.
        /// </summary>
        /// <param name="properties">Contains the calculated values for all properties.</param>
        public abstract void ExecuteHWCommand(List<IProperty> properties);
    } // end of public abstract class DeviceCommand : PluginCommandClass<DeviceSettingsDocument>
    #endregion Public Methods
} // end of namespace LanriNia.Communicator.CSeriesHWSettingsPlugin
