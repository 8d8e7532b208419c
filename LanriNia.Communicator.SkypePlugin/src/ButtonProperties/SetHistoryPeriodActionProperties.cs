/*
 * Stores a history period as a whole-number string under the "Period" key of a property collection
 * and reads it back. SetHistoryPeriodActionProperties wraps a property list in one collection and
 * routes both of its settings through their converters: the period through HistoryPeriodProperty,
 * and a boolean under "ByButton" through BoolButtonProperty. Each getter reads the wrapped
 * collection and each setter writes to it; no values are held in fields.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.ButtonProperties;

namespace LanriNia.Communicator.SkypePlugin.ButtonProperties
{
    class HistoryPeriodProperty : IButtonProperty<HistoryPeriod>
    {
        private const string Name = "Period";
        private const HistoryPeriod Default = HistoryPeriod.Yesterday;

        public HistoryPeriod GetValue(IPropertyCollection properties)
        {
            var periodValue = properties.GetValue(Name);

            int parsedPeriod;
            // A missing value, a non-integer string, or an integer that is not a declared
            // HistoryPeriod member all fall through to Default; for example "abc" returns
            // Yesterday.
            if (periodValue != null && int.TryParse(periodValue, out parsedPeriod))
            {
                var parsedHistoryPeriod = (HistoryPeriod)parsedPeriod;

                // The cast alone accepts any integer, so this check keeps undeclared values from
                // reaching callers.
                if (System.Enum.IsDefined(typeof(HistoryPeriod), parsedHistoryPeriod))
                {
                    return parsedHistoryPeriod;
                }
            }

            return Default;
        }

        public void SetValue(IPropertyCollection properties, HistoryPeriod value)
        {
            // The enum is written as its integer using invariant culture, which is the form the
            // int.TryParse in GetValue reads back.
            properties.SetValue(Name, ((int)value).ToString(System.Globalization.CultureInfo.InvariantCulture));
        }
    }

    class SetHistoryPeriodActionProperties
    {
        private readonly IPropertyCollection _properties;

        private readonly HistoryPeriodProperty _historyPeriod = new HistoryPeriodProperty();

        private readonly BoolButtonProperty _byButton = new BoolButtonProperty("ByButton", true);

        internal SetHistoryPeriodActionProperties(List<IProperty> properties)
        {
            _properties = new ListPropertyCollection(properties);
        }

        internal HistoryPeriod HistoryPeriod
        {
            get { return _historyPeriod.GetValue(_properties); }
            set { _historyPeriod.SetValue(_properties, value); }
        }

        internal bool ByButton
        {
            get { return _byButton.GetValue(_properties); }
            set { _byButton.SetValue(_properties, value); }
        }
    }
}
