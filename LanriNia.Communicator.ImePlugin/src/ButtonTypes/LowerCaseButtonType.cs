using System.Collections.Generic;
using LanriNia.Communicator.ImePlugin.Actions;
using LanriNia.Communicator.ImePlugin.Properties;

namespace LanriNia.Communicator.ImePlugin.ButtonTypes
{
    /// <summary>
    /// Indicator button for the small Qwerty mode.
    /// </summary>
    internal class LowerCaseButtonType : KeyboardModeIndicatorButtonType
    {
        public const string ButtonTypeID = "{81A194EF-3058-4df4-BF2E-F49ED246C26E}";

        public LowerCaseButtonType()
            : base(ButtonTypeID, Resources.LowerCaseButtonTypeName, KanaKeyBoardMode.QwertySmall, Resources.SmallAbc)
        {
        }

        protected override Dictionary<int, int> ChangedColors
        {
            get { return Document.ChangedColorsLower; }
        }
    }
}
