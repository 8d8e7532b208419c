using System.Collections.Generic;
using LanriNia.Communicator.ImePlugin.Actions;
using LanriNia.Communicator.ImePlugin.Properties;

namespace LanriNia.Communicator.ImePlugin.ButtonTypes
{
    /// <summary>
    /// Indicator button for the special characters mode.
    /// </summary>
    internal class SignsButtonType : KeyboardModeIndicatorButtonType
    {
        public const string ButtonTypeID = "{8D17E1EF-BD0C-484f-898E-175C8D42AC99}";

        public SignsButtonType()
            : base(ButtonTypeID, Resources.SymbolsButtonTypeName, KanaKeyBoardMode.SpecialChar, Resources.Signs)
        {
        }

        protected override Dictionary<int, int> ChangedColors
        {
            get { return Document.ChangedColorsSigns; }
        }
    }
}
