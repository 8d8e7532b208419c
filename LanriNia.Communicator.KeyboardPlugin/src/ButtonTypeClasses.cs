/*
 * Defines the five button types the keyboard plugin registers. Each one only hands its own pair of
 * constant identifier strings, typeID and typeName, to the PluginButtonTypeClass<KeyboardDocument>
 * base, which holds all of the behaviour. The plugin constructor attaches the shared
 * KeyboardDocument to each instance, and the template classes pass these typeID constants on when
 * they are built.
 */
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.KeyboardPlugin
{
    public class ButtonTypeKey : PluginButtonTypeClass<KeyboardDocument>
    {
        /// <summary>
        /// This is a public const, so every user gets a copy of the value at compile time. If the
        /// value changes, every place that writes the same string out literally must be changed to
        /// match.
        /// </summary>
        public const string typeID = "{9CF14461-8749-4fa4-B704-F27BE04D3ED4}";
        public const string typeName = "{CBB66080-73EE-41c1-AF81-966E3F941863}";
        public ButtonTypeKey()
            : base(typeID, typeName)
        {
            
        }
    }

    public class LowerButtonType : PluginButtonTypeClass<KeyboardDocument>
    {
        public const string typeID = "{C61C17B7-26CE-4cb5-88EB-4AFD2C82EABC}";
        public const string typeName = "{B0462601-96CC-4004-A6F2-C16CE9009630}";

        public LowerButtonType()
            : base(typeID, typeName)
        {

        }
    }

    public class UpperButtonType : PluginButtonTypeClass<KeyboardDocument>
    {
        public const string typeID = "{B23BCE67-2904-40d1-9B58-E9D9169C89CB}";
        public const string typeName = "{FE62EDCD-A948-44ad-90C7-905C7E65A29C}";

        public UpperButtonType()
            : base(typeID, typeName)
        {

        }
    }

    public class SignsButtonType : PluginButtonTypeClass<KeyboardDocument>
    {
        public const string typeID = "{B88FD1CF-47A9-47a8-B045-FA84393EE97B}";
        public const string typeName = "{4F2E5236-9CBE-4da4-81CC-7A3FAA35EAA4}";
        public SignsButtonType()
            : base(typeID, typeName)
        {

        }
    }

    public class DigitsButtonType : PluginButtonTypeClass<KeyboardDocument>
    {
        public const string typeID = "{0D4699B3-D987-471d-ADC2-70A6A3596FDD}";
        public const string typeName = "{01991FFA-C8E8-4413-8FDD-ED8B862A8BC4}";
        public DigitsButtonType()
            : base(typeID, typeName)
        {

        }
    }
}
