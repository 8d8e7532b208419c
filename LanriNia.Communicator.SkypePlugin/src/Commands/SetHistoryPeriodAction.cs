/*
 * Sets the history period of the document, either from the period stored in the command's
 * properties or from the pressed history-period button. GetHistoryPeriod decides between the two
 * and is shared by Execute and GetDetails, so the details text shows the period that would apply
 * at that moment. ShowDialog edits the stored period and the by-button flag through a form.
 * PERIODS maps each period to its display name for this command and for the history period
 * drop-down.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.SkypePlugin.ButtonProperties;
using LanriNia.Communicator.SkypePlugin.ButtonTypes;
using LanriNia.Communicator.SkypePlugin.Forms;
using LanriNia.Communicator.SkypePlugin.Properties;
using LanriNia.Communicator.Utilities;
using VSCommunicatorLib;

namespace LanriNia.Communicator.SkypePlugin.Commands {
    internal class SetHistoryPeriodAction : PluginCommandClass<SkypeDocument> {
        public const string CommandID = "{90D960C4-6D66-4449-B9B8-E1EA50178A77}";

        public enum Periods {
            Yesterday,
            Days30,
            Months3,
            Months6,
            Year
        }

        /// <summary>
        /// Display names per period; GetDetails indexes it directly, so every period value it can
        /// return needs an entry here.
        /// </summary>
        public static readonly IDictionary<HistoryPeriod, string> PERIODS = new Dictionary<HistoryPeriod, string> {
            {HistoryPeriod.Yesterday, Resources.PeriodYesterday}, {
                HistoryPeriod.Days30,
                Resources.Period30Days
                },
            {HistoryPeriod.Months3, Resources.Period3Months}, {
                HistoryPeriod.Months6,
                Resources.Period6Months
                },
            {HistoryPeriod.Year, Resources.Period1Year}
        };

        public SetHistoryPeriodAction()
            : base(CommandID,
                    Resources.SetHistoryPeriodCommandName,
                    Resources.SetHistoryPeriodCommandDescription,
                    Resources.MainGroupName,
                    Resources.SubHistory) {
            HasDialog = true;
        }

        /// <summary>
        /// Uses the pressed button's period only when by-button mode is set and the pressed button
        /// is a history-period button. In every other case, including no pressed button, it falls
        /// back to the period stored in the properties.
        /// </summary>
        HistoryPeriod GetHistoryPeriod(List<IProperty> propertiesList) {
            var history = new SetHistoryPeriodActionProperties(propertiesList);
            if (history.ByButton) {
                DisplayDocument displayDoc = Plugin.DisplayDocument;
                DisplayButton ddButton = GetPressedButton(displayDoc);
                if (ddButton != null)
                    if (ddButton.ButtonType.ButtonTypeID.Equals(ButtonTypes.Message.ShowHistoryPeriodButtonType.ButtonTypeID)) {
                        return
                            new ShowHistoryPeriodButtonTypeProperties(ddButton.ButtonType).
                                HistoryPeriod;
                    }
            }
            return history.HistoryPeriod;
        }

        public override void Execute(List<IProperty> propertiesList) {
            // The document takes the period as its integer enum value.
            Document.SetHistoryPeriod((int)GetHistoryPeriod(propertiesList));
        }

        /// <summary>
        /// Reading PressedButton may throw; the exception is shown to the user and null is
        /// returned, so callers fall back to the stored period.
        /// </summary>
        static DisplayButton GetPressedButton(DisplayDocument displayDoc) {
            DisplayButton pressedButton = null;
            try {
                pressedButton = displayDoc.PressedButton;
            } catch (System.Exception exc) {
                ExceptionHandler.ShowException(exc);
            }

            return pressedButton;
        }

        /// <summary>
        /// Pre-fills the form with the stored period and mode. On OK the property list is cleared
        /// before the form's choices are written through the properties wrapper; Cancel leaves the
        /// list untouched and returns false.
        /// </summary>
        public override bool ShowDialog(List<IProperty> propertiesList) {
            var choosedHistoryPeriod = new SetHistoryPeriodActionProperties(propertiesList);

            var form = new HistoryPeriodsForm {
                HistoryPeriod = choosedHistoryPeriod.HistoryPeriod,
                ChoosedByButton = choosedHistoryPeriod.ByButton
            };
            form.DialogText = Name;

            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                propertiesList.Clear();
                choosedHistoryPeriod.HistoryPeriod = form.HistoryPeriod;
                choosedHistoryPeriod.ByButton = form.ChoosedByButton;
                return true;
            }
            return false;
        }

        public override string GetDetails(List<IProperty> propertiesList) {
            var choosedHistoryPeriod = new SetHistoryPeriodActionProperties(propertiesList);
            // In by-button mode, this resolves against the currently pressed button, so the name
            // can differ from the stored period.
            string periodName = PERIODS[GetHistoryPeriod(propertiesList)];
            // By-button mode wraps the name in a format string; otherwise the bare period name is
            // returned.
            if (!choosedHistoryPeriod.ByButton)
                return periodName;
            return string.Format(Resources.UseButtonHistoryPeriod, periodName);
        }
    }
}
