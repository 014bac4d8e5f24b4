/*
 * Reads a device asynchronously and yields one integer.
 */
using System.Threading.Tasks;

namespace BOOSTER.Interfaces
{
    public interface IBluetoothReader
    {
        Task<int> ReadDeviceAsync();
    }
}
