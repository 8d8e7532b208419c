// ReSharper disable CheckNamespace
namespace LanriNia.Communicator.Audio
// ReSharper restore CheckNamespace
{

}
