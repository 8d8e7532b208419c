/*
 * Exposes the shared "Period" history setting through HistoryPeriodProperty for a button type. It
 * can read and write either a plain property list or, through ButtonTypePropertyCollection, the
 * button type itself.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.ButtonProperties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.SkypePlugin.ButtonProperties
{
    class ShowHistoryPeriodButtonTypeProperties
    {
        private readonly IPropertyCollection _properties;

        private readonly HistoryPeriodProperty _historyPeriod = new HistoryPeriodProperty();

        public ShowHistoryPeriodButtonTypeProperties(List<IProperty> properties)
        {
            _properties = new ListPropertyCollection(properties);
        }

        public ShowHistoryPeriodButtonTypeProperties(IButtonType buttonType)
        {
            _properties = new ButtonTypePropertyCollection(buttonType);
        }

        /// <summary>
        /// Works over a new empty list, so HistoryPeriod reads back Yesterday until it is set.
        /// </summary>
        public ShowHistoryPeriodButtonTypeProperties()
            : this(new List<IProperty>())
        {
        }

        public HistoryPeriod HistoryPeriod
        {
            get { return _historyPeriod.GetValue(_properties); }
            set { _historyPeriod.SetValue(_properties, value); }
        }
    }
}
