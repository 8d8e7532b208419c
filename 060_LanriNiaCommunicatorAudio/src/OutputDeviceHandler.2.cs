using AudioDjStudio;
using LanriNia.Communicator.Audio.OsSpecificOutputDeviceHandling;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.Utilities.Forms;
using LanriNia.Communicator.Utilities.WindowsVersion;

// ReSharper disable CheckNamespace
namespace LanriNia.Communicator.Audio
// ReSharper restore CheckNamespace
{
}
