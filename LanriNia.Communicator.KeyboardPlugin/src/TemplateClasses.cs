/*
 * Defines four button templates, each pairing a new CommandChangeContent instance with two button
 * type identifiers taken from the typeID constants, plus resource texts for the name, description
 * and groups. Letters and Caps Lock use the upper and lower case types in opposite order. Numbers
 * and Symbols each combine the key type with the digits or signs type. Each template owns its own
 * command object rather than the one registered in the plugin's command list.
 */
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.KeyboardPlugin
{
    public class LettersButtonTemplate : PluginButtonTemplateClass<KeyboardDocument>
    {
        /// <summary>
        /// Upper type first, lower second. CapsLockButtonTemplate lists the same two in reverse, so
        /// swapping them here would make the two templates identical.
        /// </summary>
        public LettersButtonTemplate()
            : base("{60A23F8D-1C71-4701-9975-080A78A6CBC4}",
            LanriNia.Communicator.KeyboardPlugin.Properties.Resources.TemplateNameLetters,
            LanriNia.Communicator.KeyboardPlugin.Properties.Resources.TemplateDescriptionLetters,
            LanriNia.Communicator.KeyboardPlugin.Properties.Resources.MainGroup,
            LanriNia.Communicator.KeyboardPlugin.Properties.Resources.SubGroupWriting,
            new CommandChangeContent(),
            UpperButtonType.typeID,
            LowerButtonType.typeID)
        {
        }
    }

    public class NumbersButtonTemplate : PluginButtonTemplateClass<KeyboardDocument>
    {
        /// <summary>
        /// ButtonTypeKey.typeID.ToString() yields the constant itself, so the key type ID is passed
        /// unchanged, as in SymbolsButtonTemplate.
        /// </summary>
        public NumbersButtonTemplate()
            : base("{83047147-D3E7-4276-B96C-BB5AA758CE29}",
            LanriNia.Communicator.KeyboardPlugin.Properties.Resources.TemplateNameNumbers,
            LanriNia.Communicator.KeyboardPlugin.Properties.Resources.TemplateDescriptionNumbers,
            LanriNia.Communicator.KeyboardPlugin.Properties.Resources.MainGroup,
            LanriNia.Communicator.KeyboardPlugin.Properties.Resources.SubGroupWriting,
            new CommandChangeContent(),
            ButtonTypeKey.typeID.ToString(),
            DigitsButtonType.typeID)
        {
        }
    }

    public class CapsLockButtonTemplate : PluginButtonTemplateClass<KeyboardDocument>
    {
        public CapsLockButtonTemplate()
            : base("{4C3135A5-22FD-4aa9-A405-B6BE3043E742}",
            LanriNia.Communicator.KeyboardPlugin.Properties.Resources.TemplateNameCapslock,
            LanriNia.Communicator.KeyboardPlugin.Properties.Resources.TemplateDescriptionCapslock,
            LanriNia.Communicator.KeyboardPlugin.Properties.Resources.MainGroup,
            LanriNia.Communicator.KeyboardPlugin.Properties.Resources.SubGroupWriting,
            new CommandChangeContent(),
            LowerButtonType.typeID,
            UpperButtonType.typeID)
        {
        }
    }

    public class SymbolsButtonTemplate : PluginButtonTemplateClass<KeyboardDocument>
    {
        /// <summary>
        /// Same shape as NumbersButtonTemplate, with the signs type in place of digits.
        /// </summary>
        public SymbolsButtonTemplate()
            : base("{3A7D1215-D9F7-40d5-B010-0281D9E4CB34}",
            LanriNia.Communicator.KeyboardPlugin.Properties.Resources.TemplateNameSymbols,
            LanriNia.Communicator.KeyboardPlugin.Properties.Resources.TemplateDescriptionSymbols,
            LanriNia.Communicator.KeyboardPlugin.Properties.Resources.MainGroup,
            LanriNia.Communicator.KeyboardPlugin.Properties.Resources.SubGroupWriting,
            new CommandChangeContent(),
            ButtonTypeKey.typeID.ToString(),
            SignsButtonType.typeID)
        {
        }
    }
}
