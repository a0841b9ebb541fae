// Stand-in for the Windows Bluetooth LE API's advertisement watcher
// (Windows.Devices.Bluetooth.Advertisement): only the members the project calls. Once started, it
// re-reads the air file each SamplingInterval (1 s unless set) on a background thread, and raises
// Received for each peripheral in range that is not connected.
using System;
using System.Collections.Generic;
using System.Threading;
using Windows.Foundation;

namespace Windows.Devices.Bluetooth.Advertisement
{
    public enum BluetoothLEScanningMode
    {
        Active
    }

    public class BluetoothLEAdvertisement
    {
        public string LocalName { get; internal set; }
    }

    public class BluetoothLEAdvertisementReceivedEventArgs
    {
        public ulong BluetoothAddress { get; internal set; }
        public BluetoothLEAdvertisement Advertisement { get; internal set; }
    }

    public class BluetoothLEAdvertisementWatcher
    {
        public BluetoothLEAdvertisementWatcher()
        {
            SignalStrengthFilter = new BluetoothSignalStrengthFilter();
        }

        public BluetoothLEScanningMode ScanningMode { get; set; }
        public BluetoothSignalStrengthFilter SignalStrengthFilter { get; set; }

        public event TypedEventHandler<BluetoothLEAdvertisementWatcher, BluetoothLEAdvertisementReceivedEventArgs> Received;

        public void Start()
        {
            Thread thread = new Thread(Scan);
            thread.IsBackground = true;
            thread.Start();
        }

        private void Scan()
        {
            while (true)
            {
                Thread.Sleep(SignalStrengthFilter.SamplingInterval ?? TimeSpan.FromSeconds(1));
                foreach (KeyValuePair<ulong, string> peripheral in Air.Round())
                {
                    TypedEventHandler<BluetoothLEAdvertisementWatcher, BluetoothLEAdvertisementReceivedEventArgs> handler = Received;
                    if (handler != null)
                    {
                        BluetoothLEAdvertisement advertisement = new BluetoothLEAdvertisement { LocalName = peripheral.Value };
                        handler(this, new BluetoothLEAdvertisementReceivedEventArgs { BluetoothAddress = peripheral.Key, Advertisement = advertisement });
                    }
                }
            }
        }
    }
}
