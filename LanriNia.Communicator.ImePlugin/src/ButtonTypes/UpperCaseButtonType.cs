using System.Collections.Generic;
using LanriNia.Communicator.ImePlugin.Actions;
using LanriNia.Communicator.ImePlugin.Properties;

namespace LanriNia.Communicator.ImePlugin.ButtonTypes
{
    /// <summary>
    /// Indicator button for the capital Qwerty mode.
    /// </summary>
    internal class UpperCaseButtonType : KeyboardModeIndicatorButtonType
    {
        public const string ButtonTypeID = "{650C5424-7A60-44e4-B6C6-49C27A4741E0}";

        public UpperCaseButtonType()
            : base(ButtonTypeID, Resources.UpperCaseButtonTypeName, KanaKeyBoardMode.QwertyCapital, Resources.UpperAbc)
        {
        }

        protected override Dictionary<int, int> ChangedColors
        {
            get { return Document.ChangedColorsUpper; }
        }
    }
}
