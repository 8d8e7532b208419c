/*
 * Declares an asynchronous check for whether Bluetooth Low Energy can be used.
 */
using System.Threading.Tasks;

namespace Briteza.AccessIt.Windows.Common
{
	public interface IBluetoothLeConnectionHelper
	{
		Task<bool> IsBleAvailableAsync();
	}
}
