/*
 * Represents one sensor heard advertising. It holds the sensor's name and address, the time it was
 * last heard, and its GATT handles once connected. It also holds the plot slot and title it fills,
 * and a driver whose outgoing packets are written to the Rx characteristic.
 */
using System;
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.Devices.Bluetooth;
using Windows.Devices.Bluetooth.GenericAttributeProfile;

namespace SpectrumMeterBLE
{
    public class BleDeviceInfo
    {
        // Longer than the 1 s advertisement interval, so a sensor in range never expires.
        public const int ExpirySeconds = 5;

        public BleDeviceInfo(string name, ulong address, DateTime updateTime)
        {
            Name = name;
            Address = address;
            UpdateTime = updateTime;
        }

        public string Name { get; private set; }
        public ulong Address { get; private set; }
        public DateTime UpdateTime { get; set; }
        public BluetoothLEDevice BleDevice { get; set; }
        public GattDeviceService BleService { get; set; }
        public GattCharacteristic BleTxChar { get; set; }
        public GattCharacteristic BleRxChar { get; set; }
        public int PlotIdx { get; set; }
        public string PlotTitle { get; set; }
        public NanoLambdaNSP32 NSP32 { get; private set; }

        public bool IsExpired
        {
            // This is true once more than ExpirySeconds have passed since UpdateTime. For example,
            // an UpdateTime of 10:00:00 is expired at 10:00:05.1 but not at 10:00:05.0. UpdateTime
            // must therefore be set from local DateTime.Now as well.
            get { return DateTime.Now - UpdateTime > TimeSpan.FromSeconds(ExpirySeconds); }
        }

        // The driver's outgoing bytes are written to the Rx characteristic; its return packets go
        // to the given callback.
        public void AttachNewNSP32(NanoLambdaNSP32.OnReturnPacketReceivedDelegate dlgtPacketRcvd)
        {
            NSP32 = new NanoLambdaNSP32(new NanoLambdaNSP32.SendDataDelegate(SendToRxChar), dlgtPacketRcvd);
        }

        private async void SendToRxChar(byte[] abyData)
        {
            // The precondition is that BleRxChar is set before the driver first sends. The
            // returned status is not examined here.
            await BleRxChar.WriteValueAsync(abyData.AsBuffer());
        }

        public override bool Equals(object obj)
        {
            BleDeviceInfo info = obj as BleDeviceInfo;
            // Identity goes by Address alone, so a fresh entry for the same sensor with a newer
            // UpdateTime or another name equals the old one. GetHashCode below agrees with this.
            return info != null && info.Address == Address;
        }

        public override int GetHashCode()
        {
            return Address.GetHashCode();
        }

        public override string ToString()
        {
            // The address is printed as 12 upper-case hex digits, zero-padded, for example
            // "NSP32-E (C00000000001)". The tests compare a slot's label with this text.
            return Name + " (" + Address.ToString("X12") + ")";
        }
    }
}
