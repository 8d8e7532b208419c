/*
 * Log severities from Minor (1) to Error (4); the XmlEnum attributes fix the names that XML
 * serialization writes, so renaming members does not change the format.
 */
namespace LanriNia.Communicator.GSMContracts
{
    public enum LogLevel
    {
        [System.Xml.Serialization.XmlEnumAttribute("Minor")]
        Minor       = 1,
        [System.Xml.Serialization.XmlEnumAttribute("Major")]
        Major       = 2,
        [System.Xml.Serialization.XmlEnumAttribute("Warning")]
        Warning     = 3, 
        [System.Xml.Serialization.XmlEnumAttribute("Error")]
        Error       = 4
    }
}
