// Stand-in for the Windows Bluetooth LE API's devices (Windows.Devices.Bluetooth), which neither is
// served for .NET Framework 4.8 nor runs under Mono: only the members the project calls. The
// peripherals in range are the lines of the text file that BLE_STANDIN_DEVICES names, each
// "<address, 12 hex digits> <local name>"; '#' lines and blank lines are skipped.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Windows.Devices.Bluetooth.GenericAttributeProfile;
using Windows.Foundation;

namespace Windows.Devices.Bluetooth
{
    public enum BluetoothConnectionStatus
    {
        Disconnected,
        Connected
    }

    public class BluetoothSignalStrengthFilter
    {
        public short? InRangeThresholdInDBm { get; set; }
        public short? OutOfRangeThresholdInDBm { get; set; }
        public TimeSpan? OutOfRangeTimeout { get; set; }
        public TimeSpan? SamplingInterval { get; set; }
    }

    public class BluetoothLEDevice : IDisposable
    {
        private const int ConnectDelayMs = 200;
        internal readonly ulong m_ulAddress;
        private readonly GattDeviceService m_service;

        private BluetoothLEDevice(ulong ulAddress)
        {
            m_ulAddress = ulAddress;
            m_service = new GattDeviceService(this);
            ConnectionStatus = BluetoothConnectionStatus.Connected;
        }

        public BluetoothConnectionStatus ConnectionStatus { get; private set; }

        public event TypedEventHandler<BluetoothLEDevice, object> ConnectionStatusChanged;

        // A connected device for a peripheral in range, else null.
        public static async Task<BluetoothLEDevice> FromBluetoothAddressAsync(ulong ulAddress)
        {
            await Task.Delay(ConnectDelayMs);
            if (!Air.ReadPeripherals().ContainsKey(ulAddress))
            {
                return null;
            }
            BluetoothLEDevice device = new BluetoothLEDevice(ulAddress);
            lock (Air.s_dictConnected)
            {
                Air.s_dictConnected[ulAddress] = device;
            }
            return device;
        }

        public Task<GattDeviceServicesResult> GetGattServicesForUuidAsync(Guid uuid)
        {
            GattDeviceService[] aservices = uuid == GattDeviceService.UartUuid ? new[] { m_service } : new GattDeviceService[0];
            return Task.FromResult(new GattDeviceServicesResult(GattCommunicationStatus.Success, aservices));
        }

        // Ends the connection, so the peripheral advertises again.
        public void Dispose()
        {
            lock (Air.s_dictConnected)
            {
                BluetoothLEDevice device;
                if (Air.s_dictConnected.TryGetValue(m_ulAddress, out device) && device == this)
                {
                    Air.s_dictConnected.Remove(m_ulAddress);
                }
            }
            ConnectionStatus = BluetoothConnectionStatus.Disconnected;
        }

        internal void DropConnection()
        {
            ConnectionStatus = BluetoothConnectionStatus.Disconnected;
            TypedEventHandler<BluetoothLEDevice, object> handler = ConnectionStatusChanged;
            if (handler != null)
            {
                handler(this, null);
            }
        }
    }

    internal static class Air
    {
        internal static readonly Dictionary<ulong, BluetoothLEDevice> s_dictConnected = new Dictionary<ulong, BluetoothLEDevice>();

        // The peripherals in range: address to local name.
        internal static Dictionary<ulong, string> ReadPeripherals()
        {
            Dictionary<ulong, string> dictPeripherals = new Dictionary<ulong, string>();
            string strPath = Environment.GetEnvironmentVariable("BLE_STANDIN_DEVICES");
            if (string.IsNullOrEmpty(strPath) || !File.Exists(strPath))
            {
                return dictPeripherals;
            }
            foreach (string strLine in File.ReadAllLines(strPath))
            {
                string strTrimmed = strLine.Trim();
                if (strTrimmed.Length == 0 || strTrimmed.StartsWith("#"))
                {
                    continue;
                }
                string[] astrParts = strTrimmed.Split(new char[] { ' ', '\t' }, 2);
                dictPeripherals[Convert.ToUInt64(astrParts[0], 16)] = astrParts.Length > 1 ? astrParts[1].Trim() : "";
            }
            return dictPeripherals;
        }

        // One round on the air: connected devices whose line is gone lose their connection, and
        // the peripherals in range that are not connected are returned, as they advertise.
        internal static Dictionary<ulong, string> Round()
        {
            Dictionary<ulong, string> dictAdvertising = ReadPeripherals();
            List<BluetoothLEDevice> lstDropped = new List<BluetoothLEDevice>();
            lock (s_dictConnected)
            {
                foreach (BluetoothLEDevice device in s_dictConnected.Values)
                {
                    if (!dictAdvertising.Remove(device.m_ulAddress))
                    {
                        lstDropped.Add(device);
                    }
                }
                foreach (BluetoothLEDevice device in lstDropped)
                {
                    s_dictConnected.Remove(device.m_ulAddress);
                }
            }
            foreach (BluetoothLEDevice device in lstDropped)
            {
                device.DropConnection();
            }
            return dictAdvertising;
        }
    }
}
