// Stand-in for the Bluetooth heart-rate monitor: each reading asks for the beats per minute and
// takes the next line of standard input.
using System;
using System.Threading.Tasks;
using BOOSTER.Interfaces;

namespace Platform
{
    public class HeartRateMonitor : IBluetoothReader
    {
        public Task<int> ReadDeviceAsync()
        {
            int bpm;
            string line;
            do
            {
                Console.Write("Heart-rate monitor, beats per minute: ");
                line = Console.ReadLine();
            }
            while (!int.TryParse(line, out bpm) && line != null);
            return Task.FromResult(bpm);
        }
    }
}
