/*
 * Abstracts the OEM registry checks so that HasCorrectRegistryValues can be given a substitute
 * implementation.
 */
namespace LanriNia.Communicator.DeviceAccess.CSeries
{
    public interface ICSeriesRegistryInformation
    {
        bool ProductTypeIsCseries();
        bool ManufaturerIsTobii();
        bool ProductModelIsC12();
        bool ProductModelIsC15();
        bool ProductModelIsC18();
    }
}
