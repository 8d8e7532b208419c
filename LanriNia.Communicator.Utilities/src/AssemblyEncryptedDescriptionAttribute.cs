using System;

namespace LanriNia.Communicator.Utilities
{
    /// <summary>
    /// Marks a plug-in assembly with its description in encrypted form; the text is kept as given.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class AssemblyEncryptedDescriptionAttribute : Attribute
    {
        public AssemblyEncryptedDescriptionAttribute(string encryptedDescription)
        {
            EncryptedDescription = encryptedDescription;
        }

        public string EncryptedDescription { get; private set; }
    }
}
